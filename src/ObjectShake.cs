/*
 * Jitters this object's rotation in a short burst that dies away. Other code calls DoShake through
 * the static instance, which turns the component on. Update then nudges the rotation a little less
 * each frame. When the strength runs out, it puts back the rotation saved in Awake and turns
 * itself off.
 */
using UnityEngine;

public class ObjectShake : MonoBehaviour {

	public static ObjectShake instance;
	private Quaternion mqOriginalRot;
	private bool mbShaking;
	private float mfShakeIntensity;
	private float mfShakeDecay;
	private Quaternion mqstartrotation;
	
	void Awake()
	{
		mqstartrotation = transform.rotation;
		mbShaking = false;
		instance = this;
		mfShakeIntensity = 0.1f;
		mfShakeDecay = 0.02f;
		// The component starts off, so Update does nothing until DoShake turns it on.
		this.enabled = false;
		mbShaking = true;
	}

	void Update () 
	{
		if(mfShakeIntensity > 0)
		{
			transform.rotation = new Quaternion(mqOriginalRot.x+ Random.Range(-mfShakeIntensity, mfShakeIntensity) * 0.5f,
				                                       mqOriginalRot.y+ Random.Range(-mfShakeIntensity, mfShakeIntensity) * 0.2f,
				                                       mqOriginalRot.z+ Random.Range(-mfShakeIntensity, mfShakeIntensity) * 0.2f,
				                                       mqOriginalRot.w+ Random.Range(-mfShakeIntensity, mfShakeIntensity) * 0.2f);

			// With the DoShake values of 0.2 strength and 0.008 decay, the shake lasts about 25
			// frames (0.2 / 0.008).
			mfShakeIntensity -= mfShakeDecay;
		}
		else if(mbShaking)
		{
			mbShaking = false;
			enabled = false;
			// This restores the rotation from Awake, not the rotation DoShake saved in
			// mqOriginalRot.
			transform.rotation = mqstartrotation;
		}
	}

	public void DoShake()
	{
		// A call made while the component is already on returns at once, so a running shake is
		// never restarted or strengthened.
		if (enabled == false) {
			enabled = true;
		}
		else {
			return;
		}
		mqOriginalRot = transform.rotation;
		mfShakeIntensity = 0.2f;
		mfShakeDecay = 0.008f;
		mbShaking = true;
	}
}
