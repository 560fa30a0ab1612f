/*
 * Drives one spawned ball, easing it to the generation point first. It then reacts to collisions
 * and triggers by setting shared score state, ending a live combo and playing sounds and effects.
 * The ball is destroyed 1.5 seconds after it lands. Awake adds it to MainGameManager's ball list
 * and the event manager's active list and subscribes pause, resume and game over; DestroyBall and
 * game over remove those subscriptions.
 */
using UnityEngine;
using System.Collections;

public class FlickItemHandler : MonoBehaviour 
{
	public geStates _States;

	public geOnpause _Onpause;
	
	public Vector3 _PositionForFlick;

	/// <summary>
	/// Set on the first court touch so the landing bookkeeping runs only once per ball.
	/// </summary>
	bool mbstop;

	public static FlickItemHandler instance = null;

	public GameObject _GenerationPoint;

	Vector3 mvcurrentvelocity;

	public bool _Checklife = true;

	/// <summary>
	/// Backboard effects fire at most once, and never after the ball has scored.
	/// </summary>
	bool mbbackboard = true;

	public bool _CheckScore;

	/// <summary>
	/// Set when the ball scores; a ball that lands without it resets the direct-hit streak.
	/// </summary>
	bool mbcheckdireccthit;

	/// <summary>
	/// Bounce sound parameter, lowered by 0.1 on each court touch: 0.3, then 0.2, then 0.1.
	/// </summary>
	float mfbouncecounter = 0.3f;

	Rigidbody mRigidBody;

	void Awake()
    {
        instance = this;
		EventManager.OnPause += new EventManager.GameEvent(OnPause);
		EventManager.OnResume += new EventManager.GameEvent(OnResume);
		EventManager.OnGameOver += new EventManager.GameEvent(OnGameOver);
		MainGameManager.instance._GeneratedBalls.Add(gameObject);
		EventManager.ActiveObjectList.Add (gameObject);
		_CheckScore = true;
    }

    void Start()
    {
		mRigidBody = rigidbody;
		FindObject();
    }

	void  FindObject()
	{
		_GenerationPoint = GameObject.Find ("GeneratePosition");
	}

	void Update()
	{
		switch (_States)
		{
		case geStates.Coming:
		
			gameObject.layer = LayerMask.NameToLayer("NonSelectedBall");
		
			_PositionForFlick	= _GenerationPoint.transform.position;
			
			// The fixed physics step is forced to 1/60 second on every frame while the ball is
			// coming in.
			Time.fixedDeltaTime = (1.0f / 60.0f);

			bool tween = true;

			if( tween == true )
			{
				float distance = (new Vector3( transform.position.x - _PositionForFlick.x ,
											   transform.position.y - transform.position.y,
											   transform.position.z - _PositionForFlick.z )).magnitude;

				// Spin grows with horizontal distance: 5 units away gives 0.2 + 1 = 1.2, so 24
				// degrees per second.
				float spinfactor = 0.2f + 1.0f * distance / 5.0f;

				transform.Rotate(20.0f * spinfactor * Time.deltaTime * Vector3.right );

				// Covers 6×deltaTime of the remaining gap each frame, about 10% at 60 frames per
				// second, so the ball slows as it nears.
				transform.position = Vector3.Lerp(transform.position , this._PositionForFlick , (6.0f * Time.deltaTime));
			}

			float lfdistance = Vector3.Distance(transform.position, _PositionForFlick);
			
			// Within 0.05 the ball counts as arrived; Update does nothing in the Ready and Flicked
			// states.
			if(lfdistance < 0.05f)
			{
				tween = false;

				_States = geStates.Ready;
			}
			break;
			
		case geStates.Ready :
			break;
		
		case geStates.Flicked:
			break;
		}
	}





	void OnPause()
	{
		mvcurrentvelocity = gameObject.rigidbody.velocity;
        gameObject.rigidbody.Sleep();
	}

	void OnResume()
	{
        gameObject.rigidbody.WakeUp();
		gameObject.rigidbody.velocity = mvcurrentvelocity;
	}

	void OnGameOver()
	{
		EventManager.OnPause -= new EventManager.GameEvent(OnPause);
		EventManager.OnResume -= new EventManager.GameEvent(OnResume);
		EventManager.OnGameOver -= new EventManager.GameEvent(OnGameOver);
	}

	public void DestroyBall()
	{
		EventManager.OnPause -= new EventManager.GameEvent(OnPause);
		EventManager.OnResume -= new EventManager.GameEvent(OnResume);
		EventManager.OnGameOver -= new EventManager.GameEvent(OnGameOver);
	}

	void OnCollisionEnter(Collision other)
	{
		if(other.collider.tag == "Basketcourt")
		{
			if(!mbstop)
			{

				RandomSpawn.instance.GetCamPosition();
				RandomSpawn.instance._Movecam = true;
				// Landing sets the shared score type back to DirectShot, and the next ball starts
				// from that value unless it hits the backboard.
				ArcadeScoreHandler.instance._Checktypeofscore = geCheckTypeofScore.DirectShot;
				if(!ArcadeLevelManager.instance._IsComboGenerated)
				{				
					ArcadeScoreHandler.instance._Combotype = geCombosTypes.defaulttype;
				}
				else
				{
					ArcadeScoreHandler.instance._Combotype = geCombosTypes.LuckyCombos ;
				}
				if(!mbcheckdireccthit)
				{
					ArcadeScoreHandler.instance._Directhitcounter = 0;
					ArcadeScoreHandler.instance._Directhitvalues = 3;
				}

				mbstop = true;
			}
			SoundManager.Instance.BallBounceSoundEvent(mfbouncecounter);
			mfbouncecounter -= 0.1f;

			// Every court touch removes the ball from the list and starts a delayed destroy.
			MainGameManager.instance._GeneratedBalls.Remove(gameObject);
			StartCoroutine(MoveBall(1.5f));
	
		}
		else if(other.collider.tag == "BasketRing")
		{
		}
		else if(other.collider.tag == "BackBoard" && mbbackboard)
		{
			ArcadeScoreHandler.instance._Checktypeofscore = geCheckTypeofScore.SingleDeflection;
			ContactPoint contact = other.contacts[0];
			// The glow appears at the contact's x and y, with z fixed at 6.9.
			ParticleManager.instance.GlowEffectParticle(new Vector3(contact.point.x , contact.point.y, 6.9f), other.collider.transform.rotation);
			SoundManager.Instance.BoardHittingSoundEvent();

			mbbackboard = false;
		}
	}
	IEnumerator MoveBall(float time)
	{
		yield return new WaitForSeconds(time);
		DestroyBall();
		Destroy(gameObject);
		EventManager.OnPause -= new EventManager.GameEvent(OnPause);
		EventManager.OnResume -= new EventManager.GameEvent(OnResume);
	}

	void OnTriggerEnter(Collider other)
	{
		// Scoring counts once per ball and uses the current score type: SingleDeflection after a
		// backboard hit, otherwise the value left by the last landing.
		if(other.collider.tag == "ScoreObject" && _CheckScore)
		{
			ArcadeScoreHandler.instance.CheckTypeofScore(ArcadeScoreHandler.instance._Checktypeofscore);
			ParticleManager.instance.GoalEffectParticle(other.transform.position);
			mbcheckdireccthit = true;
			mbbackboard = false;
			_CheckScore = false;
		}
		
		// Any trigger the ball enters, scoring or not, ends a live combo.
		if(GameObject.Find("Combos Text(Clone)") != null)
		{
			GameObject.Find("Combos Text(Clone)").GetComponent<CombosManager>().Ondestroy();
		}

	}
}
