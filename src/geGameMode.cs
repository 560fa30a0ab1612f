public enum geGameMode
{
	Arcade,
	Endless,
	Survival
}
