/*
 * Turns a mouse or single-touch swipe on a ball into a throw toward the hoop. Update runs a state
 * machine: selectBall waits for a press that ray-hits a ball, and idle freezes that ball.
 * Ballholding adds up the swipe, fills the power bar and picks a launch speed; throwball applies
 * the velocity and returns to selectBall. Speeds come from InitialVelocity using _Throwangle,
 * while _Projectileangle lifts the throw direction; ArcadeLevelManager sets both for each shot.
 */
using UnityEngine;

public class FlickHandler : MonoBehaviour 
{
	geInputState meinputstate;
	
	Vector3 mvtouchStart;
	
	Vector3 mvtouchEnd;
	
	float mfballSpeed;
	
    public GameObject _SelectedBall; 
	
	Ray mrray;
	
	public LayerMask _Checkball;
	
	Vector3 mvrequiredspeed;
	
	float mfdx;
	
	float mfdy;

	public GameObject _Baskethoop;
	
	bool mbisFirstTime;

	float mfswipelenth;
				
	float mfSpeed;
	
	Color mswipecolor;

	public float _Throwangle;

	public float _Projectileangle;
	
	float mfminSpeed;
	
	float mfmaxSpeed;
	
	float mfaccSpeed;
	
	public Vector2 startPos;

	public Vector2 startPos2;

	public static FlickHandler instance = null;

	float width, height;

	Vector2 factor;

	Vector3 mvthrowDirection;

 	Quaternion mqballrotation;

	float throwangle = 60;
	float project = 60;

	public Camera _PowerBarCamera;

	public GameObject _Powerbar;	

	float mfPowerUpfull;

	/// <summary>
	/// The power bar cutoff starts at 1 and moves toward mfPowerUpfull, which keeps its default of
	/// 0, as the swipe grows.
	/// </summary>
	float mfPowerupreducer = 1;

	void Awake()
	{
		EventManager.OnGameStart += new EventManager.GameEvent(OnGameStart);
        EventManager.OnStartGamePlay += new EventManager.GameEvent(OnStartGamePlay);
		EventManager.OnGameOver += new EventManager.GameEvent(OnGameOver);
		enabled = true;
		instance = this;
	}
	
	void  Start() 
	{
		width = Screen.width;
		height = Screen.height;

		factor.x = width/480;
		factor.y = height/320;

		Input.multiTouchEnabled = false;
		
		// Awake enabled the component, but input stays off until OnStartGamePlay turns it on.
		enabled = false;
	}
	
	public void InitInputState(geInputState state )
	{
		meinputstate = state;
		
		switch (state)
		{
		case geInputState.selectBall:
			break;

		case geInputState.idle:
			mfSpeed		= 0;
			mfswipelenth = 0;
			// Idle holds the ball still, kinematic and without gravity, until a throw releases it.
			_SelectedBall.rigidbody.isKinematic = true;
			_SelectedBall.rigidbody.useGravity = false;
			break;
		
		case geInputState.ballholding:
			mbisFirstTime = true;
			mfdx = 0.0f;
			mfdy = 0.0f;
			break;

		case geInputState.throwball:
			break;
		}
		
	}
	
