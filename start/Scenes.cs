// The two scenes that the Unity editor would hold, built in code by the start with the values an
// editor would set. Each script sits on an object named after its class; art is a blank placeholder.
using System.Linq;
using lansaLor;
using lansaLor.Ads;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds every object and component here; none of them wakes until the Frame that Program.Load
/// runs after the build.
/// </summary>
public static class Scenes
{
    public static void Menu()
    {
        // First, so that a later load destroys its own AndroidCall before that one wakes.
        DontDestroy keeper = Add<DontDestroy>("DontDestroy");
        // AndroidCall is a root object, so Engine.Unload destroys it on a later load unless it has
        // been marked kept through DontDestroyOnLoad.
        keeper.DontDestroyObjects = new[] { Make("AndroidCall") };
        keeper.DontDestroyObjects[0].AddComponent<AndroidCall>();
        // Each scene builds its own AdsManager, whose Awake replaces AdsManager.Instance during
        // the load's Frame.
        Dialogue();

        StoreUIManager store = Add<StoreUIManager>("StoreUIManager");
        // Index 1 is Weapons and index 2 is CashPacks, as the lines below use them; Program.Click
        // refuses buttons under a group that is not interactable.
        store.Submenues = new[] { "Categories", "Weapons", "CashPacks" }.Select(n => Add<CanvasGroup>(n, store.gameObject)).ToArray();
        store.TotalPlayerCashTxt = Label("TotalCash", store.gameObject);
        GameObject weapons = store.Submenues[1].gameObject;
        // Seven weapons; mp5 is the only entry given no name or details.
        store.totalPurchaseables = new[]
        {
            new Purchaseables { ProductID = "mp5", LocalValue = 500 },
            new Purchaseables { ProductID = "ak47", name = "AK 47", details = "Fast and hard hitting", LocalValue = 1000 },
            new Purchaseables { ProductID = "shotgun", name = "Shotgun", details = "Strong at short range", LocalValue = 800 },
            new Purchaseables { ProductID = "m4rifle", name = "M4 Rifle", details = "Steady assault rifle", LocalValue = 1500 },
            new Purchaseables { ProductID = "sniperrifle", name = "Sniper Rifle", details = "Hits from afar", LocalValue = 2000 },
            new Purchaseables { ProductID = "grenades", name = "Grenades", details = "Thrown explosives", LocalValue = 300 },
            new Purchaseables { ProductID = "unlock_guns", name = "Unlock All Guns", details = "Every gun at once", LocalValue = 5000 }
        };
        foreach (Purchaseables item in store.totalPurchaseables)
        {
            // Program.Find takes the first object with a given name, so distinct ProductIDs keep
            // command targets such as BuyLocal_ak47 unique.
            item.nameTxt = Label(item.ProductID + "_Name", weapons);
            item.detaiksTxt = Label(item.ProductID + "_Details", weapons);
            item.localPriceTxt = Label(item.ProductID + "_Price", weapons);
            item.inappPriceTxt = Label(item.ProductID + "_InappPrice", weapons);
            item.buyLocalBtn = Add<Button>("BuyLocal_" + item.ProductID, weapons);
            item.buyInappBtn = Add<Button>("BuyInapp_" + item.ProductID, weapons);
        }
        // ToArray runs the Select, which makes these objects here; cash packs get only an in-app
        // buy button and no local one.
        store.totalCashPacks = new[] { "cp_1", "cp_2", "cp_3", "remove_ads" }.Select(id => new CashPack
        {
            ProductID = id,
            name = id == "remove_ads" ? "Remove Ads" : "Cash Pack",
            details = id == "remove_ads" ? "No more ads" : "Game cash",
            nameTxt = Label(id + "_Name", store.Submenues[2].gameObject),
            detaiksTxt = Label(id + "_Details", store.Submenues[2].gameObject),
            buyInappBtn = Add<Button>("BuyInapp_" + id, store.Submenues[2].gameObject)
        }).ToArray();

        FreeButtle free = Add<FreeButtle>("FreeButtle");
        // Built inactive, so show and click skip it until a command such as active FreeTrial true.
        free.FreeTrial = Make("FreeTrial", free.gameObject, false);
        GetGold gold = Add<GetGold>("GetGold");
        gold.UIUIUI = Make("GoldPanel", gold.gameObject, false);
    }

