using UnityEngine;


public class DeveloperTools : MonoBehaviour {
	
	private bool isPaused;
	
	void Update () 
	{
		Restart();
		Pause();
		ChangeLevel();
		GotoIntro();
		ReturnToMenu();
		AutoWin();
	}
	
	public static void ForceNextLevel()
	{
		// Scena4 wraps back to Scena1, and any other scene gives 0, which only logs a message.
		switch(GetNextLevel()) 
		{
		 case 1:
			Application.LoadLevel("Scena2");
			break;
		 case 2:
			Application.LoadLevel("Scena3");
			break;
		 case 3:
			Application.LoadLevel("Scena4");
			break;
		 case 4:
			Application.LoadLevel("Scena1");
			break;
		 default:
			Debug.Log("Cos poszlo nie tak z ladowaniem levelu");
			break;
		}	
	}
	
	//Restart level
	private void Restart ()
	{
		if(Input.GetKeyDown(KeyCode.R))
		{
			Debug.Log("Restarting Level...");
			Application.LoadLevel(Application.loadedLevelName);
		}
	}
	//Przerwij poziom
	private void AutoWin ()
	{
		if(Input.GetKeyDown(KeyCode.W))
		{	
			FindObjectOfType<SceneManager>().MapWonHandler();
		}
	}
	//Go to INTRO sequence
	private void GotoIntro()
	{
		if(Input.GetKeyDown(KeyCode.I))
		{	
			Application.LoadLevel("Intro");
		}	
	}
	//Pause
	private void Pause()
	{
		if(Input.GetKeyDown(KeyCode.P))
		{	
		// Pause sets timeScale to 0 or back to 1, so any other timescale is lost on resume, while
		// Update keeps running so P still works.
		isPaused = !isPaused;
			if(isPaused) 
			{
			Time.timeScale = 0.0f;
			Debug.Log("Game Paused");
			}
			else
			{
			Time.timeScale = 1.0f;
			Debug.Log("Game Resumed");
			}
		}
	}
	
	private static int  GetNextLevel()
	{
		int nextLevel = 0;
		if(Application.loadedLevelName == "Scena1")
		{
			nextLevel = 1;
		}
		else
		{
		if(Application.loadedLevelName == "Scena2")
			{
			nextLevel = 2;
			}
		else
		{
		if(Application.loadedLevelName == "Scena3")
			{
			nextLevel = 3;
			}
		else
		{
		if(Application.loadedLevelName == "Scena4")
			{
			nextLevel = 4;
			}
		}
		}
		}
		// Stays 0 for any scene not named Scena1 to Scena4.
		return nextLevel;
	}
	
	//Zmien level
	private void ChangeLevel()
	{
		if(Input.GetKeyDown(KeyCode.N))
		{	
			switch(GetNextLevel()) 
			{
			 case 1:
			 	Application.LoadLevel("Scena2");
				break;
			 case 2:
			 	Application.LoadLevel("Scena3");
				break;
			 case 3:
			 	Application.LoadLevel("Scena4");
				break;
			 case 4:
				Application.LoadLevel("Scena1");
			    break;
			 default:
				Debug.Log("Cos poszlo nie tak z ladowaniem levelu");
			    break;
			}	
		}
	}
	private void ReturnToMenu()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{	
			Application.LoadLevel("Menu");
		}	
	}
}
