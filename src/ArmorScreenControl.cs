/*
 * Applies shop upgrades by writing directly into other components: the armour flag and health in
 * GameManager, CharacterMotor speeds, the minimap scale, bullet damage and gun ammo limits.
 * GameManager copies the ammo values into its live counts only when it next loads or refills the
 * loadout.
 */
using UnityEngine;

public class ArmorScreenControl : MonoBehaviour {

	public GameManager _gm;
	public CharacterMotor _cm;
	public MapCanvasController _mcc;
	public AS_Bullet _ab;
	public Gun _gun;
	
	[HideInInspector] public string _getNameMethod;

	void Awake(){
		

	}

	public void EnabledArmorMode(){

		_gm._isArmor = true;

	}

	public void UpdateSpeepPlayer(){

		_cm.maxForwardSpeed = 6;
		_cm.maxSidewaysSpeed = 6;
		_cm.maxBackwardsSpeed = 6;
	}

	public void AddHealthPlayer(){

		// Adds 25 but caps at 125, so 110 becomes 125. The saved flag makes GameManager start each
		// level and each respawn at 125.
		_gm._healthPlayer += 25;
		if (_gm._healthPlayer > 125) {

			_gm._healthPlayer = 125;
		}

		PlayerPrefs.SetInt ("addHealthTrue", 1);
	}

	public void UpdateZoomMiniMap(){

		_mcc.scale = 1;

	}

	public void AddDamageWeapon(){

		if (_ab.Damage == 1) {
			_ab.Damage = 2;				
		}
	}

	public void AddDamageWeapon1(){

		// The damage tiers only ever raise the value, so buying a lower tier after a higher one
		// changes nothing.
		if (_ab.Damage < 3) {
			_ab.Damage = 3;				
		}
	}

	public void AddDamageWeapon2(){
		
		if (_ab.Damage < 4) {
			_ab.Damage = 4;				
		}
	}

	public void AddPatrons(){

		_gm._countAllCollarUpdate = 75;
		_gm._countCatridgeUpdate = 3;

		_gun.Clip = 2;
		_gun.ClipSize = 3;

	}

	public void IncreaseCollar(){

		_gm._countAllCollarUpdate = 25;
		_gm._countCatridgeUpdate = 5;

		_gun.Clip = 4;
		_gun.ClipSize = 5;
	}

	public void DelMethod(){
		
		// MonoBehaviour.Invoke calls a method by name, so _getNameMethod must match one of this
		// class's method names exactly.
		Invoke (_getNameMethod, 0);
	}
}
