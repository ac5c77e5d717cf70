/*
 * Moves the object along its own axes while keys are held, at speed units per second: D and A on
 * x, Q up and E down on y, W and S on z. Opposite keys held together cancel out.
 */
using UnityEngine;

public class WASD : MonoBehaviour {

    public float speed = 5f;

	void Start()
    {
	
	}
	
	
	void Update()
    {
	
        if (Input.GetKey(KeyCode.D))
        {
            this.transform.Translate(new Vector3(speed*Time.deltaTime,0,0));
        }
        if (Input.GetKey(KeyCode.A))
        {
            this.transform.Translate(new Vector3(-speed*Time.deltaTime,0,0));
        }

        if (Input.GetKey(KeyCode.E))
        {
            this.transform.Translate(new Vector3(0, -speed * Time.deltaTime, 0));
        }
        if (Input.GetKey(KeyCode.Q))
        {
            this.transform.Translate(new Vector3(0, speed * Time.deltaTime, 0));
        }

        if (Input.GetKey(KeyCode.S))
        {
            this.transform.Translate(new Vector3(0,0, -speed * Time.deltaTime));
        }
        if (Input.GetKey(KeyCode.W))
        {
            this.transform.Translate(new Vector3(0, 0, speed * Time.deltaTime));
        }

    }
}
