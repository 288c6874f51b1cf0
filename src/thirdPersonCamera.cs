/*
 * Keeps the camera at an offset from lookAt: each frame it sits distance units back, turned by
 * currentY pitch and currentX yaw.
 */
using UnityEngine;

public class thirdPersonCamera : MonoBehaviour {

    public Transform lookAt;
    public Transform CamTransform;
    private Camera cam;
    private float distance;
    private float currentX;
    private float currentY;

	// Use this for initialization
	void Start () {
        CamTransform = transform;
        cam = Camera.main;
    }

    void LateUpdate()
    {
        // LateUpdate runs after every Update, so the target's movement this frame is already
        // applied.
        Vector3 dir = new Vector3(0, 0, -distance);
        Quaternion rotation = Quaternion.Euler(currentY, currentX, 0);
        CamTransform.position = lookAt.position + rotation * dir;
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
