/*
 * Requests the money ad reward, then replays the offer of whichever shop item last stored itself
 * in _sas.
 */
using UnityEngine;

public class ResponceIncreaseBudget: MonoBehaviour {
    public SelectArmInShop _sas;

    private void Awake() {
    }
    //просто отправляем повторно запрос на открытие
    public void RepeatSend() {
        MoneyController._instance.GetMoneyAdShow();
        if(_sas != null) {
            _sas.SendFromAnotherMethod();
        }
    }
}
