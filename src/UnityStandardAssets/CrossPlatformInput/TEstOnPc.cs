/*
 * Keyboard shortcuts for the pause flow. P, R and C call the same public pause, restart and
 * continue handlers, and holding M sets the static _moveSim to 1, otherwise 0, on every frame.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.UI;

namespace UnityStandardAssets.CrossPlatformInput
{
    public class TEstOnPc : MonoBehaviour
    {
        public static float _moveSim = 0;
        public global::GameManager _gm;
        public GameObject _pauseMenu;
        public GameObject _fpsCamera;
        public GameObject _cameraMenu;
        public GameObject _uiGame;
        public Image _aim;

        public MoveControlMobile _mcm;

        void Awake()
        {
        }

        void Update()
        {
            
            if(Input.GetKeyDown(KeyCode.P))
            {
                PressureButton();
            }
            if(Input.GetKeyDown(KeyCode.R))
            {
                PressureRestart();
            }
            if(Input.GetKeyDown(KeyCode.C))
            {
                PressureContinue();
            }
            // GetKey is true on every frame the key is held, unlike GetKeyDown above, so _moveSim
            // follows the key continuously.
            if(Input.GetKey(KeyCode.M))
            {
                _moveSim = 1;
            }
            else { _moveSim = 0; }
        }

        /// <summary>
        /// Asks GameManager for the main menu, shows the pause menu, swaps the FPS camera for the
        /// menu camera and hides the aim.
        /// </summary>
        public void PressureButton()
        {
            _gm.SendMajorMenu();
            _pauseMenu.SetActive(true);
            _fpsCamera.SetActive(false);
            _cameraMenu.SetActive(true);
            _aim.enabled = false;
        }

        public void PressureRestart()
        {
            // Time scale goes back to 1 before GameManager restarts the game.
            Time.timeScale = 1f;
            _gm.RestartGameNotMenu();
            _pauseMenu.SetActive(false);
            _mcm.ReturnToGame();
            _cameraMenu.SetActive(false);
        }

        public void PressureContinue()
        {
            Time.timeScale = 1f;
            _pauseMenu.SetActive(false);
            _cameraMenu.SetActive(false);
            _fpsCamera.SetActive(true);
            _mcm.ReturnToGame();
        }
    }
}
