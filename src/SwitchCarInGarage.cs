/*
 * Garage screen that shows one car at a time. A single index picks which entry of _cars and of
 * _cancelButtons is active, and the arrow handlers move it with wrap-around. The balance text
 * mirrors the static MoneyController._money, which GetMoneyAdShow raises by _sumGetMoney.
 */
using UnityEngine;
using UnityEngine.UI;

public class SwitchCarInGarage : MonoBehaviour
{
    private int _indexPicture;
    public GameObject[] _cars;
    public GameObject[] _buyButtons;
    public GameObject[] _cancelButtons;
    public Text _priceUi;
    public Text _currentBalanceUi;
    public Button _asd;
    public int _sumGetMoney = 2500;


    void Start()
    {
        Debug.Log("MoneyController._money - " + MoneyController._money);
        _currentBalanceUi.text = MoneyController._money.ToString();
        _cars[_indexPicture].SetActive(true);
        _cancelButtons[_indexPicture].SetActive(true);
    }

    public void RightButton()
    {
        _indexPicture++;
        // Wraps past the end: with 3 cars, index 2 becomes 3 and then 0. _cancelButtons must be at
        // least as long as _cars.
        if(_indexPicture >= _cars.Length)
        {
            _indexPicture = 0;
        }
        for(int i = 0; i < _cars.Length; i++)
        {
            _cars[i].SetActive(false);
            _cancelButtons[i].SetActive(false);
        }
        _cars[_indexPicture].SetActive(true);
        _cancelButtons[_indexPicture].SetActive(true);
    }

    public void LeftButton()
    {
        _indexPicture--;
        if(_indexPicture < 0)
        {
            // Going left from 0 gives -1, which wraps to the last car.
            _indexPicture = _cars.Length - 1;
        }
        for(int i = 0; i < _cars.Length; i++)
        {
            _cars[i].SetActive(false);
            _cancelButtons[i].SetActive(false);
        }
        _cars[_indexPicture].SetActive(true);
        _cancelButtons[_indexPicture].SetActive(true);
    }

    public void GetMoneyAdShow()
    {
        MoneyController._money += _sumGetMoney;
        _currentBalanceUi.text = MoneyController._money.ToString();
    }
}
