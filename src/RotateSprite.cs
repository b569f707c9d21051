using UnityEngine;

public class RotateSprite : MonoBehaviour
{
    public float Speed;
    public bool Clockwise;

    void Update()
    {
        // Rotates about the local z axis by Speed degrees per second. Clockwise negates the angle
        // because a positive z rotation turns counterclockwise in the default view. Speed 90 gives
        // a quarter turn per second.
        transform.Rotate(new Vector3(0, 0, ((Clockwise) ? -Speed : Speed) * Time.deltaTime)); 
    }
}
