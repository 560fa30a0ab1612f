using UnityEngine;

/// <summary>
/// Base of the timed actions (CCallFunc, CChangeColor). Whoever chains actions sets
/// internalAnimationCallBack to hear when each one completes.
/// </summary>
public class CAction : MonoBehaviour
{
	public delegate void ActionCallBack(CAction pAction);
	public ActionCallBack internalAnimationCallBack;

	public ActionState meState;
	public float _Duration;
	public bool _SelfUpdate;

	public virtual void runAction()
	{
		meState = ActionState.ActionRun;
	}

	public virtual void pauseAction()
	{
	}

	public virtual void resumeAction()
	{
	}

	public virtual void setCompletion(float completion)
	{
	}

	protected virtual void OnActionComplete()
	{
		meState = ActionState.ActionComplete;
		if (internalAnimationCallBack != null)
		{
			internalAnimationCallBack(this);
		}
	}
}
