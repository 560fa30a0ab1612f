public enum geStates
{
	Coming,
	Ready,
	Flicked
}
