/*
 * Drives the city level menu. Start resets the saved "LevelIndex" to 0, and Update hides one menu
 * object for each city stage whose completion flag GameManager has saved. Each LevelNN handler
 * stores a stage index and loads the "Level1" scene. The static restart flag lives here and is
 * shared with the other classes: the handlers here and in Airport clear it, GameManager's restart
 * methods set it, and GameManager reads it to decide whether to show its loading-screen
 * interstitial.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{
	public GameObject lvl02;
	public GameObject lvl03;
	public GameObject lvl04;
	public GameObject lvl05;
	public GameObject lvl06;
	public GameObject lvl07;
	public GameObject lvl08;
	public GameObject lvl09;
	public GameObject lvl010;
	public GameObject lvl011;
	public GameObject lvl012;
	public GameObject lvl013;
	public GameObject lvl014;
	public GameObject lvl015;
	public GameObject lvl016;

	/// <summary>
	/// Static, so the value survives scene loads and stays false until something sets it.
	/// </summary>
	public static bool restart;
	// Use this for initialization
	void Start () 
	{
		// Level01 stores no index of its own and relies on this reset to start stage 0; without
		// it, the last stored stage index would be used.
		PlayerPrefs.SetInt("LevelIndex",0);
	}
	
	// Update is called once per frame
	void Update () 
	{
		// A missing key reads as 0, so unplayed stages leave their objects visible. Completing
		// stage index k writes "Level0" followed by k + 1, which hides the object named lvl0
		// followed by k + 2; for example, finishing stage 0 sets "Level01" and hides lvl02.
		// Checking every frame applies flags written while this scene is open.
		if(PlayerPrefs.GetInt("Level01")==1)
		{
			lvl02.SetActive(false);
		}
		else
		{
			lvl02.SetActive(true);
		}

		if(PlayerPrefs.GetInt("Level02")==1)
		{
			lvl03.SetActive(false);
		}
		else
		{
			lvl03.SetActive(true);
		}

		if(PlayerPrefs.GetInt("Level03")==1)
		{
			lvl04.SetActive(false);
		}
		else
		{
			lvl04.SetActive(true);
		}

		if(PlayerPrefs.GetInt("Level04")==1)
		{
			lvl05.SetActive(false);
		}
		else
		{
			lvl05.SetActive(true);
		}

		if(PlayerPrefs.GetInt("Level05")==1)
		{
			lvl06.SetActive(false);
		}
		else
		{
			lvl06.SetActive(true);
		}

		if(PlayerPrefs.GetInt("Level06")==1)
		{
			lvl07.SetActive(false);
		}
		else
		{
			lvl07.SetActive(true);
		}

		if(PlayerPrefs.GetInt("Level07")==1)
		{
			lvl08.SetActive(false);
		}
		else
		{
			lvl08.SetActive(true);
		}

		if(PlayerPrefs.GetInt("Level08")==1)
		{
			lvl09.SetActive(false);
		}
		else
		{
			lvl09.SetActive(true);
		}

		if(PlayerPrefs.GetInt("Level09")==1)
		{
			lvl010.SetActive(false);
		}
		else
		{
			lvl010.SetActive(true);
		}

		if(PlayerPrefs.GetInt("Level010")==1)
		{
			lvl011.SetActive(false);
		}
		else
		{
			lvl011.SetActive(true);
		}

		if(PlayerPrefs.GetInt("Level011")==1)
		{
			lvl012.SetActive(false);
		}
		else
		{
			lvl012.SetActive(true);
		}

		if(PlayerPrefs.GetInt("Level012")==1)
		{
			lvl013.SetActive(false);
		}
		else
		{
			lvl013.SetActive(true);
		}

		if(PlayerPrefs.GetInt("Level013")==1)
		{
			lvl014.SetActive(false);
		}
		else
		{
			lvl014.SetActive(true);
		}

		if(PlayerPrefs.GetInt("Level014")==1)
		{
			lvl015.SetActive(false);
		}
		else
		{
			lvl015.SetActive(true);
		}

		if(PlayerPrefs.GetInt("Level015")==1)
		{
			lvl016.SetActive(false);
		}
		else
		{
			lvl016.SetActive(true);
		}
	}

	/// <summary>
	/// LoadLevel switches scenes after the current frame, so state written in the same handler
	/// still reaches the new scene's GameManager.Start.
	/// </summary>
	public void Level01()
	{ 
		Application.LoadLevel ("Level1");
		LevelManager.restart = false;
	}
	//Load Level02
	public void Level02()
	{
		// The stored index is the button number minus one; for example, Level02 stores 1, and
		// GameManager then uses respawnPoint[1] and levelCompletePoint[1].
		Application.LoadLevel("Level1");
		PlayerPrefs.SetInt("LevelIndex",1);
		LevelManager.restart = false;
	}
	//Load Level03
	public void Level03()
	{
		Application.LoadLevel("Level1");
		PlayerPrefs.SetInt("LevelIndex",2);
		LevelManager.restart = false;
	}
	//Load Level04
	public void Level04()
	{

		Application.LoadLevel ("Level1");
		PlayerPrefs.SetInt("LevelIndex",3);
		LevelManager.restart = false;
	}
	//Load Level05
	public void Level05()
	{
		Application.LoadLevel("Level1");
		PlayerPrefs.SetInt("LevelIndex",4);
		LevelManager.restart = false;
	}
	//Load Level06
	public void Level06()
	{
		Application.LoadLevel("Level1");
		PlayerPrefs.SetInt("LevelIndex",5);
		LevelManager.restart = false;
	}
	//Load Level07
	public void Level07()
	{
		Application.LoadLevel("Level1");
		PlayerPrefs.SetInt("LevelIndex",6);
		LevelManager.restart = false;
	}
	//Load Level08
	public void Level08()
	{
		Application.LoadLevel("Level1");
		PlayerPrefs.SetInt("LevelIndex",7);
		LevelManager.restart = false;
	}
	//Load Level09
	public void Level09()
	{
		Application.LoadLevel("Level1");
		PlayerPrefs.SetInt("LevelIndex",8);
		LevelManager.restart = false;
	}
	//Load Level010
	public void Level10()
	{
		Application.LoadLevel("Level1");
		PlayerPrefs.SetInt("LevelIndex",9);
		LevelManager.restart = false;
	}
	//Load Level011
	public void Level11()
	{
		Application.LoadLevel("Level1");
		PlayerPrefs.SetInt("LevelIndex",10);
		LevelManager.restart = false;
	}
	//Load Level012
	public void Level12()
	{
		Application.LoadLevel("Level1");
		PlayerPrefs.SetInt("LevelIndex",11);
		LevelManager.restart = false;
	}
	//Load Level013
	public void Level13()
	{
		Application.LoadLevel("Level1");
		PlayerPrefs.SetInt("LevelIndex",12);
		LevelManager.restart = false;
	}
	//Load Level014
	public void Level14()
	{
		Application.LoadLevel("Level1");
		PlayerPrefs.SetInt("LevelIndex",13);
		LevelManager.restart = false;
	}
	//Load Level015
	public void Level15()
	{
		Application.LoadLevel("Level1");
		PlayerPrefs.SetInt("LevelIndex",14);
		LevelManager.restart = false;
	}
	//Load Level016
	public void Level16()
	{ 
		Application.LoadLevel("Level1");
		PlayerPrefs.SetInt("LevelIndex",15);
		LevelManager.restart = false;
	}

}
