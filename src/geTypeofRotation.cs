public enum geTypeofRotation
{
	XRotation,
	YRotation,
	ZRotation
}
