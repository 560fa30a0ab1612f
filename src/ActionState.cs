/// <summary>
/// Lifecycle of a CAction: runAction sets ActionRun, and OnActionComplete sets ActionComplete.
/// </summary>
public enum ActionState
{
	ActionNone,
	ActionRun,
	ActionPause,
	ActionComplete
}
