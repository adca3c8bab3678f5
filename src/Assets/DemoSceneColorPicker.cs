/*
 * Each GUI pass shows three sliders that edit the red, green and blue of a Lightning object's
 * color, plus a button that restores the color recorded in Start.
 */
using UnityEngine;

public class DemoSceneColorPicker : MonoBehaviour {

	public Lightning lightningObject;
	private Color defaultColor;

	public virtual void Start () {
		defaultColor = lightningObject.lightningColor;
	}

	public virtual void OnGUI () {
		Color originalColor = lightningObject.lightningColor;

		originalColor.r = GUI.HorizontalSlider(new Rect(Screen.width/2-100,30,200,10),originalColor.r, 0, 1 );
		originalColor.g = GUI.HorizontalSlider(new Rect(Screen.width/2-100,50,200,10),originalColor.g, 0, 1 );
		originalColor.b = GUI.HorizontalSlider(new Rect(Screen.width/2-100,70,200,10),originalColor.b, 0, 1 );

		// A click in this pass discards the slider values and writes back the color saved at
		// startup.
		if (GUI.Button(new Rect(Screen.width/2-50,90,100,20), "Reset Color")) {
			lightningObject.lightningColor = defaultColor;
		}
		else {
			lightningObject.lightningColor = originalColor;
		}
	}
}