	void Update()
	{
		mrray = Camera.main.ScreenPointToRay(Input.mousePosition);
		
		switch (meinputstate)
		{
		//1
		case geInputState.selectBall:
			RaycastHit lhitInfo;
			
			if (Input.GetMouseButtonDown(0) && Physics.Raycast(mrray, out lhitInfo , Mathf.Infinity , _Checkball))
			{
				if(lhitInfo.collider.tag == "Ball")
				{
					_SelectedBall = lhitInfo.collider.gameObject;
				
					mvtouchStart	= Input.mousePosition;
					mvtouchStart	= Camera.main.ScreenToWorldPoint(mvtouchStart);

                    // Saved so that InitialVelocity can put the rotation back after its LookAt and
                    // Rotate calls.
                    mqballrotation = _SelectedBall.transform.localRotation;

					InitInputState(geInputState.idle);
				}				
			}
			break;
		//2	
		case geInputState.idle:
			// Idle lasts one frame, then holding begins, which clears the swipe totals.
			InitInputState(geInputState.ballholding);
			break;
		//3	
		case geInputState.ballholding:

		// 	INPUT FOR SWIPE! and SPEED
			if (Input.GetMouseButton(0))
			{
				if(Input.GetAxis("Mouse X")==0 && Input.GetAxis("Mouse Y") != 0)
				{
				}


				float fswipespeed = 50.0f;



				mfdx += Input.GetAxis("Mouse X")*Time.deltaTime*fswipespeed;





				mfdy += Input.GetAxis("Mouse Y")*Time.deltaTime*fswipespeed;






                // Only a mostly upward swipe counts: the sideways total must stay under 5 either
                // way and the upward total must pass 3. Any other swipe empties the power bar.
                if(mfdx < 5.0f && mfdx > -5.0f && mfdy > 3.0f)
				{
					mfswipelenth 	= Mathf.Sqrt(mfdx*mfdx+mfdy*mfdy);




					float lfdelta = mfswipelenth/fswipespeed;

					// Moving from 1 toward 0 by length/50, a swipe of length 20 gives cutoff 0.6,
					// and a length of 50 or more gives 0, a full bar.
					float lfcutoff = Mathf .MoveTowards(mfPowerupreducer , mfPowerUpfull , lfdelta );
					_Powerbar.renderer.material.SetFloat("_Cutoff",lfcutoff);


                }
                else
                {
                    _Powerbar.renderer.material.SetFloat("_Cutoff", 1.0f);
                }

				Vector3 ldire = _Baskethoop.transform.position - _SelectedBall.transform.position;
				Vector3 ldirection = ldire.normalized;
				
				// Three aim points on the ball-to-hoop line, 0.2 short of the hoop, 0.7 past it
				// and 0.005 past it, give the short, long and accurate speeds.
				Vector3 lvgreentarget = _Baskethoop.transform.position - 0.2f * ldirection;
				Vector3 lvredtarget	  = _Baskethoop.transform.position + 0.7f * ldirection;

				Vector3 lvacctarget   = _Baskethoop.transform.position + 0.005f * ldirection;
				mfminSpeed = InitialVelocity(lvgreentarget, _SelectedBall.transform , _Throwangle );	
				

				mfmaxSpeed = InitialVelocity(lvredtarget,	_SelectedBall.transform,_Throwangle);


				mfaccSpeed = InitialVelocity(lvacctarget, _SelectedBall.transform , _Throwangle );
	
				// The first test takes every length below 15, so green covers 15 up to 25; a
				// length of exactly 25 matches no band and keeps the previous speed.
				if(mfswipelenth < 15)
				{
					mswipecolor = Color.yellow;
					mfSpeed = mfminSpeed;
				}
				else if(mfswipelenth > 10 && mfswipelenth < 25)
				{
					mswipecolor = Color.green;
					mfSpeed = mfaccSpeed;
				}
				else if(mfswipelenth > 25)
				{
					mswipecolor = Color.red;

					mfSpeed = mfmaxSpeed;
				}
			}
			
			
			// A swipe longer than 40 throws without waiting for the release.
			if(Input.GetMouseButtonUp(0) || mfswipelenth > 40 )
			{
				if(_SelectedBall == null)
                {
                    return ;
                }

							
				// The release point is projected at a depth of the camera's z plus 20; only its
				// horizontal direction from the ball is kept.
				mvtouchEnd	= Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x , Input.mousePosition.y,Camera.main.transform.position.z + 20));
							
				float lfprojectileSpeed = mfSpeed;
				
				mvthrowDirection	= (mvtouchEnd - _SelectedBall.transform.position).normalized;
								

				// Direction is flattened and normalized again, so the band's speed is the throw's
				// speed, then tilted up by the projectile angle around the horizontal axis.
				mvthrowDirection.y	= 0.0f;
				mvthrowDirection	= mvthrowDirection.normalized;

				Vector3 normal = Vector3.Cross(mvthrowDirection,Vector3.up);

				mvthrowDirection = Quaternion.AngleAxis(_Projectileangle,normal)*mvthrowDirection;
				
				mvrequiredspeed	= mvthrowDirection * lfprojectileSpeed;
				
				// A valid swipe shorter than 5 counts as a tap and cancels the throw; a longer
				// valid swipe makes the ball dynamic, and the throw happens on the next frame.
				if(mfdx < 5.0f && mfdx > -5.0f && mfdy > 3.0f)
				{	
					if(mfswipelenth < 5.0f)
					{
						InitInputState(geInputState.selectBall);
						_Powerbar.renderer.material.SetFloat("_Cutoff",1.0f);
					
					}
					else
					{
						_SelectedBall.rigidbody.isKinematic = false;
						_SelectedBall.rigidbody.useGravity = true;
						InitInputState(geInputState.throwball);
					}
				}
				else
				{
					_Powerbar.renderer.material.SetFloat("_Cutoff",1.0f);
					InitInputState(geInputState.selectBall);
				}
				
			}
			break;
		//4	
		case geInputState.throwball:
            SoundManager.Instance.BallFickingSoundEvent();
			// VelocityChange ignores mass, so scaling by mass gives a velocity change equal to
			// mvrequiredspeed only when the mass is 1.
			_SelectedBall.rigidbody.AddForce(mvrequiredspeed * _SelectedBall.rigidbody.mass,ForceMode.VelocityChange);
			// The integer Range excludes its maximum, so each torque component is 50 to 99.
			_SelectedBall.rigidbody.AddTorque(Random.Range(50,100),Random.Range(50,100),Random.Range(50,100));
		
