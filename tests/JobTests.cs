/*
 * Each test gets a fresh DemoScene, since xUnit builds a new instance of the class for each test.
 * A test sets Lightning fields, runs Start and one frame, then checks bolt vertices, end point,
 * tints, fading, picker colour or flicker output.
 */
using UnityEngine;
using Xunit;

public class JobTests : DemoScene {

	void Run () {
		Start();
		Frame(null);
	}

	[Fact]
	public void BoltFollowsDistanceAndTints () {
		lightning.meshDetail = 8;
		lightning.lightningColor = new Color(0.2f, 0.9f, 0.4f, 1);
		Run();
		Assert.Equal(11, bolt.positions.Length);
		Assert.Equal(new Vector3(0, 0, 50), bolt.positions[10]);
		Assert.Equal(new Color(0.5f, 0.9f, 0.5f, 1), bolt.material.colors["_TintColor"]);
		Assert.Equal(lightning.lightningColor, lightning.lightningGlowObject.material.colors["_TintColor"]);
	}

	[Fact]
	public void RayCastMovesEndPoint () {
		lightning.rayCastEndPoint = true;
		Run();
		// The end point's own sphere, radius 0.5 at z 50, stops the ray from the origin at 49.5.
		Assert.Equal(new Vector3(0, 0, 49.5f), lightning.endPoint.position);
		lightning.transform.position = new Vector3(5, 0, 0);
		lightning.transform.forward = new Vector3(0, 0, -1);
		lightning.Update();
		// Facing away from the sphere the ray hits nothing, so the end point is expected 200 units
		// along forward from (5, 0, 0).
		Assert.Equal(new Vector3(5, 0, -200), lightning.endPoint.position);
	}

	[Fact]
	public void OneShotKeepsShapeAndFades () {
		lightning.oneShot = true;
		Run();
		Vector3[] shape = (Vector3[])bolt.positions.Clone();
		lightning.Update();
		Assert.Equal(shape, bolt.positions);
		Assert.Equal(0.8f, lightning.lightningColor.a, 5);
		Assert.Equal(0.6f, lightning.lightObjects[0].light.intensity, 5);
	}

	[Fact]
	public void PickerSetsAndResetsColour () {
		Start();
		Frame(new Vector2(450, 75));
		Assert.Equal(new Color(0, 1, 0.75f, 1), lightning.lightningColor);
		Frame(new Vector2(400, 100));
		Assert.Equal(Color.cyan, lightning.lightningColor);
	}

	[Fact]
	public void FlickerChangesRangeOrAsksForLight () {
		Start();
		// Sleeps so that work started on background threads by Start can change the range before
		// it is read.
		System.Threading.Thread.Sleep(500);
		Assert.InRange(lightning.lightObjects[0].light.range, 0.5f, 5);
		System.IO.StringWriter output = new();
		// Console output is captured so the message printed for a Light_Flicker on an object
		// without a Light can be compared.
		System.Console.SetOut(output);
		lightning.gameObject.AddComponent<Light_Flicker>().Start();
		Assert.Equal("Please add a light component for light flicker", output.ToString().Trim());
	}
}
