/*
 * Shows a tappable download button for another Android app, opens its store page on tap, and
 * grants 10 Energy once that app is found installed after a tap. The PlayerPrefs key "test"
 * records the grant: 1 hides the button at start, and is reset to 0 if the app is gone.
 */
using UnityEngine;

public class DownloadTest : MonoBehaviour
{
		public GUITexture downloadtex;
		public bool Exist;
		public bool clicked;
		public int i;

		void Start ()
		{
				i=PlayerPrefs.GetInt ("test");
				
				clicked=false;
				Exist=IsAppInstalled("com.daldalor.jurassicescape");
				if (Exist && i==1)
				{
					downloadtex.guiTexture.enabled =false;
				}
				if (!Exist && PlayerPrefs.GetInt("test")==1)
				{
					PlayerPrefs.SetInt("test",0);
					i=PlayerPrefs.GetInt ("test");
					Exist=IsAppInstalled("com.daldalor.jurassicescape");
				}
		}

		void Update ()
		{
						if (clicked){
							// Polled every frame while clicked, so returning from the store after
							// installing triggers the grant.
							Exist=IsAppInstalled("com.daldalor.jurassicescape");
								if (Exist && i==0)
								{
									clicked=false;
									PlayerPrefs.SetInt("Energy",10);
									PlayerPrefs.SetInt("test",1);
								}	
						}

						if (Input.GetMouseButtonDown (0)) {
								if (downloadtex.GetScreenRect ().Contains (Input.mousePosition) && downloadtex.guiTexture.enabled && i ==0  ) {
										Application.OpenURL("market://details?id=com.daldalor.jurassicescape");
										clicked = true;
								}
						}


						if (Exist)
			{
					clicked=false;
			}
		}

		/// <summary>
		/// Counts the app as installed when the package manager returns a launch intent for it; a
		/// thrown Java exception is logged and counts as not installed.
		/// </summary>
		public bool IsAppInstalled(string bundleID) {
			AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer"); 
			AndroidJavaObject ca = up.GetStatic<AndroidJavaObject>("currentActivity"); 
			AndroidJavaObject packageManager = ca.Call<AndroidJavaObject>("getPackageManager"); 
			Debug.Log(" ********LaunchOtherApp "); 
			AndroidJavaObject launchIntent = null; 
			try{ 
					launchIntent = packageManager.Call<AndroidJavaObject>("getLaunchIntentForPackage",bundleID); 
			}catch(System.Exception e){ 
					Debug.Log("exception"+e.Message); 
			} 
			if (launchIntent == null){
				return false; 
			}else
			{
				return true;
			}
	}
}
