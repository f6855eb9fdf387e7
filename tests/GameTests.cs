/*
 * Plays the game through Program.Command as a console player would, then checks the loaded scene,
 * which objects are active, the stored progress and the printed lines. The constructor captures
 * standard output so that Count can find ad, link and error lines. Fresh resets the static state
 * that survives scene loads and tests, then loads the first scene, so each test starts at the main
 * menu. Find and Shown search only the loaded scene, so they are called after the scene under test
 * has loaded.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The scripts share static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a fresh game and types the example's commands, as a player does.
/// </summary>
public class GameTests
{
	/// <summary>
	/// Holds everything printed since the test began, unless a test clears its builder to count
	/// only what follows.
	/// </summary>
	StringWriter output = new StringWriter();

	public GameTests()
	{
		// Redirected before Fresh so the first screen that Start prints is captured too.
		Console.SetOut(output);
		// Debug.Log writes to standard error, so its lines are dropped here and never reach Count.
		Console.SetError(TextWriter.Null);
		Fresh();
	}

	void Fresh()
	{
		PlayerPrefs.DeleteAll();
		// Static fields outlive the test class instance that xUnit makes for each test, so a
		// previous test's restart would otherwise carry over.
		LevelManager.restart = false;
		// A test that ends paused would leave every later frame with a deltaTime of zero, because
		// Frame multiplies by this scale.
		Time.timeScale = 1;
		AudioListener.pause = false;
		Program.Start();
	}

	void Play(params string[] commands)
	{
		foreach (string command in commands)
		{
			Program.Command(command);
		}
	}

	int Count(string text)
	{
		// Split gives one more piece than there are matches, so "x ad: a ad: b" gives 3 pieces and
		// a count of 2, and empty output gives 0.
		return output.ToString().Split(text).Length - 1;
	}

	static GameObject Find(string name)
	{
		// Inactive objects are found too; a missing name returns null, and Shown then throws.
		return PlayerLoop.objects.Find(o => o.name == name);
	}

	static bool Shown(string name)
	{
		return Find(name).activeSelf;
	}

	/// <summary>
	/// Audio stays paused while the loading screen is up.
	/// </summary>
	static void Loading(bool up)
	{
		Assert.Equal(up, Shown("loadingScreen"));
		Assert.Equal(up, AudioListener.pause);
	}

	static double Distance(Vector3 a, Vector3 b)
	{
		Vector3 d = a - b;
		return Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
	}

	[Fact]
	public void MainMenuShowsItsAdOnceAndAsksBeforeQuitting()
	{
		// One second is 30 frames of 1/30 s each.
		Play("wait 1");
		Assert.Equal(1, Count("ad: AdMob"));
		Assert.False(Shown("loadingScreen"));
		// The key is held for one frame only and then released.
		Play("key Escape");
		Assert.True(Shown("QuitPanel"));
		Play("No");
		Assert.False(Shown("QuitPanel"));
		Play("Quit");
		Assert.True(Shown("QuitPanel"));
		// quit is set only by the Application.quitting handler that Program registers.
		Assert.False(Program.quit);
		Play("Yes");
		Assert.True(Program.quit);
	}

	[Fact]
	public void StoreLinksOpenTheirAddresses()
	{
		Play("RateUs", "Bus", "OffRoadJeep");
		// Each of the three store buttons prints one open line with this prefix.
		Assert.Equal(3, Count("open https://play.google.com/store/apps/details?id="));
	}

	[Fact]
	public void SceneSelectOpensBothLevelMenus()
	{
		Play("Play");
		Assert.Equal("Scenes", Application.loadedLevelName);
		Play("City");
		Assert.Equal("LevelsCity", Application.loadedLevelName);
		// Fresh here starts the second path from the main menu within the same test.
		Fresh();
		Play("Play", "AirPort");
		Assert.Equal("LevelsAirPort", Application.loadedLevelName);
	}

	[Theory]
	[InlineData("City", "Next", "Level01", "LevelIndex", "Level1", "Bus")]
	[InlineData("AirPort", "Next2", "Levela", "airLevelIndex", "Level2", "Car")]
	public void LevelMenuUnlocksALevelOnceTheOneBeforeIsFinished(string menu, string next, string finished, string index, string level, string car)
	{
		Play("Play", menu);
		for (int n = 2; n <= 16; n++)
		{
			Assert.True(Shown("Level" + n.ToString("00") + " lock"));
		}
		Play("Level02");
		// Press refuses a button while an active object named after it with " lock" exists.
		Assert.Equal(1, Count("Level02 is locked"));
		// Moving the car onto the goal puts the two colliders within one unit, so the next frame
		// raises their triggers.
		Play("Level01", "drive LevelComplete", next);
		Assert.Equal(1, PlayerPrefs.GetInt(finished));
		Assert.False(Shown("Level02 lock"));
		Play("Level02");
		Assert.Equal(level, Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt(index));
		// Level02 uses respawn point 1, at 100 * 1 on x.
		Assert.Equal("(100.0, 0.0, 0.0)", Find(car).transform.position.ToString());
	}

	/// <summary>
	/// Reaching the goal finishes the level with one ad, and the next button unlocks the level
	/// after it in the menu.
	/// </summary>
	void DriveToGoal(string car, string key, string next, string menu, string unlockedLock)
	{
		// Cleared so Count sees only the ad shown for this goal.
		output.GetStringBuilder().Clear();
		Play("drive LevelComplete");
		Assert.True(Shown("levelCompletePanel"));
		Assert.True(Shown("levelCompleteSound"));
		Assert.Equal(RigidbodyConstraints.FreezePosition, Find(car).GetComponent<Rigidbody>().constraints);
		Assert.Equal(1, Count("ad: "));
		Assert.Equal(1, PlayerPrefs.GetInt(key));
		Play(next);
		Assert.Equal(menu, Application.loadedLevelName);
		Assert.False(Shown(unlockedLock));
	}

	[Fact]
	public void CityLevelIsDrivenToItsGoal()
	{
		Play("Play", "City", "Level01", "drive LevelComplete", "Next", "Level02", "drive LevelComplete", "Next");
		output.GetStringBuilder().Clear();
		Play("Level03");
		// The third level uses point 2, at x = 200.
		Assert.Equal("(200.0, 0.0, 0.0)", Find("Bus").transform.position.ToString());
		Assert.Equal("(200.0, 0.0, 50.0)", Find("LevelComplete").transform.position.ToString());
		Assert.True(Shown("Goal2"));
		Assert.False(Shown("Goal1"));
		// (0, 0, 1) turned by the arrow's rotation gives the direction it faces.
		Vector3 ahead = Find("Arrow").transform.rotation * new Vector3(0, 0, 1);
		// The expected value is the unit vector toward (200, 0, 50), whose length is √42500 ≈
		// 206.2, so x ≈ 0.970 and z ≈ 0.243, compared to 3 decimals.
		Assert.Equal(200 / Math.Sqrt(42500), ahead.x, 3);
		Assert.Equal(50 / Math.Sqrt(42500), ahead.z, 3);
		Assert.Equal(1, Count("ad: AdMob"));
		Assert.False(Shown("loadingScreen"));
		DriveToGoal("Bus", "Level03", "Next", "LevelsCity", "Level04 lock");
	}

	[Fact]
	public void AirportLevelIsDrivenToItsGoal()
	{
		Play("Play", "AirPort", "Level01", "drive LevelComplete", "Next2", "Level02");
		Assert.Equal("(100.0, 0.0, 50.0)", Find("LevelComplete").transform.position.ToString());
		Assert.True(Shown("Goal1"));
		Assert.False(Shown("Goal0"));
		DriveToGoal("Car", "Levelb", "Next2", "LevelsAirPort", "Level03 lock");
	}

	[Fact]
	public void RestartMovesTheBusBackOrReloadsTheFirstLevel()
	{
		Play("Play", "City", "Level01", "drive LevelComplete", "Next", "Level02", "drive LevelComplete");
		GameObject goal = Find("LevelComplete");
		Play("restart");
		// The same object shows that this restart kept the scene loaded and did not rebuild it.
		Assert.Same(goal, Find("LevelComplete"));
		Assert.Equal("(100.0, 0.0, 0.0)", Find("Bus").transform.position.ToString());
		Assert.False(Shown("levelCompletePanel"));
		Assert.Equal(RigidbodyConstraints.None, Find("Bus").GetComponent<Rigidbody>().constraints);
		Play("drive Obstacle", "restart", "wait 1");
		Assert.False(Shown("CarCrashedPanel"));
		Assert.False(Shown("LevelFailSound"));
		Assert.Equal(RigidbodyConstraints.None, Find("Bus").GetComponent<Rigidbody>().constraints);
		Assert.True(Find("Main Camera").GetComponent<RCCCarCamera>().enabled);
		Play("MainMenu", "Play", "City", "Level01");
		output.GetStringBuilder().Clear();
		Play("restart");
		// A different object shows that the scene was rebuilt.
		Assert.NotSame(goal, Find("LevelComplete"));
		Assert.Equal(0, Count("ad: "));
		Loading(true);
		// Six seconds is 180 frames.
		Play("wait 6");
		Loading(false);
	}

	[Fact]
	public void CrashStopsTheBusAndCirclesTheCamera()
	{
		Play("Play", "City", "Level01");
		output.GetStringBuilder().Clear();
		Play("drive Obstacle");
		Assert.True(Shown("LevelFailSound"));
		Assert.Equal(RigidbodyConstraints.FreezePosition, Find("Bus").GetComponent<Rigidbody>().constraints);
		Transform cam = Find("Main Camera").transform;
		Assert.False(cam.GetComponent<RCCCarCamera>().enabled);
		Assert.False(cam.GetComponent<RCCCamManager>().enabled);
		Vector3 start = cam.position;
		double distance = Distance(start, Find("Bus").transform.position);
		Play("wait 2");
		Assert.Equal(1, Count("ad: Heyzap"));
		Assert.Equal(1, Count("ad: "));
		Assert.True(Shown("CarCrashedPanel"));
		// More than 5 units moved while staying within 1% of its first distance from the bus means
		// the camera went around the bus.
		Assert.True(Distance(start, cam.position) > 5);
		Assert.InRange(Distance(cam.position, Find("Bus").transform.position), distance * 0.99, distance * 1.01);
		Play("Pause", "MainMenu");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void PauseMenuStopsTimeAndQuits()
	{
		Play("Play", "AirPort", "Level01");
		output.GetStringBuilder().Clear();
		Play("Pause");
		Assert.Equal(1, Count("ad: "));
		// With the scale at zero, every later frame gets a deltaTime of zero.
		Assert.Equal(0, Time.timeScale);
		Assert.True(Shown("PausePanel"));
		Play("Pause");
		// Output was not cleared after the first pause, so a count that is still 1 means the
		// second press showed no ad.
		Assert.Equal(1, Count("ad: "));
		Play("Resume");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Shown("PausePanel"));
		Play("Pause", "Quit");
		Assert.False(Shown("PausePanel"));
		Assert.True(Shown("QuitPanel"));
		Play("No");
		Assert.True(Shown("PausePanel"));
		Assert.False(Shown("QuitPanel"));
		Play("Yes");
		Assert.True(Program.quit);
		Play("MainMenu");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void AirportLoadingScreenLastsItsSixSeconds()
	{
		// After 150 frames, five seconds in, the loading screen is still up.
		Play("Play", "AirPort", "Level01", "restart1", "wait 5");
		Loading(true);
		// Two more seconds bring the total to seven, past the six seconds.
		Play("wait 2");
		Loading(false);
	}

	[Fact]
	public void UnknownButtonsAndScriptFaultsArePrintedAndTheGameGoesOn()
	{
		Play("Fly");
		Assert.Equal(1, Count("no button Fly"));
		Play("Play", "City", "Level01", "Next2");
		// Send catches the script's exception and prints its type name, and the loop runs on.
		Assert.Equal(1, Count("NullReferenceException"));
		// The scene still changes to the airport menu at the end of that frame.
		Assert.Equal("LevelsAirPort", Application.loadedLevelName);
	}
}