    public static void Game()
    {
        Dialogue();
        Add<GameManager>("GameManager");
        // The level rewards are 100, 25 and 250, so getSelectedLevel(0, 1).getReward() returns 25.
        Add<GameData>("GameData").missions = new[]
        {
            new Mission
            {
                name = "Mission 1",
                description = "Clear the town",
                Levels = new[] { new Level { reward = 100 }, new Level { reward = 25 }, new Level { reward = 250 } }
            }
        };

        GameObject player = Make("Player");
        // PlayerWeapons.Awake reads weaponOrder[currentWeapon], which works only because the loop
        // below fills the array before the load's Frame wakes it.
        PlayerWeapons weapons = player.AddComponent<PlayerWeapons>();
        player.AddComponent<SmoothMouseLook>();
        weapons.weaponOrder = new GameObject[8];
        // Only Weapon0 is active, so only its OnEnable runs on load and WeaponBehavior.Instance
        // starts as Weapon0; SelectWeapon ignores slots 3 to 7 while their haveWeapon is false.
        for (int i = 0; i < 8; i++)
        {
            // The first three slots are owned from the start; slot 0 is in hand.
            WeaponBehavior weapon = Add<WeaponBehavior>("Weapon" + i, player, i == 0);
            weapon.haveWeapon = i < 3;
            weapon.bulletsLeft = i < 3 ? 30 : 0;
            weapon.ammo = i < 3 ? 60 : 0;
            weapon.maxAmmo = 90;
            weapons.weaponOrder[i] = weapon.gameObject;
        }
        // Inactive, unowned and empty, so it never becomes WeaponBehavior.Instance unless it is
        // activated.
        weapons.GrenadeWeaponBehaviorComponent = Add<WeaponBehavior>("Grenade", player, false);
        weapons.GrenadeWeaponBehaviorComponent.maxAmmo = 5;

        GunDataManager hud = Add<GunDataManager>("GunDataManager");
        hud.uicanvas = Make("UICanvas", hud.gameObject, false);
        hud.enemies1 = new[] { Make("Enemy1", null, false), Make("Enemy2", null, false) };
        hud.GunImage = Add<Image>("GunIcon", hud.gameObject);
        // Gun0 to Gun7, one for each weaponOrder slot; show prints the icon's sprite by this name.
        hud.GunIcons = Enumerable.Range(0, 8).Select(i => new Sprite { name = "Gun" + i }).ToArray();
        hud.GunBullets = Label("GunBullets", hud.gameObject);
        hud.grenadesTxt = Label("GrenadesTxt", hud.gameObject);
        hud.GrenadeBtnObj = Make("GrenadeBtn", hud.gameObject);
        hud.VideoBtn = Make("VideoBtn", hud.gameObject);

        GetBullet bullet = Add<GetBullet>("GetBullet");
        bullet.UIUIUI = Make("BulletPanel", bullet.gameObject, false);

        // Inactive, so its components wake only when SetActive activates it, and they get Start in
        // the following Frame.
        LevelObjective objective = Add<LevelObjective>("LevelObjective", null, false);
        // The panel is the script's own object, so hiding the panel deactivates the script's
        // object too.
        objective._panel = objective.gameObject;
        objective._objectiveTxt = Label("ObjectiveTxt", objective.gameObject);
        objective._rewardTxt = Label("RewardTxt", objective.gameObject);
        objective.CloseBtn = Add<Button>("CloseBtn", objective.gameObject);
        LevelPause pause = Add<LevelPause>("LevelPause", null, false);
        pause.SenSlider = Add<Slider>("SenSlider", pause.gameObject);
        pause.senTxt = Label("SenTxt", pause.gameObject);
        LevelComplete complete = Add<LevelComplete>("LevelComplete", null, false);
        complete.CashReward = Label("CompleteReward", complete.gameObject);
        LevelFailed failed = Add<LevelFailed>("LevelFailed", null, false);
        failed.CashReward = Label("FailedReward", failed.gameObject);
    }

    /// <summary>
    /// AdsManager with its canvas and dialogue box, hidden until a dialogue shows.
    /// </summary>
    static void Dialogue()
    {
        AdsManager ads = Add<AdsManager>("AdsManager");
        ads.canvas = Make("DialogueCanvas", ads.gameObject);
        // The box starts hidden, so Program.Click refuses its buttons until ShowDialogueBox
        // activates it.
        ads.dialogueBox = Make("DialogueBox", ads.canvas, false);
        ads.titleTxt = Label("DialogueTitle", ads.dialogueBox);
        ads.messageTxt = Label("DialogueMessage", ads.dialogueBox);
        // ShowDialogueBox writes indexes 0 and 1; AdsManager.Awake adds the close listeners in the
        // load's Frame, after this array is set.
        ads.dialogueBtns = new[] { Add<Button>("DialogueBtn1", ads.dialogueBox), Add<Button>("DialogueBtn2", ads.dialogueBox) };
        ads.dialogueBtnTxts = ads.dialogueBtns.Select(b => Label(b.gameObject.name + "Txt", b.gameObject)).ToArray();
    }

    /// <summary>
    /// The parent is set first so that activeInHierarchy counts it; for an object made active,
    /// SetActive sends nothing, and its components wake in the next Frame.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.SetParent(parent.transform);
        }
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// The component is not woken here, so callers can set its fields before the next Frame's
    /// Awake.
    /// </summary>
    static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component, new()
    {
        return Make(name, parent, active).AddComponent<T>();
    }

    /// <summary>
    /// Its text stays empty until a script writes it.
    /// </summary>
    static Text Label(string name, GameObject parent)
    {
        return Add<Text>(name, parent);
    }
}
