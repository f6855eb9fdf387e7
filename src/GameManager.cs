/*
 * Runs one driving stage in either the "Level1" (city) or the "Level2" (airport) scene, reading
 * the chosen stage from "LevelIndex" or "airLevelIndex" and placing the matching car at that
 * respawnPoint. arrowScript selects one of two roles for the same script. With it false, the
 * object moves onto the stage's levelCompletePoint and acts as the finish trigger, which shows the
 * complete panel and an ad and saves a completion flag for LevelManager or Airport. With it true,
 * the object only turns to face that point. Start opens a six-second loading screen with audio
 * paused, during which an AdMob interstitial may appear; closing that ad ends the wait early
 * through AdClosed.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Heyzap;
using GoogleMobileAds.Api;
using StartApp;

public class GameManager : MonoBehaviour 
{

	public GameObject levelCompletePanel;
	public GameObject levelFail;
	public GameObject levelCompleteSound;
	public GameObject playerCar;
	public GameObject playerCar1;
	/// <summary>
	/// True makes this instance a direction indicator instead of the finish trigger, so it skips
	/// both the load interstitial and the move onto levelCompletePoint.
	/// </summary>
	public bool arrowScript;
	private InterstitialAd interstitial;
	/// <summary>
	/// respawnPoint and levelCompletePoint are indexed by the same stage number; a stored index at
	/// or beyond either array's length throws IndexOutOfRangeException in Start.
	/// </summary>
	public Transform[] respawnPoint;
	public int respwanPointIdx ;
	public int car1RespawnIdx ;
	public Transform[] levelCompletePoint;
	public int levelCompleteIndex;
	public int car1LevelCompleteIdx;
	public int levelLoaded;
	public int airportlevel;
	public GameObject loadingScreen;
	/// <summary>
	/// Seconds left on the loading screen; Update counts it down and AdClosed forces it negative.
	/// </summary>
	public float timeloading=6f;
	/// <summary>
	/// adBool gates the level-complete ad and adBool1 gates the loading-screen interstitial; each
	/// is cleared once used, so each ad appears at most once per scene load.
	/// </summary>
	public bool adBool=true;
	private string adUnitId = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
	public bool adBool1=true;
	// Use this for initialization
	void Start () 
	{
		timeloading=6;
		loadingScreen.SetActive(true);
		AudioListener.pause = true;
		interstitial = new InterstitialAd(adUnitId);
		AdRequest request = new AdRequest.Builder().Build();
		interstitial.LoadAd(request);
		// With this handler subscribed, dismissing the interstitial ends the loading countdown at
		// once.
		interstitial.OnAdClosed+= AdClosed;
		HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");
		StartAppWrapper.init ();
		StartAppWrapper.loadAd ();
		// FindGameObjectWithTag returns null when no object has that tag, so in a scene with only
		// one car the other reference is null; only the branch for the loaded scene uses its car.
		playerCar=GameObject.FindGameObjectWithTag("Player");
		playerCar1=GameObject.FindGameObjectWithTag("Player2");
		// Both keys are read in either scene, but only the key that matches the loaded scene
		// decides positions; levelLoaded also decides which branch restart and restart1 take.
		respwanPointIdx= PlayerPrefs.GetInt("LevelIndex");
		levelCompleteIndex = PlayerPrefs.GetInt("LevelIndex");
		levelLoaded= PlayerPrefs.GetInt("LevelIndex");
		airportlevel =  PlayerPrefs.GetInt("airLevelIndex");
		car1RespawnIdx = PlayerPrefs.GetInt("airLevelIndex");
		car1LevelCompleteIdx = PlayerPrefs.GetInt("airLevelIndex");

		if(Application.loadedLevelName == "Level1")
		{
			playerCar.transform.position = respawnPoint[respwanPointIdx].transform.position;
			playerCar.transform.rotation = respawnPoint[respwanPointIdx].transform.rotation;
		}
		if(Application.loadedLevelName == "Level2")
		{
			playerCar1.transform.position = respawnPoint[car1RespawnIdx].transform.position;
			playerCar1.transform.rotation = respawnPoint[car1RespawnIdx].transform.rotation;
		}

		if(!arrowScript)
		{
			if(Application.loadedLevelName == "Level1")
			{
				transform.position = levelCompletePoint[levelCompleteIndex].transform.position;
				transform.rotation = levelCompletePoint[levelCompleteIndex].transform.rotation;
			}
			if(Application.loadedLevelName == "Level2")
			{
				transform.position = levelCompletePoint[car1LevelCompleteIdx].transform.position;
				transform.rotation = levelCompletePoint[car1LevelCompleteIdx].transform.rotation;
			}
		}

		levelCompletePanel.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () 
	{
		timeloading-=Time.deltaTime;

	
		// The ad is shown only during the countdown, only once, not after a restart, only from the
		// finish-trigger instance, and only after AdMob has finished loading it; an ad that
		// finishes loading after the six seconds is never shown.
		if((timeloading>0) && adBool1 && (LevelManager.restart == false) && (arrowScript==false) && interstitial.IsLoaded())
		{
			interstitial.Show();
			adBool1=false;
		}
		// This runs every frame after the countdown expires; nothing turns the loading screen back
		// on.
		if(timeloading <= 0)
		{
			loadingScreen.SetActive(false);
			AudioListener.pause = false;
		}
		// Shows the current stage's point and hides the previous one; the nonzero guard keeps
		// stage 0 from reading slot -1. For example, LevelIndex 3 shows levelCompletePoint[3] and
		// hides levelCompletePoint[2].
		if(Application.loadedLevelName == "Level1")
		{
			levelCompletePoint[levelCompleteIndex].gameObject.SetActive(true);
			if(levelLoaded != 0)
			{
				levelCompletePoint[levelCompleteIndex-1].gameObject.SetActive(false);
			}
		}
		if(Application.loadedLevelName == "Level2")
		{
			levelCompletePoint[car1LevelCompleteIdx].gameObject.SetActive(true);
			Debug.Log(""+airportlevel);
			if(airportlevel != 0)
			{
				Debug.Log("This Condiotion Wrking");
				levelCompletePoint[car1LevelCompleteIdx-1].gameObject.SetActive(false);
			}

		}
		if(arrowScript )
		{
			if(Application.loadedLevelName == "Level1")
			{
				
				Quaternion goalRotation = Quaternion.LookRotation(levelCompletePoint[levelCompleteIndex].position - transform.position);
				// With t = deltaTime * 50, a 60 fps frame gives about 0.83, so the arrow nearly
				// snaps to the target each frame; Quaternion.Slerp clamps t above 1 at lower frame
				// rates.
				transform.rotation = Quaternion.Slerp(transform.rotation, goalRotation, Time.deltaTime * 50f);
			}
			if(Application.loadedLevelName == "Level2")
			{
				Debug.Log("aaaa");
				Quaternion goalRotation = Quaternion.LookRotation(levelCompletePoint[car1LevelCompleteIdx].position - transform.position);
				transform.rotation = Quaternion.Slerp(transform.rotation, goalRotation, Time.deltaTime * 50f);
				}
		}
	}
	/// <summary>
	/// Only the finish-trigger instance has been moved onto the point, so completion is detected
	/// here; freezing the car's position holds it at the finish.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Player")
		{
			levelCompletePanel.SetActive (true);
		   	playerCar.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.FreezePosition;
			levelCompleteSound.SetActive (true);
			if(adBool)
			{
				// Unity Ads is tried first and StartApp otherwise; adBool is cleared on either
				// path, so a second entry into the trigger shows no ad.
				if(Advertisement.IsReady())
				{
					Advertisement.Show();
				    adBool = false;
				}
				if(!Advertisement.IsReady())
				{
					
					StartAppWrapper.showAd();
					StartAppWrapper.loadAd();
					adBool=false;
				}
			}
			// Saves completion of a city stage: index k writes key "Level0" followed by k + 1, so
			// 9 writes "Level010". LevelManager reads these keys to hide the next stage's object.
			if(levelLoaded == 0)
			{
				PlayerPrefs.SetInt("Level01",1);
			}
			if(levelLoaded == 1)
			{
				PlayerPrefs.SetInt("Level02",1);
			}
			if(levelLoaded == 2)
			{
				PlayerPrefs.SetInt("Level03",1);
			}
			if(levelLoaded == 3)
			{
				PlayerPrefs.SetInt("Level04",1);
			}
			if(levelLoaded == 4)
			{
				PlayerPrefs.SetInt("Level05",1);
			}
			if(levelLoaded == 5)
			{
				PlayerPrefs.SetInt("Level06",1);
			}
			if(levelLoaded == 6)
			{
				PlayerPrefs.SetInt("Level07",1);
			}
			if(levelLoaded == 7)
			{
				PlayerPrefs.SetInt("Level08",1);
			}
			if(levelLoaded == 8)
			{
				PlayerPrefs.SetInt("Level09",1);
			}
			if(levelLoaded == 9)
			{
				PlayerPrefs.SetInt("Level010",1);
			}
			if(levelLoaded == 10)
			{
				PlayerPrefs.SetInt("Level011",1);
			}
			if(levelLoaded == 11)
			{
				PlayerPrefs.SetInt("Level012",1);
			}
			if(levelLoaded == 12)
			{
				PlayerPrefs.SetInt("Level013",1);
			}
			if(levelLoaded == 13)
			{
				PlayerPrefs.SetInt("Level014",1);
			}
			if(levelLoaded == 14)
			{
				PlayerPrefs.SetInt("Level015",1);
			}
			if(levelLoaded == 15)
			{
				PlayerPrefs.SetInt("Level016",1);
			}
		}
		if(other.tag == "Player2")
		{
			levelCompletePanel.SetActive (true);
			playerCar1.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.FreezePosition;
			levelCompleteSound.SetActive (true);
			if(adBool)
			{
				if(Advertisement.IsReady())
				{
					Advertisement.Show();
					adBool = false;
				}
				if(!Advertisement.IsReady())
				{
					
					StartAppWrapper.showAd();
					StartAppWrapper.loadAd();
					adBool=false;
				}
			}
			// Airport stages use letter keys: index 0 writes "Levela", index 1 writes "Levelb" and
			// so on; Airport reads these keys.
			if(airportlevel == 0)
			{
				PlayerPrefs.SetInt("Levela",1);
			}
			if(airportlevel == 1)
			{
				PlayerPrefs.SetInt("Levelb",1);
			}
			if(airportlevel == 2)
			{
				PlayerPrefs.SetInt("Levelc",1);
			}
			if(airportlevel == 3)
			{
				PlayerPrefs.SetInt("Leveld",1);
			}
			if(airportlevel == 4)
			{
				PlayerPrefs.SetInt("Levele",1);
			}
			if(airportlevel == 5)
			{
				PlayerPrefs.SetInt("Levelf",1);
			}
			if(airportlevel == 6)
			{
				PlayerPrefs.SetInt("Levelg",1);
			}
			if(airportlevel == 7)
			{
				PlayerPrefs.SetInt("Levelh",1);
			}
			if(airportlevel == 8)
			{
				PlayerPrefs.SetInt("Leveli",1);
			}
			if(airportlevel == 9)
			{
				PlayerPrefs.SetInt("Levelj",1);
			}
			if(airportlevel == 10)
			{
				PlayerPrefs.SetInt("Levelk",1);
			}
			if(airportlevel == 11)
			{
				PlayerPrefs.SetInt("Levell",1);
			}
			if(airportlevel == 12)
			{
				PlayerPrefs.SetInt("Levelm",1);
			}
			if(airportlevel == 13)
			{
				PlayerPrefs.SetInt("Leveln",1);
			}
			if(airportlevel == 14)
			{
				PlayerPrefs.SetInt("Levelo",1);
			}
			if(airportlevel == 15)
			{
				PlayerPrefs.SetInt("Levelp",1);
			}
		}
	}
	/// <summary>
	/// Application.LoadLevel replaces the scene only after this frame, so the lines after it still
	/// act on this scene's objects. The three city indices advance together; when the current stage
	/// is the last array slot, the increment makes the next lookup throw IndexOutOfRangeException.
	/// </summary>
	public void Next()
	{
		levelCompletePoint[levelCompleteIndex].gameObject.SetActive(false);
		levelCompletePanel.SetActive(false);
		Application.LoadLevel("LevelsCity");
		playerCar.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.None;
		levelLoaded++;
		levelCompleteIndex++;
		respwanPointIdx++;
		playerCar.transform.position = respawnPoint[respwanPointIdx].transform.position;
		playerCar.transform.rotation = respawnPoint[respwanPointIdx].transform.rotation;
		transform.position = levelCompletePoint[levelCompleteIndex].transform.position;
		transform.rotation = levelCompletePoint[levelCompleteIndex].transform.rotation;
		levelCompletePoint[levelCompleteIndex].gameObject.SetActive(true);
	}

	/// <summary>
	/// Follows the same steps as Next, but for the airport car and its indices, and loads
	/// "LevelsAirPort".
	/// </summary>
	public void Next2()
	{
		levelCompletePoint[car1LevelCompleteIdx].gameObject.SetActive(false);
		levelCompletePanel.SetActive(false);
		Application.LoadLevel("LevelsAirPort");
		playerCar1.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.None;
		airportlevel++;
		car1LevelCompleteIdx++;
		car1RespawnIdx++;
		playerCar1.transform.position = respawnPoint[car1RespawnIdx].transform.position;
		playerCar1.transform.rotation = respawnPoint[car1RespawnIdx].transform.rotation;
		transform.position = levelCompletePoint[car1LevelCompleteIdx].transform.position;
		transform.rotation = levelCompletePoint[car1LevelCompleteIdx].transform.rotation;
		levelCompletePoint[car1LevelCompleteIdx].gameObject.SetActive(true);
	}

	/// <summary>
	/// Branches on levelLoaded, which is read from "LevelIndex". With 0 it reloads the current
	/// scene; otherwise it moves playerCar1 to its respawn slot and hides both panels, leaving its
	/// rigidbody constraints as they are.
	/// </summary>
	public void restart1()
	{
		Time.timeScale = 1;
		// The flag is set before any reload so the reloaded scene's GameManager skips its loading
		// interstitial; static fields survive scene loads.
		LevelManager.restart = true;
		if(levelLoaded==0)
		{
			Application.LoadLevel(Application.loadedLevel);
		}
		else
		{
			playerCar1.transform.position = respawnPoint[car1RespawnIdx].transform.position;
			playerCar1.transform.rotation = respawnPoint[car1RespawnIdx].transform.rotation;
			levelCompletePanel.SetActive(false);
			levelFail.SetActive(false);
		}
	}
	public void restart()
	{
		Time.timeScale = 1;
		LevelManager.restart = true;
		if(levelLoaded==0)
		{
			Application.LoadLevel(Application.loadedLevel);
		}
		else
		{
			playerCar.transform.position = respawnPoint[respwanPointIdx].transform.position;
			playerCar.transform.rotation = respawnPoint[respwanPointIdx].transform.rotation;
			levelCompletePanel.SetActive(false);
			levelFail.SetActive(false);
			playerCar.GetComponent<Rigidbody>().constraints=RigidbodyConstraints.None;
			// FindObjectOfType returns null when the scene has no CarCrashed, which makes this
			// call throw. Respawn clears the crash state that CarCrashed.OnTriggerEnter set.
			FindObjectOfType<CarCrashed>().Respawn();
		}
	}
	void AdClosed(object sender, System.EventArgs args)
	{
		// A negative value makes Update hide the loading screen and unpause audio on its next run.
		timeloading=-1;
	}

}
