public enum geCombosTypes
{
	defaulttype,
	Direct3hitCombos,
	Any3HitCombos,
	LuckyCombos
}
