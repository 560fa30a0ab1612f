public enum eScrollType
{
	ScorllVertical,
	ScorllHorizontal
}
