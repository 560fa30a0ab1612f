public enum geCheckTypeofScore
{
	DirectShot,
	SingleDeflection
}
