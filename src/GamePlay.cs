/*
 * Manages interstitial ads in a play scene. Start wires the listeners, loads and shows one ad, and
 * preloads two more. The button and Escape show the preloaded ads, and the dismiss or fail
 * callbacks choose the next scene from the ad's name.
 */
using UnityEngine;
using SDK.Api;

public class GamePlay : MonoBehaviour {
	
	InterstitialAdControl interAdControl;
	private AndroidJavaObject intersAdsBackToMenu;
	/// <summary>
	/// Keeps Escape from asking for the back-to-menu ad more than once per instance.
	/// </summary>
	private bool isShowBackToMenu = false;
	private AndroidJavaObject intersAdsGameOver;
	void OnGUI() {
		
		Rect r1 = new Rect(0.1f*Screen.width,0.4f*Screen.height,0.8f*Screen.width,0.1f*Screen.height);
		
		if ( GUI.Button(r1,"Game Over") ) {

			interAdControl.showAd("game_over",intersAdsGameOver);
		}
	}
	
	// Use this for initialization
	void Start () {

		interAdControl = new InterstitialAdControl ();
		interAdControl.setAdListener ();
		
		interAdControl.AdOpened += HandleAdOpened;
		interAdControl.AdFailed += HandleAdFailed;
		interAdControl.AdDismissed += HandleAdDismissed;
		interAdControl.loadAndShow ("play_game");
		
		// These handles are kept for showAd; the button and Escape pass them back with the
		// matching name.
		intersAdsGameOver = interAdControl.loadAd ("game_over");
		intersAdsBackToMenu = interAdControl.loadAd ("back_to_menu");
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetKeyDown (KeyCode.Escape) && isShowBackToMenu == false) {

			interAdControl.showAd ("back_to_menu",intersAdsBackToMenu);
			isShowBackToMenu = true; 
		}
	}
	
	public void HandleAdOpened(object sender, AdListenerEventAgr args)
	{
		interAdControl.showTest ("HandleAdOpened event received.");
	}
	
	public void HandleAdFailed(object sender, AdListenerEventAgr args)
	{
		// args.param carries the ad name, so a failed ad leads to the same scene as a dismissed
		// one; play_game matches neither branch and is only logged.
		if(args.param == "back_to_menu"){
			Application.LoadLevel("demo");
		}else
		if(args.param == "game_over"){
			Application.LoadLevel("game_over");
		}
		interAdControl.showTest ("HandleAdFailed event received.");
	}
	
	public void HandleAdDismissed(object sender, AdListenerEventAgr args)
	{
		
		if(args.param == "back_to_menu"){
			Application.LoadLevel("demo");
		}else
		if(args.param == "game_over"){
			Application.LoadLevel("game_over");
		}
		interAdControl.showTest ("HandleAdDismissed event received.");
	}
}
