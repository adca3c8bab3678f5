/*
 * Each frame casts a ray forward and turns toward endPoint on a hit. When rayCastEndPoint is set,
 * it first moves endPoint to the hit point, or on a miss to a fixed distance ahead. It then lays a
 * jagged line of randomly offset vertices along local z and a two-point glow line, tinting both
 * and the listed lights. In oneShot mode the random layout is fixed after the first Update, and
 * the bolt and lights fade.
 */
using UnityEngine;

public class Lightning : MonoBehaviour {

	public int meshDetail = 5;
	public float random = 1.0f;
	public float smoothness = 30;
	public float lightningThickness = 1.5f;
	public Color lightningColor = Color.cyan;
	public LineRenderer lightningGlowObject;
	public Transform endPoint;

	public Texture2D[] glowTextures;
	public Transform[] lightObjects;
	public bool rayCastEndPoint = false;
	public bool oneShot = false;

	public float noHitLightningDistance = 200;
	public float oneShotFadeSpeed = 0.1f;
	public float oneShotLightFadeSpeed = 0.2f;
	private int detail = 20;
	private bool startDestroy = false;
	private bool firstPosSet = false;

	public virtual void Start () {
		// Unparenting stops endPoint from following this object's movement, so the far end stays
		// where it is or where Update places it.
		endPoint.parent = null;

		if (oneShot == true) startDestroy = true;
	}

	public virtual void Update () {
		RaycastHit hit;

		if (Physics.Raycast(transform.position, transform.forward, out hit)) {

			if (rayCastEndPoint == true) {
				endPoint.position = hit.point;
			}
			transform.LookAt(endPoint);
		}
		else if (rayCastEndPoint == true) {
			endPoint.position = transform.position + transform.TransformDirection(new Vector3(0, 0, noHitLightningDistance));
		}

		float dist = Vector3.Distance(transform.position, endPoint.position);
		// Segment count grows with distance. For example, dist 80 and meshDetail 5 give 80*5/40 =
		// 10 segments, while a short bolt can truncate to 0, leaving the vertices unbuilt.
		detail = (int)((dist * meshDetail) / 40);

		Color tempColor = lightningColor;

		// The core tint raises each channel to at least 0.5, so a dark lightningColor still gives
		// a bright core; the glow gets the unraised color.
		if (!(lightningColor.r >= 0.5f)) tempColor.r = 0.5f;
		if (!(lightningColor.g >= 0.5f)) tempColor.g = 0.5f;
		if (!(lightningColor.b >= 0.5f)) tempColor.b = 0.5f;

		renderer.material.SetColor("_TintColor", tempColor);
		lightningGlowObject.material.SetColor("_TintColor", lightningColor);

		int i;

		if (lightObjects.Length > 0) {
			for (i = 0; i < lightObjects.Length; i++) {

				lightObjects[i].light.color = lightningColor;

				if (!firstPosSet) {
					float distz = Random.Range(1, dist);
					Vector3 lightPos = lightObjects[i].localPosition;
					lightPos.z = distz;
					lightObjects[i].localPosition = lightPos;
				}
				if (startDestroy == true) {
					lightObjects[i].light.intensity -= oneShotLightFadeSpeed;
				}
			}
		}

		int randomGlowWidth = Random.Range(9, 13);

		if (!firstPosSet) {
		lightningGlowObject.material.mainTexture = glowTextures[(int)(Random.value * glowTextures.Length)];
		lightningGlowObject.SetWidth(randomGlowWidth, randomGlowWidth);
		}

		LineRenderer tempLightning = this.GetComponent<LineRenderer>();

		tempLightning.SetWidth(lightningThickness, lightningThickness);

		float d = 0;

		if (detail > 0) {
			tempLightning.SetVertexCount(detail + 1);
			lightningGlowObject.SetVertexCount(2);

			if (!firstPosSet) {
				Vector2 textureOffset = renderer.material.mainTextureOffset;
				textureOffset.x = Random.value;
				renderer.material.mainTextureOffset = textureOffset;
			}
			Vector2 textureScale = renderer.material.mainTextureScale;
			textureScale.x = dist / smoothness;
			renderer.material.mainTextureScale = textureScale;
			// This is the z spacing between vertices: 80 units over 10 segments puts one every 8
			// units.
			d = dist / detail;
		}

		for (i = 1; i < detail + 1; i++) {
			Vector3 pos = new Vector3(Random.Range(-random, random), Random.Range(-random, random), i*d);
			// The last vertex has no jitter and sits at the full distance straight ahead, and the
			// glow line's far point matches it.
			if (i == detail) {
				Vector3 lightningGlowPos = new Vector3(0, 0, dist);
				tempLightning.SetPosition(i, lightningGlowPos);
				lightningGlowObject.SetPosition(1, lightningGlowPos);
			}
			else if (!firstPosSet) {
				tempLightning.SetPosition(i, pos);
			}
		}

		if (oneShot == true) {
			if (startDestroy == true) {
				// Alpha drops by oneShotFadeSpeed each frame, so at 0.1 an opaque bolt reaches
				// zero in ten frames.
				lightningColor.a -= oneShotFadeSpeed;
			}
			firstPosSet = true;
		}
	}
}
