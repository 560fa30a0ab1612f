public enum geOnpause
{
	None
}
