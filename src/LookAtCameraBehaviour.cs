using UnityEngine;


public class LookAtCameraBehaviour : MonoBehaviour
{


    void Start()
    {
    }


    /// <summary>
    /// Camera.current is set only while a camera renders, so it is often null here. The target
    /// keeps this object's height, so it turns only about the vertical axis.
    /// </summary>
    void Update()
    {      
        if (Camera.current == null)
            return;
        
        transform.LookAt(new Vector3(Camera.current.transform.position.x, transform.position.y, Camera.current.transform.position.z));
    }
}