			_SelectedBall.layer = LayerMask.NameToLayer("SelectedBall");
			_Powerbar.renderer.material.SetFloat("_Cutoff",1.0f);
			_SelectedBall = null;
			InitInputState(geInputState.selectBall);
			
			break;
		}
	}

	void OnGameStart()
	{
		EventManager.OnPause += new EventManager.GameEvent(OnPause);
		EventManager.OnResume += new EventManager.GameEvent(OnResume);
	}

	void OnStartGamePlay()
	{
        enabled = true;

		_Powerbar.renderer.material.SetFloat("_Cutoff",1.0f);
        if (MainGameManager.instance._ShowPowerBar)
        {
			_PowerBarCamera.enabled = true;
        }
        else
        {
			_PowerBarCamera.enabled = false;
        }
		InitInputState(geInputState.selectBall);
	}

	void OnPause()
	{
		if (MainGameManager.instance._ShowPowerBar)
		{
			_PowerBarCamera.enabled = false;
		}
		else
		{
			_PowerBarCamera.enabled = false;
		}
        enabled = false ;
	}
	
	void OnResume()
	{
        if (MainGameManager.instance._ShowPowerBar)
        {
			_PowerBarCamera.enabled = true;
        }
        else
        {
			_PowerBarCamera.enabled = false;
        }
		
		enabled = true ;
	}
	
	void OnGameOver()
	{
		if (MainGameManager.instance._ShowPowerBar)
		{
			_PowerBarCamera.enabled = false;
		}
		else
		{
			_PowerBarCamera.enabled = false;
		}
		enabled = false;
	}

	void OnDestroy()
	{
		EventManager.OnGameStart -= new EventManager.GameEvent(OnGameStart);
		EventManager.OnStartGamePlay -= new EventManager.GameEvent(OnStartGamePlay);
		EventManager.OnGameOver -= new EventManager.GameEvent(OnGameOver);
	}
	
	/// <summary>
	/// Returns the launch speed that lands a shot fired pfangle degrees above horizontal on the
	/// target, from the projectile formula v² = g·d·cos²θ / (sin(2a−θ) − sin θ). Here d is the
	/// straight-line distance and θ the target's elevation from the object.
	/// </summary>
	float InitialVelocity(Vector3 pvtargetPoint , Transform ptobjectToMove , float pfangle)
	{
		Vector3 lvtargetpoint = new Vector3(pvtargetPoint.x, ptobjectToMove.position.y,pvtargetPoint.z);
		float lfradian;
        // Looking at a point level with the object makes forward horizontal, so the measured angle
        // is the target's elevation or depression.
        ptobjectToMove.LookAt(lvtargetpoint);

		Vector3 lvdir = (pvtargetPoint-ptobjectToMove.position).normalized;

		float lfangle = Vector3.Angle(lvdir,ptobjectToMove.forward);

		ptobjectToMove.Rotate(-pfangle,0,0);

        // All three callers pass the selected ball, so this undoes the rotation changed by LookAt
        // and Rotate.
        _SelectedBall.transform.localRotation = mqballrotation;
				
		lfradian = 2 * pfangle;
		
		float lfdistance = Vector3.Distance(pvtargetPoint, ptobjectToMove.position);

		float lfcosSquared;
		
		float lfsindiff;
		
		float lfsinDeg;
		
		float lfsqareresult;
		
		lfcosSquared = Mathf.Cos(lfangle * Mathf.Deg2Rad) * Mathf.Cos(lfangle * Mathf.Deg2Rad);
				
		// Vector3.Angle is unsigned, so the height test supplies the sign: a target above uses the
		// minus form, and one below uses the mirrored plus form.
		if(pvtargetPoint.y > ptobjectToMove.position.y)
		{
			lfsindiff = lfradian - lfangle;
		
			lfsinDeg = Mathf.Sin(lfsindiff * Mathf.Deg2Rad);
		
			lfsqareresult = Mathf.Sin(lfangle * Mathf.Deg2Rad);
		
			float lfspeed = Mathf.Sqrt(Mathf.Abs(lfdistance * Mathf.Abs(Physics.gravity.y) * lfcosSquared/(lfsinDeg - lfsqareresult)));			
		
			return lfspeed;
		}
		else
		{
		   // Example: a level target 5 units away at a=45 gives 9.81·5·1/(1+0) = 49.05, so about
		   // 7.0 units per second. Abs keeps the root real if the denominator turns negative.
		   lfsindiff = lfradian + lfangle;
		
			lfsinDeg = Mathf.Sin(lfsindiff * Mathf.Deg2Rad);
		
			lfsqareresult = Mathf.Sin(lfangle * Mathf.Deg2Rad);
		
			float lfspeed = Mathf.Sqrt(Mathf.Abs(lfdistance * 9.81f * lfcosSquared/(lfsinDeg + lfsqareresult)));			
		
			return lfspeed;
		}
	}

}
