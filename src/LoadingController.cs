using UnityEngine;
using System.Collections;

public class LoadingController : MonoBehaviour {

	public GameObject loadingScreen;

	// Use this for initialization
	void Start () {
	
		StartCoroutine (LoadingSc ());
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Removes the loading screen after 3 seconds. The loop keeps running, and later passes call
	/// Destroy on a reference that is already destroyed.
	/// </summary>
	IEnumerator LoadingSc(){

		while (true) {

			yield return new WaitForSeconds(3);

			Destroy(loadingScreen);

		}

	}
}
