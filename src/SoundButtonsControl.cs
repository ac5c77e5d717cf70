/*
 * Mirrors the shared SoundManager's music and sound flags in paired on/off menu objects, and
 * forwards menu presses to its toggles.
 */
using UnityEngine;

public class SoundButtonsControl: MonoBehaviour {
    public GameObject _soundOn;
    public GameObject _soundOff;
    public GameObject _musicOn;
    public GameObject _musicOff;

    void OnEnable() {
        // Invoke finds the method by its name string, so renaming Initialize silently breaks this
        // delayed call.
        Invoke("Initialize", 0.1f);
    }
    public void Initialize() {
        //автоматически отключаем кнопки в главном меню, согласно выбору в игре
        if(SoundManager._sm._statusMucis) {
            _musicOn.SetActive(true);
            _musicOff.SetActive(false);
        } else {
            _musicOn.SetActive(false);
            _musicOff.SetActive(true);
        }
        if(SoundManager._sm._statusSound) {
            _soundOn.SetActive(true);
            _soundOff.SetActive(false);
        } else {
            _soundOn.SetActive(false);
            _soundOff.SetActive(true);
        }
    }
    //методы для кнопок меню
    public void InsertSound() {
        // The toggle changes only SoundManager state; these on/off objects are resynced on the
        // next enable, not here.
        SoundManager._sm.SoundInsertStatus();
    }
    public void InsertMusic() {
        SoundManager._sm.MusicInsertStatus();
    }
}
