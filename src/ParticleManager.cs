/*
 * Spawns the goal and glow effect prefabs through a static instance set in Awake, and does nothing
 * when a prefab is unassigned.
 */
using UnityEngine;

public class ParticleManager : MonoBehaviour {
	
	public static ParticleManager instance = null;
	
	public GameObject _GoalEffect;
	public GameObject _GlowEffect;
	 
	void Awake()
	{
		instance = this;
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	/// <summary>
	/// The goal effect keeps its prefab's own rotation, while the glow effect uses the rotation the
	/// caller passes in.
	/// </summary>
	public void GoalEffectParticle(Vector3 pvGeneratePosition)
	{
		if(_GoalEffect != null)
			Instantiate(_GoalEffect,pvGeneratePosition,_GoalEffect.transform.rotation);	
	}
	
	public void GlowEffectParticle(Vector3 pvHitpos,Quaternion pqRotation)
	{
		if(_GlowEffect != null)
			Instantiate(_GlowEffect,pvHitpos,pqRotation);
	}
}
