/*
 * Scrolls this renderer's shared material texture sideways over time, putting back the offset it
 * had at start when the component is disabled; at start it also raises two named particle systems
 * to sorting order 50 and plays them.
 */
using UnityEngine;

public class bgScrollling : MonoBehaviour {

	public float speed;
	
	Vector2 savedOffset;
	// Use this for initialization
	void Start () {
		// Saved before Update changes it, so OnDisable can restore the shared material's offset.
		savedOffset = GetComponent<Renderer>().sharedMaterial.GetTextureOffset ("_MainTex");
	
		GameObject.Find("collision").GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder=50;
		GameObject.Find("collision").GetComponent<ParticleSystem>().Play();
		GameObject.Find("partical1").GetComponent<ParticleSystem>().GetComponent<Renderer>().sortingOrder=50;
		GameObject.Find("partical1").GetComponent<ParticleSystem>().Play();
	}
	
	// Update is called once per frame
	void Update () {
		
		// Wraps the offset into 0 to 1, e.g. speed 0.1 at 12.5 seconds gives 1.25, which becomes
		// 0.25.
		float x1 = Mathf.Repeat (Time.time * speed, 1);
		Debug.Log("X1 :"+x1);
		Vector2 offset = new Vector2 (x1, 0);
		
		GetComponent<Renderer>().sharedMaterial.SetTextureOffset ("_MainTex", offset);
		
	}
	
	void OnDisable() {
		GetComponent<Renderer>().sharedMaterial.SetTextureOffset ("_MainTex", savedOffset);
	}
}
