/*
 * Holds a direction vector and a Space value set in the Inspector, with no behaviour of its own.
 */
using UnityEngine;

public class NewPosCamera : MonoBehaviour
{
    public Vector2 dir;
    public Space posNew;
}
