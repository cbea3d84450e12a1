/*
 * Plays a two-logo intro: the curtain fades out to show logo, fades back in after logoTime, logo
 * is swapped for logoPoligon, the curtain fades out again, and after logoPoligonTime a final
 * fade-in loads the Menu scene. Flags checked in order each frame form the state machine.
 */
using UnityEngine;

public class Logo : MonoBehaviour {

	public GameObject logo;
	public GameObject logoPoligon;
	public GameObject curtain;
	public float curtainFadingTime;
	public float logoTime;
	public float logoPoligonTime;

	private float fadingRate;
	private float counter;

	private Color curtainColor;

	bool logoStart = true;
	bool logoPoligonStart;
	bool curtainShow;
	bool curtainHide = true;

	void Start () {
		curtainColor = curtain.renderer.material.color;
		logoPoligon.SetActive(false);
	}

	void Update () {
		Manager();
	}

	void Manager(){
		if(curtainHide){
			CurtainOff();
		}

		if(curtainShow){
			CurtainOn();
		}

		if(curtainColor.a <= 0 && logoStart){
			counter = Time.timeSinceLevelLoad;
			logoStart = false;
			curtainHide = false;
			// Reset so the next fade starts from its beginning.
			fadingRate = 0;
		}

		// && binds tighter than ||, so Input.anyKeyDown alone starts the fade-in.
		if (!logoStart && Time.timeSinceLevelLoad - counter >= logoTime && !curtainShow && logo.activeInHierarchy || Input.anyKeyDown){
			curtainShow = true;
		}

		if(curtainShow && curtainColor.a >= 1 && logo.activeInHierarchy){
			logo.SetActive(false);
			logoPoligon.SetActive(true);
			curtainShow = false;
			curtainHide = true;
			logoPoligonStart = true;
			fadingRate = 0;
		}

		if(curtainColor.a <= 0 && logoPoligonStart){
			counter = Time.timeSinceLevelLoad;
			logoPoligonStart = false;
			curtainHide = false;
			fadingRate = 0;
		}

		if (!logoPoligonStart && Time.timeSinceLevelLoad - counter >= logoPoligonTime && !curtainShow && logoPoligon.activeInHierarchy  ||
		    Input.anyKeyDown){
			curtainShow = true;
		}

		if(curtainShow && curtainColor.a >= 1 && logoPoligon.activeInHierarchy){
			Application.LoadLevel("Menu");
		}	
	}

	void CurtainOff(){
		// fadingRate is the fraction of the fade done; with curtainFadingTime 2, after one second
		// alpha is MoveTowards(1,0,0.5) = 0.5.
		fadingRate += Time.deltaTime/curtainFadingTime;
		curtainColor.a = Mathf.MoveTowards(1,0,fadingRate);
		curtain.renderer.material.color = curtainColor;
	}

	void CurtainOn(){
		fadingRate += Time.deltaTime/curtainFadingTime;
		curtainColor.a = Mathf.MoveTowards(0,1,fadingRate);
		curtain.renderer.material.color = curtainColor;
	}
}
