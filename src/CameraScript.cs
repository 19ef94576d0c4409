/*
 * Zooms an orthographic camera in LateUpdate from the outermost character positions reported by
 * the character holder. It zooms out while either one is beyond rangeToZoomOut from the camera's
 * x, and in when both are within rangeToZoomIn; the size is clamped to minZoomDistance and
 * maxZoomDistance.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour
{
    public float minX, maxX;
    public float rangeToZoomOut;
    public float rangeToZoomIn;
    public float moveSpeed;
    public Transform maxPoint, minPoint;
    public bool isMoving;
    public bool isZoompingOut;
    public bool isZoompingIn;
    public bool isMoveToRight;
    public float targetX;
    public float maxZoomDistance;
    public float minZoomDistance;
    Camera mCamera;
    float minCharPosX, maxCharPosX;
    private void Start()
    {
        mCamera = GetComponent<Camera>();
    }

    private void LateUpdate()
    {
        minCharPosX = PlayerSpawner.instance.characterHolder.GetMinCharPosX();
        maxCharPosX = PlayerSpawner.instance.characterHolder.GetMaxCharPosX();
        float distance1 = Mathf.Abs(minCharPosX - transform.position.x);
        float distance2 = Mathf.Abs(maxCharPosX - transform.position.x);
        // A flag, once set, stays until its limit is reached. Zooming out wins when both flags are
        // set; for example, moveSpeed 2 over 0.5 s changes the size by 1.
        if (distance1 > rangeToZoomOut || distance2 > rangeToZoomOut)
        {
            isZoompingOut = true;
        }
        else if (distance1 < rangeToZoomIn && distance2 < rangeToZoomIn)
        {
            isZoompingIn = true;

        }
        if (isZoompingOut)
        {
            mCamera.orthographicSize += moveSpeed * Time.deltaTime;
            if (mCamera.orthographicSize >= maxZoomDistance)
            {
                mCamera.orthographicSize = maxZoomDistance;
                isZoompingOut = false;
            }

        }
        else if (isZoompingIn)
        {

            mCamera.orthographicSize -= moveSpeed * Time.deltaTime;
            if (mCamera.orthographicSize <= minZoomDistance)
            {
                mCamera.orthographicSize = minZoomDistance;
                isZoompingIn = false;
            }

        }
    }


}
