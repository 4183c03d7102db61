/*
 * Orbits an aiming rig around the tank each physics step, using yaw and pitch angles that build up
 * from the horValue and verValue inputs. Awake creates a child transform named "target" under the
 * tank and hands it to the scene's RTCTankGunController. FixedUpdate then places sampleGameObject
 * on an orbit around the tank and puts target 100 units ahead of it. It also moves the crosshair
 * to target's screen position. When target projects near the left or right screen edge, horizontal
 * input is ignored and yaw steps by a fixed 3 degrees.
 */
using UnityEngine;
using UnityEngine.UI;

public class RTCCamera : MonoBehaviour
{
    public Image crosshair;
    public GameObject sampleGameObject;

    public Transform tank;
    Transform target;

    /// <summary>
    /// Yaw (x) and pitch (y) in degrees, seeded from the starting rotation; only y is clamped, so x
    /// is never wrapped.
    /// </summary>
    float x = 0.0f;
    float y = 0.0f;
    [HideInInspector]
    public float horValue;
    [HideInInspector]
    public float verValue;
    public float heightOffset;

    public float distance = 5f;
    public float xSpeed = 250f;
    public float ySpeed = 120f;

    public float yMinLimit = -20f;
    public float yMaxLimit = 80f;

    private void Awake()
    {
        Vector3 angles = transform.eulerAngles;
        x = angles.y;
        y = angles.x;

        // Make the rigid body not change rotation
        if (GetComponent<Rigidbody>())
            GetComponent<Rigidbody>().freezeRotation = true;

        // tank must already be assigned here, because the new target is parented to it.
        GameObject targetObject = new GameObject("target");
        target = targetObject.transform;
        target.SetParent(tank.transform);
        FindObjectOfType<RTCTankGunController>().target = target;
    }

    private void FixedUpdate()
    {
        if (tank != null)
        {
            // The edge bands are 8% and 92% of screen width; on a 1920-pixel screen this branch
            // runs once target projects at x of 1766.4 or more.
            if (Camera.main.WorldToScreenPoint(target.position).x >= Screen.width * 0.92f)
            {
                x -= 3;
                // With verValue 1 and ySpeed 120, pitch drops 2.4 degrees per step.
                y -= verValue * ySpeed * 0.02f;
                y = ClampAngle(y, yMinLimit, yMaxLimit);
                Quaternion targetRotation = Quaternion.Euler(y, x, 0);
                // At zero yaw and pitch this gives tank position plus (0, heightOffset, -5) with
                // the default distance.
                Vector3 targetPosition = targetRotation * new Vector3(0.0f, heightOffset, -distance) + tank.position;

                sampleGameObject.transform.rotation = targetRotation;
                sampleGameObject.transform.position = targetPosition;

                target.position = targetPosition + sampleGameObject.transform.forward * 100;
                crosshair.transform.position = Camera.main.WorldToScreenPoint(target.position);
            }
            else if (Camera.main.WorldToScreenPoint(target.position).x <= Screen.width * 0.08f)
            {
                x += 3;
                y -= verValue * ySpeed * 0.02f;
                y = ClampAngle(y, yMinLimit, yMaxLimit);
                Quaternion targetRotation = Quaternion.Euler(y, x, 0);
                Vector3 targetPosition = targetRotation * new Vector3(0.0f, heightOffset, -distance) + tank.position;

                sampleGameObject.transform.rotation = targetRotation;
                sampleGameObject.transform.position = targetPosition;

                target.position = targetPosition + sampleGameObject.transform.forward * 100;
                crosshair.transform.position = Camera.main.WorldToScreenPoint(target.position);
            }
            else
            {
                x += horValue * xSpeed * 0.02f;
                y -= verValue * ySpeed * 0.02f;
                y = ClampAngle(y, yMinLimit, yMaxLimit);
                Quaternion targetRotation = Quaternion.Euler(y, x, 0);
                Vector3 targetPosition = targetRotation * new Vector3(0.0f, heightOffset, -distance) + tank.position;

                sampleGameObject.transform.rotation = targetRotation;
                sampleGameObject.transform.position = targetPosition;

                target.position = targetPosition + sampleGameObject.transform.forward * 100;
                crosshair.transform.position = Camera.main.WorldToScreenPoint(target.position);
            }
        }
    }

    /// <summary>
    /// Wraps by 360 at most once before clamping; with the default limits, 370 becomes 10, while
    /// 200 clamps to 80.
    /// </summary>
    float ClampAngle(float angle, float min, float max)
    {
        if (angle < -360F)
            angle += 360F;
        if (angle > 360F)
            angle -= 360F;

        return Mathf.Clamp(angle, min, max);
    }
}
