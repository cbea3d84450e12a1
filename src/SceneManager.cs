using UnityEngine;
using System.Collections;

public class SceneManager : MonoBehaviour 
{
	/// <summary>
	/// Pozycja końcowa koloru piwa. 
	/// </summary>
	public float beerFinishPositionY = 40f;
	/// <summary>
	/// Pozycja końcowa strzałki. 
	/// </summary>
	public float arrowFinishRotationZ = -80f;

	/// <summary>
	/// Czas oczekiwania do rozpoczęcia animacji koloru piwa i strzałki. 
	/// </summary>
	public float initialBeerDelay = 1f;

	/// <summary>
	/// Czas trwania animacji koloru piwa i strzałki. 
	/// </summary>
	public float beerRisingSeconds = 5f;

	/// <summary>
	/// Czas oczekiwania po zakończeniu animacji koloru piwa i strzałki. 
	/// </summary>
	public float afterBeerDelay = 1f;

	bool playerInaction = true;

	MountPoint[] mountPoints;	// Lista wszystkich lamp 
	int mountedPointsCount;		// Liczba kawałków puzzli, które zostały do chwili obecnej "zamontowane" 

	/// <summary>
	/// Obiekt wysokości piwa; musi mieć opcję vertical flip. 
	/// </summary>
	public Transform beerObject;
	float beerStartingPositionY;

	/// <summary>
	/// Obiekt strzelki poziomu piwa; musi mieć opcję horiozontal flip. 
	/// </summary>
	public Transform arrowObject;
	float arrowStartingRotationZ;

	// Style
	public GUISkin mainStyle;

	float blackBoxWidth;		// Szerokość widocznej wokół ekrany obwódki
	float blackBoxHeight;		// Wysokość widocznej wokół ekrany obwódki
	float widthLabel;			// Szerokość napisów
	float heightLabel;			// Wysokość napisów

	float mapTimer;				// Licznik czasu
	bool runMapTimer;			// Czy licznik czasu "chodzi"?

	bool thisIsTheEnd;

	/// <summary>
	/// Przedefiniowany delegat callbackowy. 
	/// </summary>
	public delegate void Callback();

	/// <summary>
	/// Zdarzenie uruchamiane, jeśli użytkownik "zamontuje" wszystkie kawałki puzzli. 
	/// </summary>
	public event Callback OnAllPuzzlePiecesMounted;
	
	
	
	// Unity methods ----------
	void Start()
	{
		blackBoxWidth = GetComponent<MainCameraScript>().widthBlackBox;
		blackBoxHeight = GetComponent<MainCameraScript>().heightBlackBox;

		// The win label is a fixed share of the 16:9 area, set once at Start.
		widthLabel = (Screen.width - blackBoxWidth*2)*0.53571427f;
		heightLabel = (Screen.height - blackBoxHeight*2)*0.33333334f;

		// The win count depends on every MountPoint in the scene at Start; points added later are
		// neither counted nor subscribed.
		mountPoints = (MountPoint[])FindObjectsOfType(typeof(MountPoint));

		if(beerObject)
		{
			beerStartingPositionY = beerObject.position.y;
			// From here the finish value means the distance left to travel, not an absolute
			// target, so WonIndication can scale it by progress.
			beerFinishPositionY -= beerStartingPositionY;
		}
		
		if(arrowObject)
		{
			arrowStartingRotationZ = arrowObject.rotation.eulerAngles.z;
			// Also becomes a delta. The start angle comes from eulerAngles, which Unity reports in
			// 0..360.
			arrowFinishRotationZ -= arrowStartingRotationZ;
		}
		
		foreach(MountPoint currentMountPoint in mountPoints)
		{
			currentMountPoint.OnMatchedPuzzlePiece += CheckMountedPuzzlePieces;
		}
	}
	
	void Update () 
	{
		if(runMapTimer)
			mapTimer += Time.deltaTime;

		if(Input.GetMouseButton(0))
		{
			// The timer starts on the first mouse press. A run ending with the timer exactly 0
			// would let it start again.
			if(mapTimer == 0)
				runMapTimer = true;

			// After the result is shown, any press before the 30 s limit moves on to the next
			// level instead of the intro.
			if(thisIsTheEnd)
				playerInaction = false;
		}
	}
	
