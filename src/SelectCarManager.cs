/*
 * Drives one car slot in the garage. On enable it loads the slot's bought flag from PlayerPrefs
 * under "carsGarage" plus the index, and shows or hides the lock, price and buy button. The buy
 * path goes through ShopCarWindow to a confirm or no-money window. BuyCarUser deducts the price
 * and stores both the flag and the balance. ExitGarageUser hands the slot's car and camera to
 * GameManager and returns to the start menu, but only for slot 0 or a bought car.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectCarManager: MonoBehaviour {
    public int _indexCar;
    public int _statusShop;
    public int _priceCar;
    public GameObject _needCar;
    public GameObject _needCamera;
    public Image _lockIcon;
    public Text _costCarUi;
    public Text _currentBalanceUi;
    public Text _textPriceUi;
    public GameObject _buyButton;
    public GameObject _buyWindow;
    public GameObject _noMoneyBuyWindow;
    public GameObject _notSelectCar;
    public GameManager _gm;
    public GameObject _garageUi;
    public GameObject _garageCarsPrint;
    public GameObject _garage;
    public GameObject[] _gameObjects;
    public GameObject _correspondingCarInScene;
    public GameObject _correspondingCameraInScene;
    public GameObject _startGameMenu;
    public GameObject _textPrice;

    void OnDisable() {
        _buyButton.SetActive(false);
        // The flag is written back on disable, but Save is not called here.
        PlayerPrefs.SetInt("carsGarage" + _indexCar, _statusShop);
    }
    void OnEnable() {
        _statusShop = PlayerPrefs.GetInt("carsGarage" + _indexCar, 0);
        // Slot 0 is treated as free, so its stored flag is ignored and it never shows a lock or a
        // price.
        if(_indexCar == 0) {
            _lockIcon.enabled = false;
            _textPriceUi.enabled = false;
            _buyButton.SetActive(false);
            _costCarUi.text = string.Empty;
            _buyButton.SetActive(false);
            _textPrice.SetActive(false);
        } else {
            if(_statusShop == 0) {
                _lockIcon.enabled = true;
                _textPriceUi.enabled = true;
                _buyButton.SetActive(true);
                _costCarUi.text = _priceCar.ToString();
                _buyButton.SetActive(true);
                _textPrice.SetActive(true);
            } else {
                _textPriceUi.enabled = false;
                _buyButton.SetActive(false);
                _lockIcon.enabled = false;
                _costCarUi.text = string.Empty;
                _buyButton.SetActive(false);
                _textPrice.SetActive(false);
            }
        }
    }

    public void ShopCarWindow() {
        // Both branches need _statusShop == 0, so the call does nothing for an owned car; for
        // example, a price of 3000 with a balance of 2500 opens the no-money window.
        if(_priceCar > MoneyController._money && _statusShop == 0) {
            _noMoneyBuyWindow.SetActive(true);
        } else if(_priceCar <= MoneyController._money && _statusShop == 0) {
            _buyWindow.SetActive(true);
        }
    }

    /// <summary>
    /// Deducts without checking the balance: a price of 3000 taken from 5000 leaves 2000, which is
    /// saved under "_money".
    /// </summary>
    public void BuyCarUser() {
        _textPriceUi.enabled = false;
        _buyButton.SetActive(false);
        _statusShop = 1;
        PlayerPrefs.SetInt("carsGarage" + _indexCar, _statusShop);
        _lockIcon.enabled = false;
        _costCarUi.text = string.Empty;
        MoneyController._money = MoneyController._money - _priceCar;
        PlayerPrefs.SetInt("_money", MoneyController._money);
        PlayerPrefs.Save();
        _currentBalanceUi.text = MoneyController._money.ToString();
    }

    public void ExitGarageUser() {
        if(_indexCar == 0) {
            _garageUi.SetActive(false);
            _garageCarsPrint.SetActive(false);
            _garage.SetActive(false);
            _gm._car = _correspondingCarInScene;
            _gm._camerasForAutoMode = _correspondingCameraInScene;
            _startGameMenu.SetActive(true);
        } else {
            // A locked paid car shows the not-selected notice instead of leaving the garage.
            if(_statusShop == 0) {
                _notSelectCar.SetActive(true);
            } else {
                _garageUi.SetActive(false);
                _garageCarsPrint.SetActive(false);
                _garage.SetActive(false);
                _gm._car = _correspondingCarInScene;
                _gm._camerasForAutoMode = _correspondingCameraInScene;
                _startGameMenu.SetActive(true);
            }
        }
    }
}
