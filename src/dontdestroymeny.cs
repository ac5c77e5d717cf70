/*
 * Keeps this GameObject across scene loads, starting from its first Start.
 */
using UnityEngine;


public class dontdestroymeny : MonoBehaviour
{
    
 
    void Start()
    {        
        DontDestroyOnLoad(this.gameObject);
    }
 
    void Update()
    {
       
    }
}
