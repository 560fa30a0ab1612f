using UnityEngine;
using System.Collections;

public class RecordingManager : MonoBehaviour {
	public static RecordingManager instance =  null;
	public GameObject Ball ;
	public Transform GameCamera;
	public Vector3 IntialCameraPosition;
	public Vector3 BallDirection;
	public float BallSpeed;
	public bool SetBallPosition;
	public bool Throwball;
	public Transform baskethoop;
	public bool WithReplay;
	public bool WithOutReplay = true;

	void Awake()
	{
		instance = this;	//assinging this class as instance
	}

	void Start () 
	{
		EventManager.OnGameStart += OnGameStart;//delegation for starting game
		EventManager.OnGameOver += OnGameOver;//delegation for ending game
		// Disabled until OnGameStart; pause and game over also switch Update off.
		this.enabled = false;
		Ball = null;// assinging ball object as null
		GameCamera = GameObject.Find("Main Camera2").transform;
		
	}
	void Update()
	{
		//----SetBallPosition is to set the position of ball for athesics----------
		if(SetBallPosition == true)
		{
			GameCamera.position = Vector3.MoveTowards(GameCamera.position,IntialCameraPosition,4*Time.deltaTime);
			Quaternion targetRotation = Quaternion.LookRotation(new Vector3(baskethoop.position.x,GameCamera.position.y,baskethoop.position.z) 
			                                                    - GameCamera.position);
			GameCamera.rotation = targetRotation;
		}
		//------if Throwball is true means---ball is thrown automatically forwardly with particular direction and force-----
		if(Throwball == true)
		{
			// Always throws the first generated ball; the list must hold one when Throwball is
			// set.
			Ball = MainGameManager.instance._GeneratedBalls[0];
			Ball.rigidbody.isKinematic = false;
			Ball.rigidbody.useGravity = true;
			// Impulse scaled by mass so the start velocity is BallSpeed along BallDirection
			// whatever the ball weighs.
			Ball.rigidbody.AddForce(BallSpeed*(Ball.rigidbody.mass) * BallDirection , ForceMode.Impulse);
			Ball.rigidbody.AddTorque(50 * Vector3.right);
			// Cleared and the flag reset so each request throws only once.
			Ball = null;
			Throwball = false;
		}
	}
	//-----timer----for throwing ball atfer 'n' sec---
	IEnumerator WaitTime(float time)
	{
		yield return new WaitForSeconds(time);
		// Sets the flag only; the throw happens on the next enabled Update.
		Throwball = true;
	}

	//--------delegators are called here--------
	void OnGameStart()
	{
		EventManager.OnPause += OnPause;
		EventManager.OnResume += OnResume;
		this.enabled = true;
	}
	void OnPause()
	{
		this.enabled = false;
	}
	void OnResume()
	{
		this.enabled = true;
	}
	void OnGameOver()
	{
		this.enabled = false;
	}

	void OnDestroy()
	{
		EventManager.OnGameStart -= OnGameStart;
		EventManager.OnGameOver -= OnGameOver;
	}

}
