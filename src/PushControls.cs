using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public class PushControls: MonoBehaviour {
    float sleepUntil;
    DateTime _closedTimeDate;
    string _closedTimeString;
    //панель с начислением бонуса
    public GameObject _panelGetMoneyPush;

    void OnEnable() {
        //при запуске приложеня загружаем дату из ключей
        _closedTimeString = PlayerPrefs.GetString("dateClosedApp", " ");
        // The default " " has length 1, so an app that has never saved a close time skips the
        // bonus. Any saved date string is longer than one character.
        if(_closedTimeString.Length > 1) { //если она не равна нулю, то проверяем, сколько прошло времени
            Debug.Log("_closedTimeString - " + _closedTimeString);
            // Parsed and written in Start with the invariant culture, so a change of device
            // language or region between sessions does not change the format.
            _closedTimeDate = DateTime.Parse(_closedTimeString, CultureInfo.InvariantCulture);//если прошло 3 часа и больше, то начисляем бонус
            // For example, closed at 10:00 and opened at 13:00 gives exactly 3 hours, which pays
            // the bonus.
            if(DateTime.Now.Subtract(_closedTimeDate).TotalHours >= 3) {
                _panelGetMoneyPush.SetActive(true);
                // The money is reloaded from prefs first, with 1000 as the default, so the 500 is
                // added to the saved balance.
                MoneyController._money = PlayerPrefs.GetInt("_money", 1000);
                MoneyController._money += 500;
                PlayerPrefs.SetInt("_money", MoneyController._money);
                PlayerPrefs.Save();
            }
        }
    }

    void Start() {
        //отменяем все уведомления из напоминаний
        LocalNotification.CancelNotification(1);
        LocalNotification.CancelNotification(2);
        LocalNotification.CancelNotification(3);
        //сбрасываем задержку пушей
        sleepUntil = 0f;
        //записываем время закрытия приложения в переменную, дату и время(используем дату для проверки прошло ли 3 часа от последней заходки)
        _closedTimeDate = DateTime.Now;
        _closedTimeString = _closedTimeDate.ToString(CultureInfo.InvariantCulture);
        PlayerPrefs.SetString("dateClosedApp", _closedTimeString);
        PlayerPrefs.Save();
        //если ближе к 15-18, то ставим только одно напоминание
        if(_closedTimeDate.Hour > 6 && _closedTimeDate.Hour < 12) {
            LocalNotification.SendNotification(1, 3 * 3600, "Hunter!", "Come back to the game: a cool reward is waiting for you!", new Color32(255, 68, 68, 255), true, true, true, "app_icon", LocalNotification.NotificationExecuteMode.Inexact);
            LocalNotification.SendNotification(2, 6 * 3600, "Hunter!", "Come back to the game: a cool reward is waiting for you!", new Color32(255, 68, 68, 255), true, true, true, "app_icon", LocalNotification.NotificationExecuteMode.Inexact);
            LocalNotification.SendNotification(3, 9 * 3600, "Hunter!", "Come back to the game: a cool reward is waiting for you!", new Color32(255, 68, 68, 255), true, true, true, "app_icon", LocalNotification.NotificationExecuteMode.Inexact);
            sleepUntil = Time.time + 99999;
        } else if(_closedTimeDate.Hour >= 12 && _closedTimeDate.Hour < 15) {
            LocalNotification.SendNotification(1, 3 * 3600, "Hunter!", "Come back to the game: a cool reward is waiting for you!", new Color32(255, 68, 68, 255), true, true, true, "app_icon", LocalNotification.NotificationExecuteMode.Inexact);
            LocalNotification.SendNotification(2, 6 * 3600, "Hunter!", "Come back to the game: a cool reward is waiting for you!", new Color32(255, 68, 68, 255), true, true, true, "app_icon", LocalNotification.NotificationExecuteMode.Inexact);
            sleepUntil = Time.time + 99999;
        } else if(_closedTimeDate.Hour >= 15 && _closedTimeDate.Hour < 18) {
            LocalNotification.SendNotification(1, 3 * 3600, "Hunter!", "Come back to the game: a cool reward is waiting for you!", new Color32(255, 68, 68, 255), true, true, true, "app_icon", LocalNotification.NotificationExecuteMode.Inexact);
            sleepUntil = Time.time + 99999;
        }
    }
    void OnDestroy() {
    }
}
