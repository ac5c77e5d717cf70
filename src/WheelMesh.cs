/*
 * Each frame copies the position and rotation reported by the WheelCollider on this object onto
 * the separate wheelMesh transform.
 */
using UnityEngine;


public class WheelMesh : MonoBehaviour
{
    public Transform wheelMesh;
    private WheelCollider wc;
    private Quaternion q = new Quaternion();
    private Vector3 p = new Vector3();
   
    void Start()
    {
       
        wc = GetComponent<WheelCollider>();
    }
 
    void Update()
    {
        wc.GetWorldPose(out p, out q); 
        wheelMesh.position = p;
        wheelMesh.rotation = q;
    }
}
