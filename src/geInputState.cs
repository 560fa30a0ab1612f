public enum geInputState
{
	selectBall,
	idle,
	ballholding,
	throwball
}
