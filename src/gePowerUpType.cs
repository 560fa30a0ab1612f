public enum gePowerUpType
{
	Homeball,
	Fireball
}
