/*
 * Button handlers that each load one named scene.
 */
using UnityEngine;

public class ScenesManager : MonoBehaviour {


	void Start () {
	
	}
	

	void Update () {
	
	}

	public void City()
	{
		Application.LoadLevel ("LevelsCity");
	}

	public void AirPort()
	{
		Application.LoadLevel ("LevelsAirPort");
	}

}
