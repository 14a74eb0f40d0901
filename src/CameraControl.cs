using UnityEngine;

public class CameraControl : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		
		if (StartControl.offmusic)
		{
			
			camera.GetComponent<AudioSource>().mute = true;
			
		}
		else
		{
		
			camera.GetComponent<AudioSource>().mute = false;
		
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Music stays muted once the player dies, whatever the music setting.
		if (Play.check_die)
		{
			camera.GetComponent<AudioSource>().mute = true;
		}

	}
}