	// This method is "event listener" which observes mount points
	// When all of pair pieces of puzzle are corect the game won 
	void CheckMountedPuzzlePieces()
	{
		mountedPointsCount++;

		// Each MountPoint fires once, so the count reaches mountPoints.Length exactly once. With
		// no mount points it never fires.
		if(mountedPointsCount >= mountPoints.Length)
		{
			MapWonHandler();
		}
	}
	
	// Finito del juego 
	public void MapWonHandler()
	{
		if(OnAllPuzzlePiecesMounted != null)
		{
			OnAllPuzzlePiecesMounted();
			// Cleared so listeners run only once even if MapWonHandler is called again from
			// outside.
			OnAllPuzzlePiecesMounted = null;
		}
		
		runMapTimer = false;
		
		ActivateAnimators();
		StartCoroutine(WonIndication());
	}
	
	void ActivateAnimators()
	{
		foreach(MountPoint currentMountPoint in mountPoints)
		{
			if(currentMountPoint.puzzle)
			{
				Animator puzzleAnimator = currentMountPoint.puzzle.GetComponent<Animator>();
				
				// Write Game Won In Style
				if(puzzleAnimator)
				{
					puzzleAnimator.enabled = true;
				}
			}
		}
	}
	
	// Corotine which animate beer level and arrow
	IEnumerator WonIndication()
	{
		yield return new WaitForSeconds(initialBeerDelay);
		
		float indicationStep = 0;
		while(indicationStep < beerRisingSeconds)
		{
			// The last frame can overshoot, so the final percentLevel may be slightly above 1 and
			// the beer and arrow move a little past the target.
			indicationStep += Time.deltaTime;
			
			float percentLevel = indicationStep/beerRisingSeconds;
			
			RiseBeerLevel(percentLevel);
			RotateBeerArrow(percentLevel);
			
			yield return null;
		}
		
		yield return new WaitForSeconds(afterBeerDelay);
		AfterBeerAnimation();
	}
	
	// Actualy changes level of beer
	void RiseBeerLevel(float percentLevel)
	{
		if(beerObject)
		{
			Vector3 beerPosition = beerObject.position;
			beerPosition.y = (beerFinishPositionY*percentLevel) + beerStartingPositionY;
			beerObject.position = beerPosition;
		}
	}
	
	// Actualy changes arrow rotation
	void RotateBeerArrow(float percentLevel)
	{
		if(arrowObject)
		{
			Vector3 arrowRotation = arrowObject.eulerAngles;
			arrowRotation.z = (arrowFinishRotationZ*percentLevel) + arrowStartingRotationZ;
			arrowObject.eulerAngles = arrowRotation;
		}
	}
	
	// Go back to intro or to the next level
	void AfterBeerAnimation()
	{
		thisIsTheEnd = true;
		StartCoroutine(AfterScoreAction());
	}

	IEnumerator AfterScoreAction()
	{
		float exitTimer = 0;
		// Waits up to 30 s for a mouse press; without one the game returns to Intro.
		while(playerInaction && exitTimer < 30)
		{
			exitTimer += Time.deltaTime;
			yield return null;
		}

		if(playerInaction)
		{
			Application.LoadLevel("Intro");
		}
		else
		{
			DeveloperTools.ForceNextLevel();
		}
	}

	void OnGUI()
	{
		GUI.skin = mainStyle;
		
		float sizeLabel = (Screen.width/1680f)*80;		
		mainStyle.label.fontSize = (int)sizeLabel;

		string score = TextToolbox.FormatTimeToString(mapTimer, true);
		
		if(thisIsTheEnd)
		{
			string theEnd = "Congratulations! You saved Brewery in: " + score;
			GUI.Label(new Rect((Screen.width - widthLabel)/2,Screen.height/2 + (Screen.height/2*0.2f),widthLabel,heightLabel), theEnd);
		}
		else
		{
			// Label width is a guess of one font size per character of the time text.
			GUI.Label(new Rect(blackBoxWidth-40,blackBoxHeight + 5,sizeLabel*score.Length,sizeLabel),score);
		}
	}
}
