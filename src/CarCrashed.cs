/*
 * Handles a crash of the player vehicle. Touching an "Obstacle" trigger freezes the car's
 * position, turns off the camera's follow scripts and sets carHit. From the next Update on, the
 * camera circles the car, the crash panel is shown and one interstitial is requested. Respawn,
 * called by GameManager.restart, reverses these steps when the car is moved back without a scene
 * reload.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Heyzap;
using StartApp;
public class CarCrashed : MonoBehaviour 
{
	public Camera Cam;
	Transform target;
	bool carHit;
	public GameObject Bus;
	public GameObject carCrashedPanel;
	public GameObject LevelFailSound;
	public bool adBool;
	// Use this for initialization
	void Start () 
	{
		LevelFailSound.SetActive(false);
		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");
		HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
		HZInterstitialAd.Fetch();
		StartAppWrapper.init ();
		StartAppWrapper.loadAd ();
		target = GameObject.FindWithTag("Player").transform;
		Bus=GameObject.FindGameObjectWithTag("Player");
		adBool=true;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(carHit)
		{
			// adBool allows one ad per scene load, and Respawn does not set it back, so a later
			// crash in the same scene shows no ad. Heyzap is used when it has an ad ready and
			// StartApp otherwise; each shown ad is followed by a fetch for the next one.
			if(adBool)
			{
				if (HZInterstitialAd.IsAvailable())
				{
					HZInterstitialAd.Show();
					HZInterstitialAd.Fetch();
					adBool=false;
				}
				else 
				{
					
					StartAppWrapper.showAd();
					StartAppWrapper.loadAd();
					adBool=false;
				}
			}
			// LookAt followed by a sideways move in the camera's local space, about 5 units per
			// second, makes the camera orbit the car.
			Cam.transform.LookAt(target);
			Cam.transform.Translate(Vector3.left * Time.deltaTime * 5);
			carCrashedPanel.SetActive(true);
		}
	}
	public void MainMenu()
	{
		// Time.timeScale is global and persists across scene loads, so it is restored before
		// leaving.
		Time.timeScale = 1;
		Application.LoadLevel("MainMenu");
	}
	/// <summary>
	/// Undoes the crash when a restart moves the car back instead of reloading the scene.
	/// </summary>
	public void Respawn()
	{
		carHit = false;
		carCrashedPanel.SetActive(false);
		LevelFailSound.SetActive(false);
		Cam.GetComponent<RCCCarCamera>().enabled = true;
		Cam.GetComponent<RCCCamManager>().enabled = true;
	}
	void OnTriggerEnter (Collider other)
	{
		if (other.tag == "Obstacle")
		{
			LevelFailSound.SetActive(true);
			Bus.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezePosition;
			Cam.GetComponent<RCCCarCamera>().enabled = false;
			Cam.GetComponent<RCCCamManager>().enabled = false;
			carHit = true;
		}
	}
}
