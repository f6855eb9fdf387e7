/*
 * Handles the in-game pause and quit panels, and starts three ad services on Start. The adBool
 * flag, shared by Pause and Quit, limits this component to one ad attempt.
 */
using UnityEngine;

public class Navigator : MonoBehaviour {

	public GameObject TimeUpPanel;
	public GameObject CarCrashedPanel;
	public GameObject PausePanel;
	public GameObject QuitPanel;
	public bool adBool = true;
	// Use this for initialization
	



	void Start () {
		
		Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID",Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
		UnityEngine.Advertisements.Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");
		StartApp.StartAppWrapper.init();
		StartApp.StartAppWrapper.loadAd ();
	}
	

	void Update () {
	}

	public void Pause()
	{
		if (adBool) {
						if (UnityEngine.Advertisements.Advertisement.IsReady ()) {
								UnityEngine.Advertisements.Advertisement.Show ();
								adBool = false;
						}
						// If Unity Ads reports not ready at this check, a StartApp ad is shown and
						// another one is requested.
						if (!UnityEngine.Advertisements.Advertisement.IsReady ()) {
					StartApp.StartAppWrapper.showAd();
					StartApp.StartAppWrapper.loadAd();
					adBool = false;
				}
		}
		// A time scale of zero freezes physics and deltaTime-based motion until Resume or MainMenu
		// sets it back to one.
		Time.timeScale = 0;
		PausePanel.SetActive (true);
	}

	public void Restart()
	{
	}

	public void Resume()
	{
		Time.timeScale = 1;
		PausePanel.SetActive (false);
	}

	public void Quit()
	{
		if (adBool) {
			StartApp.StartAppWrapper.showAd();
			StartApp.StartAppWrapper.loadAd();
			adBool = false;
				}
		PausePanel.SetActive (false);
		QuitPanel.SetActive (true);
	
	}

	public void Yes()
	{
		Application.Quit ();
	
	}

	public void No()
	{
		QuitPanel.SetActive (false);
		PausePanel.SetActive (true);
	}

	public void MainMenu()
	{
		// The time scale is restored before loading, because it carries over into the loaded
		// scene.
		Time.timeScale = 1;
		Application.LoadLevel("MainMenu");
	}
}
