using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Target for one puzzle piece: when the mouse is released and the last dragged piece is inside
/// this trigger, the piece is either mounted here or this lamp flashes as wrong.
/// </summary>
public class MountPoint : MonoBehaviour 
{
	/// <summary>
	/// Interesujący Cię puzzle, czyli kawałek puzzli, który musi zostać "zamontowany" w tym miejscu. 
	/// </summary>
	public GameObject puzzle;

	private bool puzzleMatched;	// Czy użytkownik "zamontował" już interesujący Cię puzzle? (Jeśli tak, nie będzie już reakcji na trafienie w ten punkt) 
	private bool isFlashing;	// Czy "miga" właśnie lampa tego punktu? 
	
	private List<GameObject> objectsInTrigger;	// Wszystkie kawałki puzzli, które znajdują się w chwili obecnej w tym punkcie 
	private DragRigidbody dragRigidbodyScript;	// Chwilowo przechowuje kawałek puzzli ostatnio przez użytkownika
	private Transform thisTransform;			// Pozycja tego punktu
	private Bounds thisColliderBounds;			// Bounds kolajdera tego punktu

	/// <summary>
	/// Tekstura "wskazującej na interesujący nas kawałek puzzli" lampy. Zmienia się na "poprawną", jeśli gracz podniesie interesujący nas kawałek. 
	/// </summary>
	public Texture correctTexture;
	/// <summary>
	/// Tekstura "wskazującej na interesujący nas kawałek puzzli" lampy. Zmienia się na "niepoprawną", jeśli gracz podniesie kawałek niepoprawny. 
	/// </summary>
	public Texture wrongTexture;

	/// <summary>
	/// Procent rozmiaru kolajdera, w którym musi znaleźć się środek kawałka puzzli. 
	/// </summary>
	[Range(0f, 100f)]
	public float percentCollider = 75f;
	
	// Events ----------
	/// <summary>
	/// Zdarzenie uruchamiane, jeśli użytkownik dopasuje właściwy kawałek puzzli. 
	/// </summary>
	public event SceneManager.Callback OnMatchedPuzzlePiece;
	
	
	
	// Unity methods ----------
	void Start()
	{
		thisTransform = transform;
		// The bounds are cached once, so this point must not move or resize after Start.
		thisColliderBounds = collider.bounds;
		objectsInTrigger = new List<GameObject>();

		// Uses the first DragRigidbody found; if there is none, drops are never checked.
		dragRigidbodyScript = FindObjectOfType<DragRigidbody>();
	}
	
	
	void Update () 
	{
		CheckForDroppedPuzzlePiece();
	}
	
	
	// Methods ----------
	void CheckForDroppedPuzzlePiece()
	{
		// Every MountPoint runs this on the same mouse release, and only the one whose trigger
		// holds the piece reacts.
		if(Input.GetMouseButtonUp(0) && dragRigidbodyScript && !puzzleMatched)
		{
			// Upewnij się, że ostatni przeciągnięty obiekt jest w odpowiednim miejscu 
			if(CheckIfYourPuzzlePiece(dragRigidbodyScript.lastPickedUpPuzzlePiece))
			{
				if(CheckIfCorrectPuzzlePiece(dragRigidbodyScript.lastPickedUpPuzzlePiece))
				{
					// Set before the event is raised so later releases are ignored even if a
					// handler throws.
					puzzleMatched = true;
					
					DeactivatePuzzlePiece(puzzle);

					if(OnMatchedPuzzlePiece != null)
					{
						OnMatchedPuzzlePiece();
						// Cleared after firing so the counting listener can never be called twice
						// for this point.
						OnMatchedPuzzlePiece = null;
					}
				}
				else
				{
					WrongPuzzlePieceMatchedHandler(dragRigidbodyScript.lastPickedUpPuzzlePiece);
				}
			}
		}
	}

	// Check if puzzlePiece in range
	bool CheckIfYourPuzzlePiece(GameObject puzzlePiece)
	{
		bool puzzleInRange = false;
		if(objectsInTrigger.Contains(puzzlePiece) && CheckIfPuzzlesCenterInRange(puzzlePiece))
		{
			puzzleInRange = true;
		}
		
		return puzzleInRange;
	}

