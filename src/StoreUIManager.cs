/*
 * Runs the store screen: switches submenus with a fade-in, binds buy buttons from the Inspector
 * lists and records purchases in PlayerPrefs. Start seeds 15 cash and every unlock flag at 0,
 * opens "Categories" and binds the buttons. Local purchases map a product ID to a flag, refuse
 * items already owned and deduct cash. OnPurchasedInapp sets the same flags or adds cash for an
 * in-app result. GunDataManager.updateWeaponPurchases reads these flags in play, and every outcome
 * is shown through AdsManager's dialogue box.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;
using lansaLor.Ads;

public class StoreUIManager : MonoBehaviour
{
    public static StoreUIManager Instance;

    /// <summary>
    /// Matched against OpenSubmenu's argument by GameObject name.
    /// </summary>
    public CanvasGroup[] Submenues;

    public string currentSubmenu = "Categories";

    /// <summary>
    /// Group being faded in; together with canShowMenu it is the state Update advances.
    /// </summary>
    private CanvasGroup CurrentMenuCG;

    private bool canShowMenu;

    public Text TotalPlayerCashTxt;

    public Purchaseables[] totalPurchaseables;
    public CashPack[] totalCashPacks;

    /// <summary>
    /// Non-matching groups are hidden at once, while the match is only marked for Update to fade
    /// in. If no name matches, every group is hidden and nothing fades in; if several match, the
    /// last one wins.
    /// </summary>
    public void OpenSubmenu(string Name)
    {
        foreach (CanvasGroup cg in Submenues)
        {
            if (cg.gameObject.name == Name)
            {
                currentSubmenu = Name;
                CurrentMenuCG = cg;
                canShowMenu = true;
            }
            else
            {
                cg.alpha = 0f;
                cg.interactable = false;
                cg.blocksRaycasts = false;
            }
        }
    }

    void Update()
    {
        

        if (canShowMenu)
        {
            if (CurrentMenuCG.alpha != 1f)
            {
                // Alpha rises by 5 per second, so a fade from 0 takes 0.2 seconds. MoveTowards
                // lands on exactly 1, which lets the else branch turn on interaction and stop the
                // fade.
                CurrentMenuCG.alpha = Mathf.MoveTowards(CurrentMenuCG.alpha, 1f, Time.deltaTime * 5f);
            }
            else
            {
                CurrentMenuCG.interactable = true;
                CurrentMenuCG.blocksRaycasts = true;
                canShowMenu = false;
            }
        }
    }

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        // Defaults are written only when a key is missing, so saved cash and unlocks survive
        // restarts.
        if (!PlayerPrefs.HasKey("TotalCash"))
            PlayerPrefs.SetInt("TotalCash", 15);
        TotalPlayerCashTxt.text = PlayerPrefs.GetInt("TotalCash").ToString();

        if (!PlayerPrefs.HasKey("MP5"))
            PlayerPrefs.SetInt("MP5", 0);
        if (!PlayerPrefs.HasKey("Shotgun"))
            PlayerPrefs.SetInt("Shotgun", 0);
        if (!PlayerPrefs.HasKey("M4Rifle"))
            PlayerPrefs.SetInt("M4Rifle", 0);
        if (!PlayerPrefs.HasKey("AK47"))
            PlayerPrefs.SetInt("AK47", 0);
        if (!PlayerPrefs.HasKey("SniperRifle"))
            PlayerPrefs.SetInt("SniperRifle", 0);
        if (!PlayerPrefs.HasKey("Grenades"))
            PlayerPrefs.SetInt("Grenades", 0);
        if (!PlayerPrefs.HasKey("UnlockAllGuns"))
            PlayerPrefs.SetInt("UnlockAllGuns", 0);


        // The flags are seeded before the buttons are bound, so a first purchase reads stored
        // values.
        OpenSubmenu("Categories");
        UpdateUISettings();
    }

    void UpdateUISettings()
    {
        for (int i = 0; i < totalPurchaseables.Length; i++)
        {
            totalPurchaseables[i].nameTxt.text = totalPurchaseables[i].name;
            totalPurchaseables[i].detaiksTxt.text = totalPurchaseables[i].details;
            totalPurchaseables[i].localPriceTxt.text = totalPurchaseables[i].LocalValue.ToString();
            // The values are copied into locals on each pass so every lambda captures its own
            // item; capturing i would make each click see i equal to the array length.
            int localPrice = totalPurchaseables[i].LocalValue;
            string nameOfItem = totalPurchaseables[i].ProductID;

            totalPurchaseables[i].buyLocalBtn.onClick.RemoveAllListeners();
            totalPurchaseables[i].buyLocalBtn.onClick.AddListener(() => buyFromLocal(localPrice, nameOfItem));

            string sku = totalPurchaseables[i].ProductID;
            totalPurchaseables[i].buyInappBtn.onClick.RemoveAllListeners();
            totalPurchaseables[i].buyInappBtn.onClick.AddListener(() => buyFromInapp(sku));


        }
        for (int i = 0; i < totalCashPacks.Length; i++)
        {
            totalCashPacks[i].nameTxt.text = totalCashPacks[i].name;
            totalCashPacks[i].detaiksTxt.text = totalCashPacks[i].details;

            string sku = totalCashPacks[i].ProductID;
            totalCashPacks[i].buyInappBtn.onClick.RemoveAllListeners();
            totalCashPacks[i].buyInappBtn.onClick.AddListener(() => buyFromInapp(sku));
        }

    }
    /// <summary>
    /// Only refreshes the label from PlayerPrefs; the int overload below changes the balance first.
    /// </summary>
    void UpdateCash()
    {
        TotalPlayerCashTxt.text = PlayerPrefs.GetInt("TotalCash").ToString();
    }
    /// <summary>
    /// Adds value to the stored cash, so spending passes a negative amount: 15 cash with value -10
    /// leaves 5.
    /// </summary>
    public void UpdateCash(int value)
    {
        PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + value);
        TotalPlayerCashTxt.text = PlayerPrefs.GetInt("TotalCash").ToString();
    }
    public void buyFromLocal(int value, string nameOfItem)
    {
        string status = string.Empty;
        string name = string.Empty;

        // Maps the lowercase product ID to the PlayerPrefs key that GunDataManager reads.
        switch (nameOfItem)
        {
            case "mp5":
                name = "MP5";
                break;
            case "ak47":
                name = "AK47";
                break;
            case "shotgun":
                name = "Shotgun";
                break;
            case "m4rifle":
                name = "M4Rifle";
                break;
            case "sniperrifle":
                name = "SniperRifle";
                break;
            case "grenades":
                name = "Grenades";
                break;
            case "unlock_guns":
                name = "UnlockAllGuns";
                break;
        }

        // Ownership is checked before cash, so an owned item is refused without any charge.
        if (PlayerPrefs.GetInt(name) == 1)
        {
            status = "已经购买了该武器！！！";
            AdsManager.Instance.ShowDialogueBox("温馨提示", status, "OK", "Accept");
            return;
        }

        // The price may use the whole balance: 15 cash buys an item costing 15 and leaves 0, while
        // a price of 16 is refused.
        if (PlayerPrefs.GetInt("TotalCash") >= value)
        {
            switch (nameOfItem)
            {
                case "mp5":
                    PlayerPrefs.SetInt("MP5", 1);
                    status = "恭喜!你用无限子弹解锁了HK MP5";
                    break;
                case "ak47":
                    PlayerPrefs.SetInt("AK47", 1);
                    status = "恭喜!你用无限子弹解锁了AK 47";
                    break;
                case "shotgun":
                    PlayerPrefs.SetInt("Shotgun", 1);
                    status = "恭喜!你的猎枪没上锁，子弹无限";
                    break;
                case "m4rifle":
                    PlayerPrefs.SetInt("M4Rifle", 1);
                    status = "恭喜!你的M4步枪解锁了无限子弹";
                    break;
                case "sniperrifle":
                    PlayerPrefs.SetInt("SniperRifle", 1);
                    status = "恭喜!你的狙击步枪没上锁，子弹无限";
                    break;
                case "grenades":
                    PlayerPrefs.SetInt("Grenades", 1);
                    status = "恭喜!你解锁了无限手榴弹";
                    break;
                case "unlock_guns":
                    PlayerPrefs.SetInt("UnlockAllGuns", 1);
                    status = "恭喜!你已经打开了所有的枪和手榴弹与无限的弹夹";
                    break;
            }
            // Cash is deducted after the flag is set, by passing the negated price to UpdateCash.
            UpdateCash(value * -1);
            AdsManager.Instance.ShowDialogueBox("恭喜!", status, "OK", "Accept");
        }
        else
        {
            status = "你没有足够的现金!";
            AdsManager.Instance.ShowDialogueBox("抱歉!", status, "OK", "Accept");
        }
    }

    public void buyFromInapp(string id)
    {
        Debug.Log("Inapp by " + id);
    }
    /// <summary>
    /// On success, the item IDs set the same flags as buyFromLocal, cash packs add 1000, 5000 or
    /// 10000, and remove_ads sets ShowAds to 0. An ID that matches none leaves the status empty,
    /// and a failed purchase stores nothing.
    /// </summary>
    public void OnPurchasedInapp(bool _result, string pId)
    {
        string status = string.Empty;
        if (_result)
        {
            if (pId.Equals("mp5"))
            {
                PlayerPrefs.SetInt("MP5", 1);
                status = "神奇的!你用无限子弹解锁了HK MP5";
            }
            else if (pId.Equals("ak47"))
            {
                PlayerPrefs.SetInt("AK47", 1);
                status = "神奇的!你用无限子弹解锁了AK 47";
            }
            else if (pId.Equals("shotgun"))
            {
                PlayerPrefs.SetInt("Shotgun", 1);
                status = "神奇的!你的猎枪没上锁，子弹无限";
            }
            else if (pId.Equals("m4rifle"))
            {
                PlayerPrefs.SetInt("M4Rifle", 1);
                status = "神奇的!你的M4步枪解锁了无限子弹";
            }
            else if (pId.Equals("sniperrifle"))
            {
                PlayerPrefs.SetInt("SniperRifle", 1);
                status = "神奇的!你的狙击步枪没上锁，子弹无限";
            }
            else if (pId.Equals("grenades"))
            {
                PlayerPrefs.SetInt("Grenades", 1);
                status = "神奇的!你解锁了无限手榴弹";
            }
            else if (pId.Equals("unlock_guns"))
            {
                PlayerPrefs.SetInt("UnlockAllGuns", 1);
                status = "神奇的!你已经打开了所有的枪和手榴弹与无限的阿姆默斯";
            }
            else if (pId.Equals("cp_1"))
            {
                // The balance is written directly, then the parameterless UpdateCash refreshes the
                // label, so 15 becomes 1015.
                PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + 1000);
                status = "给你1000美元的现金";
                UpdateCash();
            }
            else if (pId.Equals("cp_2"))
            {
                PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + 5000);
                status = "给你5000美元的现金";
                UpdateCash();
            }
            else if (pId.Equals("cp_3"))
            {
                PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + 10000);
                status = "给你10000美元的现金";
                UpdateCash();
            }
            else if (pId.Equals("remove_ads"))
            {
                status = "你成功地删除了所有烦人的广告";
                PlayerPrefs.SetInt("ShowAds", 0);
            }
        }
        else
        {
            status = "你把东西丢了!";
        }
		
        // The dialogue is shown for success and failure alike.
        AdsManager.Instance.ShowDialogueBox("Purchase Status", status, "OK", "Accept");
		
    }
}
#region help classes
/// <summary>
/// One store item set up in the Inspector. Its ProductID must match a case in buyFromLocal and
/// OnPurchasedInapp, and LocalValue is the cash price checked against TotalCash.
/// </summary>
[System.Serializable]
public class Purchaseables
{
    public string name = "HK MP5";
    public string details = "Powerfull gun with high accuracy & damage";
    public int LocalValue;
    public string ProductID = "mp5";

    public Text nameTxt;
    public Text detaiksTxt;
    public Text localPriceTxt;
    public Text inappPriceTxt;
    public Button buyLocalBtn;
    public Button buyInappBtn;

}
/// <summary>
/// A pack of game cash sold in-app, with its UI references, set in the Inspector. ProductID must
/// match a case in OnPurchasedInapp.
/// </summary>
[System.Serializable]
public class CashPack
{
    public string name;
    public string details;
    public string ProductID;

    public Text nameTxt;
    public Text detaiksTxt;
    public Button buyInappBtn;
}
#endregion
