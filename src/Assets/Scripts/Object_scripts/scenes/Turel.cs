/*
 * Turns the turret by rotationSpeed degrees each LateUpdate so that its up axis follows the
 * target, judged from the target's position in local space. A dead zone of width deadZone around
 * the up axis stops the turning, unless the target is behind.
 */
using UnityEngine;

public class Turel : MonoBehaviour
{
    public float rotationSpeed = 1;
    public float deadZone = 0.1f;

    #region scoping
    GameObject bul;
    [SerializeField]
    GameObject projectile;
    #endregion

    [SerializeField]
    Transform target;

    float rotateDirection = 0;
    void LateUpdate()
    {
        // A target right of the dead zone gives -1, a clockwise turn toward it. With deadZone 0.1
        // the limit is ±0.05.
        if (transform.InverseTransformPoint(target.position).x > deadZone / 2)
        {
            rotateDirection = -1;
        }
        else if (transform.InverseTransformPoint(target.position).x < -deadZone / 2)
        {
            rotateDirection = 1;
        }
        else if (transform.InverseTransformPoint(target.position).y < 0)
        {
            rotateDirection = 1;
        }
        else
        {
            rotateDirection = 0;
        }

        // The step is per frame, so the turn rate depends on frame rate.
        transform.rotation *= Quaternion.Euler(0, 0, rotationSpeed * rotateDirection);
    }
}