	// Chcek if the center of puzzlePiece is in defined percent of bounds
	bool CheckIfPuzzlesCenterInRange(GameObject puzzlePiece)
	{
		bool puzzleInRange = false;
		Vector3 puzzleCenter = puzzlePiece.transform.position;

		// Scales the offset by 100/percent before testing it against the full bounds; e.g. at 75%
		// an offset of 0.75 units is tested as 1, so the centre must be within 75% of the
		// half-extent.
		Vector3 testPosition = (puzzleCenter - thisTransform.position)*100/percentCollider + thisTransform.position;

		if(thisColliderBounds.Contains(testPosition))
		{
			puzzleInRange = true;
		}
		
		return puzzleInRange;
	}

	// Check if puzzlePiece is correct puzzlePiece
	bool CheckIfCorrectPuzzlePiece(GameObject puzzlePiece)
	{
		bool correctPuzzlePiece = false;
		if(puzzlePiece == puzzle)
		{
			correctPuzzlePiece = true;
		}
		
		return correctPuzzlePiece;
	}

	// Disable puzzlePiece and self when puzzlePiece is correct
	void DeactivatePuzzlePiece(GameObject puzzlePiece)
	{
		Transform puzzlePieceTransform = puzzlePiece.transform;
		// Snaps the piece onto this point at z = 1 with no rotation.
		puzzlePieceTransform.position = new Vector3(transform.position.x, transform.position.y, 1);
		puzzlePieceTransform.rotation = Quaternion.identity;
		
		// Without a rigidbody and collider the piece can no longer be dragged or enter other
		// triggers, so it stays mounted.
		Destroy(puzzlePiece.rigidbody);
		puzzlePiece.collider.enabled = false;
		
		renderer.enabled = false;
	}


	// Mark wrong puzzle piece - starts coroutine
	void WrongPuzzlePieceMatchedHandler(GameObject puzzlePiece)
	{
		// While one flash is running, further wrong drops on this point are ignored.
		if(!isFlashing)
		{
			StartCoroutine(MarkWrongPuzzlePiece(puzzlePiece));
		}
	}

	IEnumerator MarkWrongPuzzlePiece(GameObject puzzlePiece)
	{		
		isFlashing = true;
		// Accessing renderer.material gives this lamp its own material instance, so only this
		// lamp flashes.
		Material lampMaterial = renderer.material;
		float flashingDelay = 0.075f;
		
		yield return StartCoroutine(FlashTextures(lampMaterial, wrongTexture, correctTexture, flashingDelay));
		
		isFlashing = false;
	}
	
	// Lights for 3 times 
	IEnumerator FlashTextures(Material targetMaterial, Texture startingTexture, Texture finishingTexture, 
	                          float flashingDelay)
	{		
		// Alternates three times and always ends on finishingTexture; at 0.075 s per step it lasts
		// about 0.375 s.
		targetMaterial.mainTexture = startingTexture;
		yield return new WaitForSeconds(flashingDelay);
		targetMaterial.mainTexture = finishingTexture;
		yield return new WaitForSeconds(flashingDelay);
		
		targetMaterial.mainTexture = startingTexture;
		yield return new WaitForSeconds(flashingDelay);
		targetMaterial.mainTexture = finishingTexture;
		yield return new WaitForSeconds(flashingDelay);
		
		targetMaterial.mainTexture = startingTexture;	
		yield return new WaitForSeconds(flashingDelay);
		targetMaterial.mainTexture = finishingTexture;
	}
	
	Color GetFlashColor(Color originalColor)
	{
		float lightStrength = 0.2f;
		
		originalColor.g += lightStrength;
		originalColor.b += lightStrength;
		originalColor.r += lightStrength;
		
		return originalColor;
	}

	// Add GameObject which enter the trigger collider
	void OnTriggerEnter(Collider puzzlePieceCollider)
	{
		GameObject enteredObject = puzzlePieceCollider.gameObject;

		if(!objectsInTrigger.Contains(enteredObject))
		{
			objectsInTrigger.Add(enteredObject);
		}
	}

	// Remove GameObject which exit the trigger collider
	void OnTriggerExit(Collider puzzlePieceCollider)
	{
		GameObject exitedObject = puzzlePieceCollider.gameObject;
		
		if(objectsInTrigger.Contains(exitedObject))
		{
			objectsInTrigger.Remove(exitedObject);
		}
	}
}
