/*
 * Every `time` seconds, after a first wait of one interval, sets this object's light range to a
 * random value between min and max; with no light, it only prints a notice.
 */
using UnityEngine;

public class Light_Flicker : MonoBehaviour {

	public float time = 0.2f;
	public float min = 0.5f;
	public float max = 5;

	public virtual void Start () {
		if (this.light){
			InvokeRepeating("OneLightChange", time, time);
		}
		else {
			print("Please add a light component for light flicker");
		}
	}

	public virtual void OneLightChange () {
		this.light.range = Random.Range(min, max);
	}
}
