/*
 * Spawns a ball from a prefab just below the camera object named Main Camera2, gives it a random
 * whole-degree rotation and names it BasketBall. Game start enables the component, finds the
 * camera and subscribes the other events; game over disables it and removes those subscriptions.
 */
using UnityEngine;

[System.Serializable]	
public class FlickItemProvider : MonoBehaviour 
{
	public static FlickItemProvider instance;
	public GameObject _FlickItem;
	GameObject mgGeneratedFlickItem;
	Vector3 mvFlickItemPosition;
	Quaternion mqFlickItemRotation;
	public GameObject _gmaincamerapos;
	
	void Awake()
    {
		instance = this;
		enabled = true;
		EventManager.OnGameStart += new EventManager.GameEvent(OnGameStart);
    }
	
	void Start()
    {
		// Registers its game object with MainGameManager as the flick provider.
		MainGameManager.instance._ClassicFlickProvider = gameObject;
    }
    void FindObject()
	{
		_gmaincamerapos = GameObject.Find("Main Camera2");
	}
	
	public void GenerateBall()
	{
		// Reads _gmaincamerapos, which OnGameStart refreshes by name, and places the ball 0.75
		// units below it.
		mvFlickItemPosition = new Vector3(_gmaincamerapos.transform.position.x , _gmaincamerapos.transform.position.y - 0.75f , _gmaincamerapos.transform.position.z );
		GenerateItem();
		enabled = false;
	}
	
	void GenerateItem()
	{
		// Integer ranges give each axis a rotation of 0 to 359 degrees.
		mqFlickItemRotation = Quaternion.Euler(Random.Range(0,360) ,Random.Range(0,360),Random.Range(0,360));
		mgGeneratedFlickItem = Instantiate(_FlickItem, mvFlickItemPosition,mqFlickItemRotation) as GameObject;
		mgGeneratedFlickItem.name = "BasketBall" ;
	}
	
	 void OnGameStart()
    {
		enabled = true;
		EventManager.OnPause += new EventManager.GameEvent(OnPause);
		EventManager.OnResume += new EventManager.GameEvent(OnResume);
		EventManager.OnGameOver += new EventManager.GameEvent(OnGameOver);
		FindObject();
    }
	
	void OnPause()
	{
	}
	
	void OnResume()
	{
	}
	
	void OnGameOver()
	{
		enabled = false ;
		EventManager.OnPause -= new EventManager.GameEvent(OnPause);
		EventManager.OnResume -= new EventManager.GameEvent(OnResume);
		EventManager.OnGameOver -= new EventManager.GameEvent(OnGameOver);
	}

	void OnDestroy()
	{
		EventManager.OnGameStart -= new EventManager.GameEvent(OnGameStart);
	}

}
