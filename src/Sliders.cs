/*
 * Draws two GUI sliders sized to the screen. While the horizontal one is off zero, it moves the
 * object tagged pointer along x, and Update looks that object up if it is unassigned.
 */
using UnityEngine;

public class Sliders : MonoBehaviour {

	// Use this for initialization
	public GUISkin sk;
	public float horSliderValue;
	public float verSliderValue;
	public GameObject Pointer;
	void Start () {
		horSliderValue = 0;
		verSliderValue = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if(Pointer == null){
			Pointer = GameObject.FindGameObjectWithTag ("pointer");
		}
	}
	void OnGUI(){
		GUI.skin = sk;
		// The left end is 4 and the right end is -4, so dragging right gives negative values; a
		// value of 1.5 shifts the pointer 3 units on each OnGUI call.
		horSliderValue = GUI.HorizontalSlider (new Rect (Screen.width * 0.01f, Screen.height * 0.95f, Screen.width * 0.4f, Screen.height * 0.1f), horSliderValue, 4.0F, -4.0F);
		verSliderValue = GUI.VerticalSlider (new Rect (Screen.width * 0.95f, Screen.height * 0.25f, Screen.width * 0.1f, Screen.height * 0.4f), verSliderValue, 4.0F, -4.0F);
		if(horSliderValue != 0 && Pointer != null){
			Pointer.transform.position +=  new Vector3 (horSliderValue*2, 0.0f, 0.0f);
		}

	}
}
