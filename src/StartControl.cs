/*
 * Runs the start menu. It starts the SDK once per process, resets the shared flags, switches music
 * with two indicator objects, and rotates itself when its type is star. On click it vibrates and
 * loads the gameplay scene half a second later.
 */
using UnityEngine;
using System.Collections;
using SDK.Api;

public class StartControl : MonoBehaviour {

	private float deg;
	public static bool start = false;

	public static SDK.Api.SDKControl sdkControl;
	/// <summary>
	/// Static, so it keeps its value across scene loads, and startSDK runs only on the first Start
	/// of any instance.
	/// </summary>
	static int countPlay = 0;

	public static bool offmusic = false;
	private GameObject onMz;
	private GameObject offMz;
	public string type;

	private int t;


	// Use this for initialization
	void Start () 
	{
		
		onMz =  GameObject.FindGameObjectWithTag("volum");
		offMz =  GameObject.FindGameObjectWithTag("disvolum");
		
		if(countPlay == 0){

			sdkControl = new SDK.Api.SDKControl();
			sdkControl.SDKFinishedListener += HandleSDKFinished;
			sdkControl.SDKFinishedExcuteListener += HandleSDKFinishedExcute;
			sdkControl.SDKErrorListener += HandleSDKError;
			
			sdkControl.startSDK ();

			countPlay++;
		}
		// Every Start resets offmusic and unpauses audio, so coming back to the menu turns music
		// on again; CameraControl reads offmusic to set its mute.
		offmusic = false;
		deg = 0f;
		start = false;
		StartCoroutine(WaitForGameOver(3.5f));
		AudioListener.pause = false;
	}
	
	void Update () 
	{	
		if (Input.GetKeyDown(KeyCode.Escape)) 
		{	
			if(sdkControl != null)
			{
				sdkControl.exitApp();		
			}else
			{
				Application.Quit();
			}
		}

		if (type == "star")
		{
			
			// The angle goes down one degree per frame, so the spin speed follows the frame rate.
			t += -1;
			transform.eulerAngles = new Vector3(0, 0, t);
		}

	}
	
	void FixedUpdate()
	{

	}

	void OnMouseDown()
	{
		
		start = true;
		// start is set at once, while the scene load waits 0.5 seconds in the coroutine.
		StartCoroutine(WaitForStartGame(0.5f));
		Handheld.Vibrate ();
	}

	public void offMusic()
	{
		
		Debug.Log("off");
		// Pausing AudioListener silences all audio; offMusic shows onMz and hides offMz, and
		// onMusic does the reverse.
		AudioListener.pause = true;
		onMz.SetActive(true);
		offMz.SetActive(false);
		offmusic = true;

	}

	public void onMusic()
	{

		Debug.Log("on");
		AudioListener.pause = false;
		onMz.SetActive(false);
		offMz.SetActive(true);
		offmusic = false;
		
	}

	IEnumerator WaitForGameOver(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
	}
	
	IEnumerator WaitForStartGame(float waitTime)
	{

		yield return new WaitForSeconds(waitTime);	
		Application.LoadLevel("GamePlay");
	
	}

	public void HandleSDKFinished(object sender, System.EventArgs args)
	{
	}
	
	public void HandleSDKFinishedExcute(object sender, System.EventArgs args)
	{
	}
	
	public void HandleSDKError(object sender, System.EventArgs args)
	{
	}
}
