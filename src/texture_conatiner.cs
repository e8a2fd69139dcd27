/*
 * Holds inspector-assigned texture arrays, one for bikers and one for bikes.
 */
using UnityEngine;
public class texture_conatiner : MonoBehaviour {

	public Texture[] biker_textures;
	public Texture[] bike_texture;
	
	void Start () {
	
	}
	
}
