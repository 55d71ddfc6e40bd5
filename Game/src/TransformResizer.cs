/*
 * Stretches this object's x scale between minScaleX and maxScaleX according to the screen aspect
 * ratio. It reapplies the scale when the settings change, or when an idle check finds the
 * resolution has changed.
 */
using UnityEngine;

[ExecuteInEditMode]
public class TransformResizer : MonoBehaviour {

    public Transform target;

    public float minScreenAspect = 4f / 3f;
    public float maxScreenAspect = 1.6f;

    public float minScaleX = 111f;
    public float maxScaleX = 222f;

	private int idleReinitFullScreenCounter;
	private Vector2 savedResolution;

    private float easyHash;

	// Use this for initialization
	void Start () {
	
	}

    void ApplyScaleX() {
        if (maxScreenAspect > minScreenAspect) {

            float screenAspect = (float)Screen.width / Screen.height;
            float scaleX;

            if (screenAspect <= minScreenAspect) {
                scaleX = minScaleX;
            } else if (screenAspect >= maxScreenAspect) {
                scaleX = maxScaleX;
            } else {
                // Linear between the ends: with the defaults and an aspect of 1.5, which is 0.625
                // of the way from 1.333 to 1.6, scaleX is 111 + 111 * 0.625 = 180.375.
                scaleX = minScaleX + (maxScaleX - minScaleX) *
                               (screenAspect - minScreenAspect) / (maxScreenAspect - minScreenAspect);
            }

            transform.localScale = new Vector3(scaleX, transform.localScale.y, transform.localScale.z);
        } else {
            Debug.LogError("Invalid arguments for ApplyScaleX()");
        }
    }

    private float getEasyHash() {
        // A cheap fingerprint of the four settings; changing any of them usually changes the
        // value, which makes Update call ApplyScaleX.
        return minScaleX * 512f + maxScaleX + (minScreenAspect + maxScreenAspect * 8) * 4096f;
    }

	
	// Update is called once per frame
	void Update () {

        float newHash = getEasyHash();

        // easyHash starts at 0, so the first Update applies the scale.
        if (newHash != easyHash) {
            ApplyScaleX();
        }
        easyHash = newHash;
		
		if(Utils.CheckIdle(ref idleReinitFullScreenCounter, 7) && 
           Utils.IsScreenResolutionChanged(ref savedResolution)) {
			ApplyScaleX();
		}
	}
}
