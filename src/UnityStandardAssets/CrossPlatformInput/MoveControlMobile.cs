/*
 * Handles the mobile on-screen buttons for shooting, scope zoom and returning to play,
 * coordinating the gun handler, GameManager and touch pad. Zoom state is read from the touch pad's
 * X sensitivity: 0.1 means standard and 0.01 means zoomed.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UnityStandardAssets.CrossPlatformInput {
    public class MoveControlMobile: MonoBehaviour {

        public GameManager _gm;
        public GunHanddle _gh;
        public TouchPad _tp;
        public Gun _gun;
        public Image _visualPricel;
        public GameObject _touchZone;
        public GameObject _joystick;
        public GameObject _player;
        public GameObject _carModeUiRcc;

        private void Awake() {
        }
        //передаем сюда через инспектор контроллер огня
        public void ShootPlayer() {
            // A shot is blocked only when both counts are zero; if either is nonzero, the shot
            // goes through.
            if(_gm._countAllCollar == 0 && _gm._countCatridge == 0) {
                return;
            }
            _gh.Shoot();
            _gm.MakeShoot();
        }
        //передаем кнопке для включения прицела
        public void ZoomPlayer() {
            _gh.Zoom();
            // The check must be exact, because any value other than 0.1 falls back to the standard
            // 0.1 sensitivity.
            if(_tp.Xsensitivity == 0.1f) {
                ZoomModeTouch();
            } else {
                StandartModeTouch();
            }
        }
        //подкруки скоростей тачпада для режимов
        public void StandartModeTouch() {
            _tp.Xsensitivity = 0.1f;
            _tp.Ysensitivity = 0.1f;
        }
        public void ZoomModeTouch() {
            _tp.Xsensitivity = 0.01f;
            _tp.Ysensitivity = 0.01f;
        }
        //метод для перезагрузки обратно
        public void ReturnToGame() {
            SoundManager._sm.PlayEmbientMusic();
            StandartModeTouch();
            _gun.Zooming = false;
            _visualPricel.enabled = false;
            // Foot controls return only when the player object is active; otherwise the car UI is
            // shown.
            if(_player.activeInHierarchy) {
                _touchZone.SetActive(true);
                _joystick.SetActive(true);
                _carModeUiRcc.SetActive(false);
            } else {
                _carModeUiRcc.SetActive(true);
            }
        }
    }
}
