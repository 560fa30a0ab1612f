public enum geLuckyCombosType
{
	None,
	Multipler,
	BonusScore,
	TimeBonus
}
