/*
 * Loops the camera path and, on the Intro scene, a mouse press loads a game scene.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
	// Path
	[SerializeField] CameraPathAnimator pathAnimator;

	void Awake()
	{
		pathAnimator.playOnStart = true;
		pathAnimator.animationMode = CameraPathAnimator.animationModes.loop;
	}

	// Update is called once per frame
	void Update()
	{
		if(Input.GetMouseButton(0) && Application.loadedLevelName == "Intro")
		{
			// Integer Random.Range excludes 4, so this picks Scena1, Scena2 or Scena3.
			string randomScene = "Scena" + Random.Range(1,4).ToString();
			Application.LoadLevel(randomScene);
		}
	}
	
}
