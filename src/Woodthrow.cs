/*
 * Gives spawned pieces their behaviour by type: wood gets an impulse of throwwood times 6 sideways
 * and 5 up, spins 5 degrees per frame, and is destroyed after 2 seconds; dash is removed after
 * 0.05 seconds.
 */
using UnityEngine;

public class Woodthrow : MonoBehaviour {

	GameObject Player;
	public string type;

	// Use this for initialization
	void Start () 
	{

		if (type == "wood")
		{
			
			Player = GameObject.FindGameObjectWithTag("char");
			rigidbody2D.AddForce(new Vector2(TreeObjControl.throwwood * 6f, 5), ForceMode2D.Impulse);
			Destroy(this.gameObject , 2f);
			
		}
		
		if (type == "dash")
		{
			Destroy(this.gameObject , 0.05f);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{

		if (type == "wood")
		{
			transform.Rotate(0, 0, 5);
		}
	}
}
