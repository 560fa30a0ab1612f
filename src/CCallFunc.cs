/*
 * An action that completes the moment it runs: runAction marks it running and then finishes it at
 * once, calling the user callback set by actionWithCallBack and then the internal callback.
 */
using UnityEngine;

public class CCallFunc : CAction 
{	
	public delegate void	CallBack();
	public CallBack			animationCompleteCallBack;
	// Use this for initialization
	void Start () {
	
	}
	public void 	actionWithCallBack (CallBack pCompletionCallBack)
	{
		animationCompleteCallBack	=	pCompletionCallBack;
	}
	
	public override void  runAction ()
	{
		meState						=	ActionState.ActionRun;
		OnActionComplete();
	}


	protected 	override void OnActionComplete()
	{
		meState						=	ActionState.ActionComplete;
		// The user callback runs before the internal one, and both see the state already set to
		// ActionComplete.
		if(animationCompleteCallBack != null)
		{
			animationCompleteCallBack();
		}
		if (internalAnimationCallBack != null)
		{
			internalAnimationCallBack(this);
		}
		
	}
}
