using UnityEngine;

public class text_effect : MonoBehaviour {
	TextMesh t;
	float temp;
	float r,g,b;
	Vector3 temp_pos;
	// Use this for initialization
	void Start () {
		t= gameObject.GetComponent ("TextMesh") as TextMesh;
		r = t.color.r;
		g = t.color.g;
		b = t.color.b;
		animation.CrossFade("curve_text_right");
	}
	
	// Update is called once per frame
	void Update () {
		// Each frame alpha moves 2% of the way to zero, so 1.0 becomes 0.98, then 0.9604. It falls
		// below 0.1 after about 114 frames, so the fade speed depends on frame rate.
		temp = Mathf.Lerp(t.color.a, 0, 0.02f);
		t.color = new Vector4(r,g,b,temp);
		if(temp<0.1f)
		{
			Destroy(gameObject);
		}
	}
}
