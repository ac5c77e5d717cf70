using UnityEngine;


public class LookAtCameraBehaviour : MonoBehaviour
{


    void Start()
    {
    }


    /// <summary>
    /// Faces the camera tagged MainCamera. The target keeps this object's height, so it turns only
    /// about the vertical axis.
    /// </summary>
    void Update()
    {      
        if (Camera.main == null)
            return;
        
        transform.LookAt(new Vector3(Camera.main.transform.position.x, transform.position.y, Camera.main.transform.position.z));
    }
}
