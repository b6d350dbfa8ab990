/*
 * Positions the camera at a fixed X offset and follows only the target's height. It adds a random
 * shake that grows with the player's speed. Awake shifts the X offset by how far the screen's
 * aspect ratio falls short of 16:9.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraFollower : MonoBehaviour
{
    public GameObject Target;
    public float Shaker;
    public float MaxShaker;
    public float XOffset;
    public float YOffset;
    public float AmountToMoveOnX;

    void Awake()
    {
        Shaker = 0;
        int width = Screen.width;
        int height = Screen.height;
        float ratio = (float)width / height;
        // Only logs; execution continues with the unsupported ratio.
        if (ratio <= 1) Debug.Log("Aspect Ratio Not Supported ! ");
        // Example: a 4:3 screen gives 0.778 - 0.333 = 0.444, so XOffset drops by 1.467 and
        // AmountToMoveOnX becomes 1.467.
        ratio = (16f / 9f - 1f) - (ratio - 1); 
        XOffset -= ratio*3.3f;
        AmountToMoveOnX = ratio * 3.3f;
        Debug.Log("" + ratio);
    }
    
    void LateUpdate()
    {
        // Shake is the speed magnitude divided by 2000. For example, speeds (3000, 4000) give 2.5
        // before the MaxShaker cap.
        Shaker = Mathf.Sqrt(Mathf.Pow(Target.GetComponent<PlayerController>().XSpeed,2)+Mathf.Pow(Target.GetComponent<PlayerController>().YSpeed,2)) / 2000;
        if (Shaker > MaxShaker) Shaker = MaxShaker;
        transform.position = new Vector3(XOffset+Random.Range(-Shaker, Shaker), YOffset+Target.transform.position.y + Random.Range(-Shaker, Shaker), -10);
    }
}
