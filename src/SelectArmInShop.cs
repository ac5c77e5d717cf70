using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class SelectArmInShop: MonoBehaviour, IPointerDownHandler {
    public bool _isAdElem;
    public string _uniqeTextElem = "эти патроны являются зажигательными патронами";

    public GameObject _parentButton;
    public GameObject[] _allParentButtons;
    public int _priceElem;
    public int _statusShop;
    public int _index;

    [SerializeField]
    private Text _priceUi;
    [SerializeField]
    private Text _priceTextUi;
    [SerializeField]
    private Text _currentBalanceUi;

    public enum AllNamesMethodsSelect { EnabledArmorMode, UpdateSpeepPlayer, AddHealthPlayer, UpdateZoomMiniMap, AddDamageWeapon, AddDamageWeapon1, AddDamageWeapon2, AddPatrons, IncreaseCollar };
    public Button _buyQuestionYes;
    public Button _buy;
    public GameObject _adShow;
    public Button _yesAdShow;
    public GameObject _buyQuestion;
    public GameObject _notMoneyForBuy;
    public Image _lockImage;
    public Text _blockInfoElem;
    public ArmorScreenControl _asc;
    public AllNamesMethodsSelect _ams;
    public ResponceIncreaseBudget _rib;

    void OnEnable() {
        // The bought flag is stored per item under "arbBuing" plus the index; 0 means locked.
        // Items with the same index share one flag.
        _statusShop = PlayerPrefs.GetInt("arbBuing" + _index, 0);
        if(_statusShop == 0) {
            _lockImage.enabled = true;
        } else {
            _lockImage.enabled = false;
        }
        _currentBalanceUi.text = MoneyController._money.ToString();
    }

    void OnDisable() {
        PlayerPrefs.SetInt("arbBuing" + _index, _statusShop);
        PlayerPrefs.Save();
    }
    //когда выбираем элемент в магазине оружия
    public void OnPointerDown(PointerEventData eventData) {
        // This item registers itself so that a repeated ad request can rebuild this same panel.
        _rib._sas = this;
        _blockInfoElem.text = _uniqeTextElem;
        foreach(GameObject _gm in _allParentButtons) {
            _gm.SetActive(false);
        }
        _parentButton.SetActive(true);
        //если это действие на кнопку и она не была куплена, работаем в таком навравлениии
        if(_isAdElem && _statusShop == 0) {
            _priceTextUi.enabled = true;
            _buy.gameObject.SetActive(true);
            _buy.GetComponentInChildren<Text>().text = "Watch Ad";
            _buy.onClick.RemoveAllListeners();
            _buy.onClick.AddListener(ShowAdShow);

            //цена будет какой-то фразой, тут мы это пишем, и тащим в текстовый объект
            _priceUi.text = "AD";
            _yesAdShow.onClick.RemoveAllListeners();
            _yesAdShow.onClick.AddListener(AdShowOpenElem);

            // The selected effect's name is handed over as a string. The enum member names must
            // match what the armor screen expects.
            _asc._getNameMethod = _ams.ToString();
            // This is added after AdShowOpenElem, so on confirm the item is unlocked first and its
            // effect runs second.
            _yesAdShow.onClick.AddListener(_asc.DelMethod);
            return;
        }
        //работа с оружием, если купили и у него ничего не происходит дополнительного
        if(_statusShop == 0 && _priceElem <= MoneyController._money) {
            _priceTextUi.enabled = true;
            _priceUi.text = _priceElem.ToString();
            _buy.gameObject.SetActive(true);

            _buy.GetComponentInChildren<Text>().text = "Buy";
            _buy.onClick.RemoveAllListeners();
            _buy.onClick.AddListener(ShowMessageBuy);
            _buyQuestionYes.onClick.RemoveAllListeners();
            _buyQuestionYes.onClick.AddListener(ShopElement);

            _asc._getNameMethod = _ams.ToString();
            _buyQuestionYes.onClick.AddListener(_asc.DelMethod);
            //если недостаточно денег на покупку, то кнопка будет вести к сообщению, что на покупку не хватает денег
        } else if(_statusShop == 0 && _priceElem > MoneyController._money) {
            _priceTextUi.enabled = true;
            _buy.gameObject.SetActive(true);
            _buy.GetComponentInChildren<Text>().text = "Buy";
            _buy.onClick.RemoveAllListeners();
            _buy.onClick.AddListener(ShowNotMoneyMessage);
            _priceUi.text = _priceElem.ToString();
            //если уже куплено, то ставим просто этот элемент, без вопросов
        } else {
            _priceTextUi.enabled = false;
            _priceUi.text = string.Empty;
            _buy.gameObject.SetActive(false);
            _asc._getNameMethod = _ams.ToString();
            // Items that are already bought apply their effect at once on selection, with no
            // confirm step.
            _asc.DelMethod();
        }
    }

    //это позвращяем отсюда, когда пользователь посмотрел рекламу и он не нажал на кнопку, при этом показ не идет прерывателем на второй экран
    public void SendFromAnotherMethod() {
        _rib._sas = this;
        _blockInfoElem.text = _uniqeTextElem;
        foreach(GameObject _gm in _allParentButtons) {
            _gm.SetActive(false);
        }
        _parentButton.SetActive(true);
        //если это действие на кнопку и она не была куплена, работаем в таком навравлениии
        if(_isAdElem && _statusShop == 0) {
            _buy.gameObject.SetActive(true);
            _buy.GetComponentInChildren<Text>().text = "Watch Ad";
            _buy.onClick.RemoveAllListeners();
            _buy.onClick.AddListener(ShowAdShow);

            //цена будет какой-то фразой, тут мы это пишем, и тащим в текстовый объект
            _priceUi.text = "AD";
            _yesAdShow.onClick.RemoveAllListeners();
            _yesAdShow.onClick.AddListener(AdShowOpenElem);

            _asc._getNameMethod = _ams.ToString();
            _yesAdShow.onClick.AddListener(_asc.DelMethod);
            return;
        }
        //работа с оружием, если купили и у него ничего не происходит дополнительного
        if(_statusShop == 0 && _priceElem <= MoneyController._money) {
            _priceUi.text = _priceElem.ToString();
            _buy.gameObject.SetActive(true);

            _buy.GetComponentInChildren<Text>().text = "Buy";
            _buy.onClick.RemoveAllListeners();
            _buy.onClick.AddListener(ShowMessageBuy);
            _buyQuestionYes.onClick.RemoveAllListeners();
            _buyQuestionYes.onClick.AddListener(ShopElement);

            _asc._getNameMethod = _ams.ToString();
            _buyQuestionYes.onClick.AddListener(_asc.DelMethod);
            //если недостаточно денег на покупку, то кнопка будет вести к сообщению, что на покупку не хватает денег
        } else if(_statusShop == 0 && _priceElem > MoneyController._money) {
            _buy.gameObject.SetActive(true);
            _buy.GetComponentInChildren<Text>().text = "Buy";
            _buy.onClick.RemoveAllListeners();
            _buy.onClick.AddListener(ShowNotMoneyMessage);
            _priceUi.text = _priceElem.ToString();
            //если уже куплено, то ставим просто этот элемент, без вопросов
        } else {
            _priceUi.text = string.Empty;
            _buy.gameObject.SetActive(false);
            _asc._getNameMethod = _ams.ToString();
            _asc.DelMethod();
        }
    }

    /// <summary>
    /// работа каждого элемента арсенала после покупки
    /// </summary>
    public void SeelctElemGo() {
        Debug.Log("Теперь элемент выбран");
    }
    /// <summary>
    /// Money is not checked again here. The button is only bound when the price was at or below the
    /// balance when the item was tapped.
    /// </summary>
    public void ShopElement() {
        MoneyController._money -= _priceElem;
        PlayerPrefs.SetInt("_money", MoneyController._money);
        _currentBalanceUi.text = MoneyController._money.ToString();
        _statusShop = 1;
        PlayerPrefs.SetInt("arbBuing" + _index, _statusShop);
        PlayerPrefs.Save();
        _priceUi.text = string.Empty;
        _lockImage.enabled = false;
        _buy.gameObject.SetActive(false);
        _priceTextUi.enabled = false;
    }

    //метод для показа рекламы в магазине оружия
    public void AdShowOpenElem() {
        // Watching the ad unlocks the item for free and leaves the money unchanged.
        _statusShop = 1;
        PlayerPrefs.SetInt("arbBuing" + _index, _statusShop);
        PlayerPrefs.Save();
        _lockImage.enabled = false;
        _buy.gameObject.SetActive(false);
        _priceUi.text = string.Empty;
        _priceTextUi.enabled = false;
        _buy.gameObject.SetActive(false);
        _priceTextUi.enabled = false;
    }

    //методы для показа окна покупки
    public void ShowMessageBuy() {
        _buyQuestion.SetActive(true);
    }
    public void ShowNotMoneyMessage() {
        _notMoneyForBuy.SetActive(true);
    }
    //окно показа рекламы
    public void ShowAdShow() {
        _adShow.SetActive(true);
    }
}
