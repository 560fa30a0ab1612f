/*
 * Fades a normal-type particle's tint alpha toward zero every frame and destroys the object once
 * it is nearly transparent; the Shuriken type is left untouched.
 */
using UnityEngine;

public class PartcleObJectDestroy : MonoBehaviour
{
	public enum ParticleTypes
	{
		NormalParticle = 0,
		ShurikenParticle
	}
	
	public ParticleTypes particletypes = ParticleTypes.NormalParticle;
	// Use this for initialization
	void Start () {	
		switch(particletypes)
		{
		case ParticleTypes.NormalParticle:
			break;
			
		case ParticleTypes.ShurikenParticle:
			break;
		}
	}
	
	// Update is called once per frame
	void Update () {
		switch(particletypes)
		{
		case ParticleTypes.NormalParticle:
			Color pfColor = gameObject.renderer.material.GetColor("_TintColor");
			// Each frame keeps 1 - 4*deltaTime of the alpha, about 93 percent at 60 fps, so an
			// alpha of 1.0 falls under 0.03 after roughly 51 frames.
			pfColor.a = Mathf.Lerp(pfColor.a,0.0f, 4 * Time.deltaTime);
			gameObject.renderer.material.SetColor("_TintColor", pfColor);
         
			if(pfColor.a < 0.03f)
				Destroy(gameObject);
			break;
			
		case ParticleTypes.ShurikenParticle:
			break;
		}
	}
}
