using UnityEngine;

/// <summary>
/// Moves its object's position to _EndPos over _Duration seconds, then tells the screen that
/// started it.
/// </summary>
public class MenuItemAnim : MonoBehaviour
{
	public Vector3 _EndPos;
	public float _Duration = 0.25f;

	private GUIItemsManager mManager;
	private Vector3 mvStartPos;
	private float mfElapsed;
	private bool mbRunning;

	public void Play(GUIItemsManager pManager)
	{
		mManager = pManager;
		mvStartPos = transform.position;
		mfElapsed = 0;
		mbRunning = true;
	}

	void Update()
	{
		if (!mbRunning) { return; }

		mfElapsed += Time.deltaTime;
		float lfDone = _Duration > 0 ? Mathf.Clamp01(mfElapsed / _Duration) : 1;
		transform.position = Vector3.Lerp(mvStartPos, _EndPos, lfDone);
		if (lfDone >= 1)
		{
			mbRunning = false;
			mManager.OnItemAnimCompleted(this);
		}
	}
}
