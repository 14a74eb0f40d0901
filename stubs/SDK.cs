// Stand-in for the ad SDK; there is no ad network here. A loaded ad opens and is dismissed at once when
// shown, an ad with no handle fails, and the SDK reports itself started.
using System;
using UnityEngine;

namespace SDK.Api
{
	public class AdListenerEventAgr : EventArgs
	{
		public string param;
	}

	public class InterstitialAdControl
	{
		public event EventHandler<AdListenerEventAgr> AdOpened;
		public event EventHandler<AdListenerEventAgr> AdFailed;
		public event EventHandler<AdListenerEventAgr> AdDismissed;

		public void setAdListener()
		{
		}

		public AndroidJavaObject loadAd(string name)
		{
			return new AndroidJavaObject();
		}

		public void showAd(string name, AndroidJavaObject ad)
		{
			AdListenerEventAgr args = new AdListenerEventAgr { param = name };
			if (ad == null)
			{
				AdFailed?.Invoke(this, args);
				return;
			}
			AdOpened?.Invoke(this, args);
			AdDismissed?.Invoke(this, args);
		}

		public void loadAndShow(string name)
		{
			showAd(name, loadAd(name));
		}

		public void showTest(string text)
		{
			Debug.Log(text);
		}
	}

	public class SDKControl
	{
		public event EventHandler SDKFinishedListener;
		public event EventHandler SDKFinishedExcuteListener;
		public event EventHandler SDKErrorListener;

		public void startSDK()
		{
			SDKFinishedListener?.Invoke(this, EventArgs.Empty);
		}

		public void exitApp()
		{
			Application.Quit();
		}

		public void showTest(string text)
		{
			Debug.Log(text);
		}
	}
}
