public enum eScrollState
{
	Scorll_Settled,
	Scorll_Selected
}
