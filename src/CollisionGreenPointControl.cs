/*
 * Collects tagged road objects that touch this trigger: each is hidden, its reward is added to the
 * trip total, and then GameManager shows and records it.
 */
using UnityEngine;

public class CollisionGreenPointControl : MonoBehaviour {

	public GameManager _gm;

	public int _lightPointReward = 100;

	void Awake(){

	}

	void OnTriggerEnter (Collider other){

		if (other.gameObject.tag == "RoadStolp") {
			other.gameObject.SetActive(false);

			_gm._sumMoneyInterim += _lightPointReward;

			_gm.InterimMoney(_lightPointReward);
		}



	}


}
