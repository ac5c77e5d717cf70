/*
 * Keeps one persistent instance, reached through the static _sm, that owns the music, ambient,
 * effect and footstep audio sources. A copy created later copies the first instance's flags into
 * its own on/off objects and then destroys itself, so the first instance stays. Update starts or
 * stops the footstep loop from the shared vertical input axis. Each toggle flips its flag together
 * with the mute state of its sources.
 */
using UnityEngine;

public class SoundManager: MonoBehaviour {
    public static SoundManager _sm;
    public AudioSource _music;
    public AudioSource _embient;
    public AudioSource _sounds;
    public AudioSource _stepSounds;
    public GameObject _soundOn;
    public GameObject _soundOff;
    public GameObject _musicOn;
    public GameObject _musicOff;
    public bool _statusMucis = true;
    public bool _statusSound = true;

    void Awake() {
        if(_sm == null) { //если класс равен null - делаем его себе
            _sm = this;
        } else if(_sm != this) {//если класс уже есть и не равен текущему объекту, то переносим состояние кнопок и удаляем дубликат
            Debug.Log("---");
            Debug.Log("SoundManager._sm._statusMucis + " + _sm._statusMucis);
            Debug.Log("SoundManager._sm._statusSound + " + _sm._statusSound);
            if(_sm._statusMucis) {
                _musicOn.SetActive(true);
                _musicOff.SetActive(false);
            } else {
                _musicOn.SetActive(false);
                _musicOff.SetActive(true);
            }
            if(_sm._statusSound) {
                _soundOn.SetActive(true);
                _soundOff.SetActive(false);
            } else {
                _soundOn.SetActive(false);
                _soundOff.SetActive(true);
            }
            // Destroy completes at the end of the frame, so the return is needed to keep this copy
            // from calling DontDestroyOnLoad.
            Destroy(gameObject);
            return;
        }
        DontDestroyOnLoad(gameObject); //сохраняем объект между сценами
    }
    void Update() {
        //обработка проигрывания звуков шагов
        if(FPSInputController._verticalOutAxis != 0 && !_stepSounds.isPlaying) {
            _stepSounds.Play();
        } else if(FPSInputController._verticalOutAxis == 0) {
            _stepSounds.Stop();
        }
    }
    //методы для зацикленной музыки
    public void PlayEmbientMusic() {
        _embient.Play();
    }
    public void PausedEmbientMusic() {
        _embient.Pause();
    }
    //короткие звуки для взаимодействия с объектами
    public void GetSoundClip(AudioClip _clip) {
        _sounds.clip = _clip;
        _sounds.Play();
    }
    public void MusicInsertStatus() {
        _statusMucis = !_statusMucis;
        // Mutes are flipped instead of being set from the flag, so flag and mute stay matched only
        // if they started matched.
        _music.mute = !_music.mute;
        _embient.mute = !_embient.mute;
        _stepSounds.mute = !_stepSounds.mute;
    }
    public void SoundInsertStatus() {
        _statusSound = !_statusSound;
        _sounds.mute = !_sounds.mute;
    }
}
