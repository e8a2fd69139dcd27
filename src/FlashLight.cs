using UnityEngine;

//Control a light, dim it over time.
[RequireComponent(typeof(Light))]
public class FlashLight : MonoBehaviour
{
	//The amount of light to remove over a second
	public float LightMult = 2.0f;
	
	// Update is called once per frame
	void Update ()
	{
		// Intensity drops by LightMult per second. For example, 2.0 brings a light of 8 down to 0
		// in 4 s.
		if (!light) {
			return;
		}
		
		//This is the light dim over time
		light.intensity -= LightMult * Time.deltaTime;
	}
}
