/*
 * Builds a scene without a running engine: one Lightning with a LineRenderer bolt, a glow line, an
 * end point 50 units ahead on z and two child lights with Light_Flicker, plus a colour picker
 * pointed at the Lightning. Main and the tests call Start once, then Frame for each frame, which
 * sets the click, updates the lightning and draws the picker.
 */
using System;
using UnityEngine;

public class DemoScene {

	public Lightning lightning = new GameObject().AddComponent<Lightning>();
	public DemoSceneColorPicker picker = new GameObject().AddComponent<DemoSceneColorPicker>();
	public LineRenderer bolt;

	public DemoScene () {
		bolt = lightning.gameObject.AddComponent<LineRenderer>();
		lightning.lightningGlowObject = new GameObject().AddComponent<LineRenderer>();
		// A SphereCollider rather than a bare object, so the stub's Physics.Raycast can hit the
		// end point; with radius 0.5 at z 50, a ray from the origin stops at z 49.5.
		lightning.endPoint = new GameObject().AddComponent<SphereCollider>().transform;
		lightning.endPoint.position = new Vector3(0, 0, 50);
		lightning.glowTextures = [new(), new()];
		lightning.lightObjects = new Transform[2];
		for (int i = 0; i < 2; i++) {
			Transform light = lightning.lightObjects[i] = new GameObject().AddComponent<Light>().transform;
			light.gameObject.AddComponent<Light_Flicker>();
			light.parent = lightning.transform;
		}
		picker.lightningObject = lightning;
	}

	public void Start () {
		lightning.Start();
		foreach (Transform light in lightning.lightObjects) light.GetComponent<Light_Flicker>().Start();
		picker.Start();
	}

	public void Frame (Vector2? click) {
		// Set before picker.OnGUI reads it; a null click lies in no Rect, so sliders keep their
		// values and buttons stay unpressed.
		GUI.click = click;
		lightning.Update();
		picker.OnGUI();
	}

	public static void Main (string[] args) {
		DemoScene scene = new();
		scene.Start();
		for (int frame = 0; frame < 30; frame++, System.Threading.Thread.Sleep(33)) {
			// Argument i gives frame i's click as "x,y"; later frames get no click.
			string[] click = frame < args.Length ? args[frame].Split(',') : null;
			scene.Frame(click == null ? null : new Vector2(float.Parse(click[0]), float.Parse(click[1])));
			Console.WriteLine($"{scene.lightning.lightningColor} {scene.bolt.positions.Length} vertices, last {scene.bolt.positions[^1]}, light ranges {scene.lightning.lightObjects[0].light.range} {scene.lightning.lightObjects[1].light.range}");
		}
	}
}
