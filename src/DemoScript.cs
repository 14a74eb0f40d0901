/*
 * Shows a button that loads the game scene, starts the SDK once per process, and sends Escape to
 * the SDK's exit or, with no SDK, to Application.Quit.
 */
using UnityEngine;

public class DemoScript : MonoBehaviour {
	/// <summary>
	/// Static, so it keeps its value across scene reloads, and Start creates and starts the SDK
	/// only while it is still zero.
	/// </summary>
	private static int countPlay = 0;

	void OnGUI() {
		
		Rect r1 = new Rect(0.1f*Screen.width,0.175f*Screen.height,0.8f*Screen.width,0.1f*Screen.height);
				
		if ( GUI.Button(r1,"Play Game") ) {
			Application.LoadLevel("game");
		}
	}
	
	// Use this for initialization
	static SDK.Api.SDKControl sdkControl = null;
	void Start () {
		
		if(countPlay == 0){

			sdkControl = new SDK.Api.SDKControl();
			// Handlers are attached before startSDK, so events raised from that call onward reach
			// them.
			sdkControl.SDKFinishedListener += HandleSDKFinished;
			sdkControl.SDKFinishedExcuteListener += HandleSDKFinishedExcute;
			sdkControl.SDKErrorListener += HandleSDKError;
			
			sdkControl.startSDK ();

			countPlay++;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
				if (Input.GetKeyDown(KeyCode.Escape)) 
		{	
			// sdkControl stays null until the first Start has run, and being static it is shared
			// by later instances.
			if(sdkControl != null)
			{
				sdkControl.exitApp();		
			}else
			{
				Application.Quit();
			}
		}
	}
	
	/// <summary>
	/// Each handler only passes a fixed message to showTest.
	/// </summary>
	public void HandleSDKFinished(object sender, System.EventArgs args)
	{
		sdkControl.showTest ("HandleSDKFinished event received.");
	}
	
	public void HandleSDKFinishedExcute(object sender, System.EventArgs args)
	{
		sdkControl.showTest ("HandleSDKFinishedExcute event received.");
	}
	
	public void HandleSDKError(object sender, System.EventArgs args)
	{
		sdkControl.showTest ("HandleSDKError event received.");
	}
}
