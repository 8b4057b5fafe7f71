/*
 * Keeps the camera at a fixed depth of -700 and moves the background at two thirds of the camera's
 * offset from the zero point, giving a parallax effect. PositionCamera and BackCamera both place
 * the camera at a given 2D point.
 */
using UnityEngine;

public class CameraPos : MonoBehaviour
{
    Transform backGround;
    [SerializeField]
    Vector2 zero;
    Transform cam;



    void Start()
    {
        backGround = GameObject.Find("BackGround").GetComponent<Transform>();
        cam = GetComponent<Transform>();
    }
    void Update()
    {
        // Z is forced every frame because PositionCamera and BackCamera assign a Vector2, which
        // sets z to 0; the next Update puts it back to -700.
        cam.position = new Vector3(cam.position.x, cam.position.y, -700);
        // The background follows at 1/1.5 of the camera's offset: camera x 15 with zero.x 0 puts
        // the background at x 10, keeping its own z.
        backGround.position = new Vector3((cam.position.x - zero.x) / 1.5f, (cam.position.y - zero.y) / 1.5f, backGround.position.z);
    }
    internal void PositionCamera(Vector2 pos)
    {
        gameObject.GetComponent<Transform>().position = pos;
    }
    internal void BackCamera(Vector2 pos)
    {
        gameObject.GetComponent<Transform>().position = pos;
    }

}
