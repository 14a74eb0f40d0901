/*
 * Drives a blood bar through its x scale: each frame it shrinks faster as the level rises, grows
 * by a pending amount that another script sets, and raises the shared death flag once the scale
 * drops below zero.
 */
using UnityEngine;

public class BloodControl : MonoBehaviour {

	public static float delta_blood;

	// Use this for initialization
	void Start () 
	{
		delta_blood = 0.0f;
	}
	
	// Update is called once per frame
	void Update () 
	{

		if (Play.check_die)
		{
			return;
		}

		if (delta_blood > 0.0f)
		{
			// A pending gain is used only while the bar is under 0.95; at or above that it stays
			// pending until the bar drains below it.
			if (this.transform.localScale.x < 0.95f)
			{
				this.transform.localScale = new Vector2(transform.localScale.x + delta_blood, transform.localScale.y);
				delta_blood = 0.0f;
				
			}
		}	
		
		if (this.transform.localScale.x > 0.0f && TreeObjControl.start_game)
		{
			// Drain per frame is 0.004 plus 0.0005 per level, so level 4 drains 0.006 each frame.
			this.transform.localScale = new Vector2(transform.localScale.x - (0.004f + TreeObjControl.level * 0.0005f), transform.localScale.y);
		}

		if (this.transform.localScale.x < 0.0f)
		{
			Play.check_die = true;
		}

	}


}
