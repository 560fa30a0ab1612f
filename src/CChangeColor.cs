/*
 * Fades a sprite from its current color to a target color over a duration. actionWith stores the
 * target color, duration and sprite, and runAction reads the start color and works out a unit
 * direction and distance in RGBA space. While the action is running, each Update adds 0.02*rate to
 * a progress fraction, and performAction applies it through setCompletion. At 1 the action
 * completes and notifies the internal callback. Pause and resume only switch the state, which
 * stops or restarts the progress in Update.
 */
using UnityEngine;

public class CChangeColor : CAction
{	
	
	public Sprite				 _TargetGameObjectSprite;
	public Vector4   			 _StartColor 				= new Vector4( 0,0,0,0 );
	public	Vector4				 _DestinationColor			= new Vector4( 0,0,0,0 );
	
	public  float				 mfDistanceMagnitude		= 0;
	public  float				 mfMagnitudeDisplacement	= 0;
	public  float				 mfRate						= 0;	
	
	private	Vector4 			mvNormalized 				= new Vector4(0,0,0,0);
	public  Vector4 			mvColor4d 					= new Vector4(0,0,0,0);
	private Color				mColor						= new Color( 0,0,0,0 );
	
	// Use this for initialization
	void Start () 
	{
		_SelfUpdate = true;
	}
	public  void actionWith(Sprite pTargetObjectSprite, Color pEndColor, float pDuration)
	{
		_DestinationColor 		= new Vector4(pEndColor.r,pEndColor.g,pEndColor.b,pEndColor.a);
		_Duration				= pDuration;
		_TargetGameObjectSprite			= pTargetObjectSprite;	
		
	}
	

	public override void  runAction ()
	{
		if (_TargetGameObjectSprite == null)		{			return;		}
		
		Color tColor					= _TargetGameObjectSprite.color;
		_StartColor						= new Vector4( tColor.r, tColor.g, tColor.b, tColor.a);
		meState							= ActionState.ActionRun;
		
		// Progress is a 0-to-1 fraction counted per frame, not per second: with a 2-second
		// duration the rate is 0.5, so each Update adds 0.01 and the fade takes 100 frames.
		mfRate							= 1 / _Duration;
		
		mvNormalized					= _DestinationColor- _StartColor;
		mfDistanceMagnitude				= Mathf.Sqrt(Vector4.SqrMagnitude(mvNormalized));
		mvNormalized					= Vector4.Normalize(mvNormalized);
		mfMagnitudeDisplacement			= 0;
		mvColor4d						= _StartColor;
	}
	
	
	public override void  pauseAction ()
	{ 
		if( meState == ActionState.ActionRun)
		{
			meState								= ActionState.ActionPause;
			
		}
	}
	
	public override void  resumeAction ()
	{ 		
		if( meState == ActionState.ActionPause)
		{
			meState 							= ActionState.ActionRun;
			
		}
	}	


	public override void	setCompletion(float completion)
	{	
		mfMagnitudeDisplacement 			= completion;	
		// Start plus unit direction times distance times fraction, so a fraction of 1 lands
		// exactly on the destination; fading only alpha from 0 to 1 at a fraction of 0.25 gives
		// alpha 0.25.
		mvColor4d							= _StartColor+ ( mvNormalized * ( mfDistanceMagnitude * mfMagnitudeDisplacement ) );
		mColor.r							= mvColor4d.x;
		mColor.g							= mvColor4d.y;
		mColor.b							= mvColor4d.z;
		mColor.a							= mvColor4d.w;
		
		_TargetGameObjectSprite.SetColor( mColor );
	}
	
	void performAction()
	{
		// A fraction of exactly 0 applies nothing, and values past 1 are clamped to 1 before
		// completing.
		if ( ( mfMagnitudeDisplacement > 0   ) &&
		    ( mfMagnitudeDisplacement < 1.0f ) )
		{
			setCompletion(mfMagnitudeDisplacement);
		}
		else if ( mfMagnitudeDisplacement >= 1.0f)
		{
			setCompletion(1.0f);
			onActionComplete();	
		}			
	}
	
	void onActionComplete()
	{
		meState								= ActionState.ActionComplete;	
		if ( internalAnimationCallBack != null)			{				internalAnimationCallBack(this);			}
	}
	
	void Update()
	{
		if ( _SelfUpdate &&	  ( meState  == ActionState.ActionRun ) )
		{		
			mfMagnitudeDisplacement				+= 0.02f * mfRate;
			
			performAction();
		}
	}
}
