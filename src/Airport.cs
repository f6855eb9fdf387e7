/*
 * Drives the airport level menu. Every frame it reads the saved completion flags "Levela" through
 * "Levelo" and hides one menu object for each flag that is set. Each LevelNN handler stores which
 * airport stage to play in "airLevelIndex" and loads the "Level2" scene. Start zeroes
 * "LevelIndex", which GameManager reads as levelLoaded in its own Start alongside "airLevelIndex".
 * The handlers also clear LevelManager.restart, so GameManager treats the new scene as a fresh
 * load and may show its loading-screen interstitial.
 */
using UnityEngine;

public class Airport : MonoBehaviour
{
	
	public GameObject lvl012;
	public GameObject lvl013;
	public GameObject lvl014;
	public GameObject lvl015;
	public GameObject lvl016;
	public GameObject lvl017;
	public GameObject lvl018;
	public GameObject lvl019;
	public GameObject lvl0110;
	public GameObject lvl0111;
	public GameObject lvl0112;
	public GameObject lvl0113;
	public GameObject lvl0114;
	public GameObject lvl0115;
	public GameObject lvl0116;

	public float timeloading=6f;
	public bool adBool = true;
	// Use this for initialization
	void Start () 
	{
		timeloading=6f;

		// Writing 0 here means a GameManager in Level2 reads levelLoaded as 0, which makes its
		// restart1 reload the whole scene instead of moving the car back.
		PlayerPrefs.SetInt("LevelIndex",0);
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// PlayerPrefs.GetInt returns 0 for a key never written, so on first run every object stays
		// visible. GameManager writes 1 under "Levela" when airport stage 0 is completed, and that
		// hides lvl012 here. The pattern repeats down the list: stage index n hides the object
		// whose name ends in n + 2. Because this runs every frame, flags written while the menu is
		// open take effect on the next frame.
		if(PlayerPrefs.GetInt("Levela")==1)
		{
			lvl012.SetActive(false);
		}
		else
		{
			lvl012.SetActive(true);
		}

		if(PlayerPrefs.GetInt("Levelb")==1)
		{
			lvl013.SetActive(false);
		}
		else
		{
			lvl013.SetActive(true);
		}

		if(PlayerPrefs.GetInt("Levelc")==1)
		{
			lvl014.SetActive(false);
		}
		else
		{
			lvl014.SetActive(true);
		}

		if(PlayerPrefs.GetInt("Leveld")==1)
		{
			lvl015.SetActive(false);
		}
		else
		{
			lvl015.SetActive(true);
		}

		if(PlayerPrefs.GetInt("Levele")==1)
		{
			lvl016.SetActive(false);
		}
		else
		{
			lvl016.SetActive(true);
		}

		if(PlayerPrefs.GetInt("Levelf")==1)
		{
			lvl017.SetActive(false);
		}
		else
		{
			lvl017.SetActive(true);
		}

		if(PlayerPrefs.GetInt("Levelg")==1)
		{
			lvl018.SetActive(false);
		}
		else
		{
			lvl018.SetActive(true);
		}

		if(PlayerPrefs.GetInt("Levelh")==1)
		{
			lvl019.SetActive(false);
		}
		else
		{
			lvl019.SetActive(true);
		}

		if(PlayerPrefs.GetInt("Leveli")==1)
		{
			lvl0110.SetActive(false);
		}
		else
		{
			lvl0110.SetActive(true);
		}

		if(PlayerPrefs.GetInt("Levelj")==1)
		{
			lvl0111.SetActive(false);
		}
		else
		{
			lvl0111.SetActive(true);
		}

		if(PlayerPrefs.GetInt("Levelk")==1)
		{
			lvl0112.SetActive(false);
		}
		else
		{
			lvl0112.SetActive(true);
		}

		if(PlayerPrefs.GetInt("Levell")==1)
		{
			lvl0113.SetActive(false);
		}
		else
		{
			lvl0113.SetActive(true);
		}

		if(PlayerPrefs.GetInt("Levelm")==1)
		{
			lvl0114.SetActive(false);
		}
		else
		{
			lvl0114.SetActive(true);
		}

		if(PlayerPrefs.GetInt("Leveln")==1)
		{
			lvl0115.SetActive(false);
		}
		else
		{
			lvl0115.SetActive(true);
		}

		if(PlayerPrefs.GetInt("Levelo")==1)
		{
			lvl0116.SetActive(false);
		}
		else
		{
			lvl0116.SetActive(true);
		}
	}
	/// <summary>
	/// The stored index is the button number minus one and picks GameManager's respawnPoint and
	/// levelCompletePoint slots; for example, Level05 stores 4, so the airport car starts at
	/// respawnPoint[4]. Application.LoadLevel switches scenes only after the current frame, so the
	/// PlayerPrefs write that follows it still lands before the new scene's GameManager.Start reads
	/// the key.
	/// </summary>
	public void Level01()
	{ 
		Application.LoadLevel ("Level2");
		PlayerPrefs.SetInt("airLevelIndex",0);
		// Clearing the static flag lets GameManager show its loading-screen interstitial;
		// GameManager's restart and restart1 set it to true to skip that ad.
		LevelManager.restart = false;
	}
	//Load Level02
	public void Level02()
	{
		Application.LoadLevel("Level2");
		PlayerPrefs.SetInt("airLevelIndex",1);
		LevelManager.restart = false;
	}
	//Load Level03
	public void Level03()
	{
		Application.LoadLevel("Level2");
		PlayerPrefs.SetInt("airLevelIndex",2);
		LevelManager.restart = false;
	}
	//Load Level04
	public void Level04()
	{

		Application.LoadLevel ("Level2");
		PlayerPrefs.SetInt("airLevelIndex",3);
		LevelManager.restart = false;
	}
	//Load Level05
	public void Level05()
	{
		Application.LoadLevel("Level2");
		PlayerPrefs.SetInt("airLevelIndex",4);
		LevelManager.restart = false;
	}
	//Load Level06
	public void Level06()
	{
		Application.LoadLevel("Level2");
		PlayerPrefs.SetInt("airLevelIndex",5);
		LevelManager.restart = false;
	}
	//Load Level07
	public void Level07()
	{
		Application.LoadLevel("Level2");
		PlayerPrefs.SetInt("airLevelIndex",6);
		LevelManager.restart = false;
	}
	//Load Level08
	public void Level08()
	{
		Application.LoadLevel("Level2");
		PlayerPrefs.SetInt("airLevelIndex",7);
		LevelManager.restart = false;
	}
	//Load Level09
	public void Level09()
	{
		Application.LoadLevel("Level2");
		PlayerPrefs.SetInt("airLevelIndex",8);
		LevelManager.restart = false;
	}
	//Load Level010
	public void Level10()
	{
		Application.LoadLevel("Level2");
		PlayerPrefs.SetInt("airLevelIndex",9);
		LevelManager.restart = false;
	}
	//Load Level011
	public void Level11()
	{
		Application.LoadLevel("Level2");
		PlayerPrefs.SetInt("airLevelIndex",10);
		LevelManager.restart = false;
	}
	//Load Level012
	public void Level12()
	{
		Application.LoadLevel("Level2");
		PlayerPrefs.SetInt("airLevelIndex",11);
		LevelManager.restart = false;
	}
	//Load Level013
	public void Level13()
	{
		Application.LoadLevel("Level2");
		PlayerPrefs.SetInt("airLevelIndex",12);
		LevelManager.restart = false;
	}
	//Load Level014
	public void Level14()
	{
		Application.LoadLevel("Level2");
		PlayerPrefs.SetInt("airLevelIndex",13);
		LevelManager.restart = false;
	}
	//Load Level015
	public void Level15()
	{
		Application.LoadLevel("Level2");
		PlayerPrefs.SetInt("airLevelIndex",14);
		LevelManager.restart = false;
	}
	//Load Level016
	public void Level16()
	{ 
		Application.LoadLevel("Level2");
		PlayerPrefs.SetInt("airLevelIndex",15);
		LevelManager.restart = false;
	}


}
