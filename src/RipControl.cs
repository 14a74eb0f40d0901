using UnityEngine;

public class RipControl : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Grows 0.01 per frame on both axes until x reaches 0.45.
		if (transform.localScale.x < 0.45f)
		{
			transform.localScale = new Vector2(transform.localScale.x + 0.01f , transform.localScale.y + 0.01f);
		}
	}
}
