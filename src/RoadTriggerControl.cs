using UnityEngine;

public class RoadTriggerControl: MonoBehaviour {
    private float _dist;
    private MapMarker _mm;
    public Transform _playerPos;

    //метод для дисейбла и энейбла стрелочки пнт после мремени жизни
    private void OnEnable() {
        // The marker is fetched on every enable, so this object must carry a MapMarker or the call
        // below throws.
        _mm = GetComponent<MapMarker>();
        _mm.enabled = true;
    }
    private void OnDisable() {
        _mm.enabled = false;
    }

    private void Update() {
        //используем проверку с квадратом дистанции, так выходит дешевле
        _dist = (_playerPos.position - this.transform.position).sqrMagnitude;
        // 100 * 100 compares against the squared distance, so the marker turns on within 100 units
        // of the player.
        if(_dist < 100 * 100) {
            _mm.isActive = true;
        } else {
            _mm.isActive = false;
        }
    }
}
