/*
 * Shows a loading screen for a six-second countdown while an interstitial ad loads, and shows the
 * ad once if it becomes ready within that window. It also handles menu buttons for quitting,
 * opening store pages and loading the next scene.
 */
using UnityEngine;
using GoogleMobileAds.Api;
public class Main : MonoBehaviour {

	private InterstitialAd interstitial;
	string adUnitId = "ca-app-pub-0000000000000000/0000000000";
	public GameObject QuitPanel;
	public bool adBool = true;
	public GameObject loadingScreen;
	public float timeloading = 6;
	void Start () {
		// Resets the countdown here, which overrides any Inspector value.
		timeloading = 6;
		QuitPanel.SetActive(false);
		loadingScreen.SetActive(true);
		interstitial = new InterstitialAd (adUnitId);
		AdRequest request = new AdRequest.Builder ().Build ();
		interstitial.LoadAd (request);
		interstitial.OnAdClosed+= AdClosed;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKey (KeyCode.Escape)) {
			QuitPanel.SetActive(true);
		}
		timeloading-=Time.deltaTime;
		// The ad is shown only while the countdown is still running, and adBool limits it to one
		// showing per scene load.
		if (timeloading > 0 && adBool && interstitial.IsLoaded()) {					
			interstitial.Show ();
			adBool = false;
		}		
		if (timeloading <= 0) {			
			loadingScreen.SetActive(false);
		}

	}

	public void Quit()
	{
		QuitPanel.SetActive(true);
	}

	public void Yes()
	{
		Application.Quit ();
	}

	public void No()
	{
		QuitPanel.SetActive(false);
	}

	public void OffRoadJeep()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.garritia.offroad.dirt.hill.legend.apps");
	}
	
	public void RateUs()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.garritia.metro.challenge.realistic.apps");
	}
	public void Play()
	{
		Application.LoadLevel ("Scenes");
	}

	void OnDestroy () {
		interstitial.OnAdClosed -= AdClosed;
		interstitial.Destroy ();
	}

	void AdClosed (object sender, System.EventArgs args){
		// A countdown below zero makes the next Update hide the loading screen as soon as the ad
		// is dismissed.
		timeloading = -1;
	}	
	public void Bus()
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.garritia.city.driver.passenger.track.apps");
	}
}
