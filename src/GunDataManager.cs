/*
 * Drives the in-game weapon display and applies stored weapon unlocks to the player's weapons.
 * Start finds the scene's PlayerWeapons and schedules updateWeaponPurchases three seconds later.
 * That method reads the PlayerPrefs flags the store sets and gives each unlocked weapon full
 * reserve ammo. Update polls the current weapon every frame and rewrites the clip/reserve label,
 * weapon icon and grenade count when they change. setWeapon grants one weapon through a one-second
 * Invoke, leaving its arguments in fields that setWeaponObj reads.
 */
using UnityEngine;
using UnityEngine.UI;
using lansaLor.Ads;
using UnityEngine.SceneManagement;

public class GunDataManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake with no check for an existing instance, so the last manager to wake is the one
    /// other scripts reach.
    /// </summary>
    public static GunDataManager Instance;
    bool bulletfailed;

    public GameObject[] enemies1;
    public GameObject uicanvas;
    public Image GunImage;
    public Text GunBullets;
    public Text grenadesTxt;
    public GameObject GrenadeBtnObj;

    /// <summary>
    /// Mirrors PlayerWeapons.currentWeapon and indexes GunIcons, so GunIcons needs a sprite for
    /// every weapon index the player can select.
    /// </summary>
    public int CurrentGunIndex;

    public Sprite[] GunIcons;

    PlayerWeapons Weapons;

    /// <summary>
    /// Last seen reserve and clip counts; Update compares against them so the label is only
    /// rewritten on a change.
    /// </summary>
    public int totalBullets, clipBullet;

    public int totalGrenades;
    int CounterBullet = 3;

    public bool hasEnabled = false;

    public GameObject VideoBtn;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Shows the UI canvas, then every object in enemies1; an empty array shows only the canvas.
    /// </summary>
    public void gui()
    {
        uicanvas.SetActive(true);

        for (int i = 0; i < enemies1.Length; i++)
        {
            enemies1[i].SetActive(true);
        }
    }

    void Start()
    {
        // FindObjectOfType returns null when no PlayerWeapons exists; Update's null check then
        // skips all display work, and setWeapon and updateWeaponPurchases search again.
        Weapons = GameObject.FindObjectOfType<PlayerWeapons>();
        
        if (AdsManager.Instance)
        {
            // The canvas parent is only handed over when an AdsManager instance exists.
            AdsManager.Instance.setCanvasParent(this.gameObject);
        }
        CounterBullet = 1;
        VideoBtn.SetActive(false);
        // Invoke finds the method by its string name, so renaming updateWeaponPurchases stops this
        // call from running.
        Invoke("updateWeaponPurchases", 3f);
    }


    public void getBullets()
    {
    }

    /// <summary>
    /// Adds the reward to the current weapon's reserve; ammo 30 with a reward of 10 becomes 40,
    /// which Update then shows.
    /// </summary>
    void addBullet(int valueOfReward)
    {
        Weapons.CurrentWeaponBehaviorComponent.ammo = Weapons.CurrentWeaponBehaviorComponent.ammo + valueOfReward;
        CounterBullet++;
    }

    // Update is called once per frame
    void Update()
    {
        
        if(bulletfailed)
        {
            VideoBtn.SetActive(true);
        }
        else
        {
            VideoBtn.SetActive(false);
        }
        if (Weapons != null)
        {
            // The label is rebuilt only when the clip count or the reserve ammo changes.
            if (Weapons.CurrentWeaponBehaviorComponent.bulletsLeft != clipBullet)
            {
                clipBullet = Weapons.CurrentWeaponBehaviorComponent.bulletsLeft;
                GunBullets.text = clipBullet.ToString() + "/" + totalBullets.ToString();
            }
            // For a clip of 11 and reserve moving from 90 to 60, this branch turns the label from
            // "11/90" into "11/60".
            if (Weapons.CurrentWeaponBehaviorComponent.ammo != totalBullets)
            {
                totalBullets = Weapons.CurrentWeaponBehaviorComponent.ammo;
                GunBullets.text = clipBullet.ToString() + "/" + totalBullets.ToString();
            }
            if (CurrentGunIndex != Weapons.currentWeapon)
            {
                CurrentGunIndex = Weapons.currentWeapon;
                GunImage.overrideSprite = GunIcons[CurrentGunIndex];
            }
            // The grenade count is only refreshed while a grenade is owned; otherwise the text
            // keeps its last value.
            if (Weapons.GrenadeWeaponBehaviorComponent.haveWeapon)
            {
                grenadesTxt.text = Weapons.GrenadeWeaponBehaviorComponent.ammo.ToString();
            }
        }
    }
    /// <summary>
    /// Invoke cannot pass arguments, so setWeapon leaves them here for setWeaponObj.
    /// </summary>
    int weaponID, bullets;
    /// <summary>
    /// Grants weapon wID with b reserve rounds after a 1 second delay. If this is called twice
    /// within that second, the first delayed call uses the last values and cancels the second.
    /// </summary>
    public void setWeapon(int wID, int b)
    {
        weaponID = wID;
        bullets = b;
        print(weaponID + "   " + b);
        if (Weapons == null)
        {
            Weapons = GameObject.FindObjectOfType<PlayerWeapons>();

        }
        Invoke("setWeaponObj", 1f);
    }

    void setWeaponObj()
    {
        Weapons.weaponOrder[weaponID].GetComponent<WeaponBehavior>().haveWeapon = true;
        // Stops coroutines started on this component, including an earlier SelectWeapon, before
        // starting the new selection.
        StopAllCoroutines();
        StartCoroutine(Weapons.SelectWeapon(weaponID, false, false));

        // The clip is emptied and the reserve set, so setWeapon(4, 60) leaves weapon slot 4 at 0
        // in the clip and 60 in reserve.
        Weapons.weaponOrder[weaponID].GetComponent<WeaponBehavior>().bulletsLeft = 0;
        Weapons.weaponOrder[weaponID].GetComponent<WeaponBehavior>().ammo = bullets;
        // Clears any other pending setWeaponObj call, so a batch of setWeapon calls within the
        // delay applies only once.
        CancelInvoke("setWeaponObj");
    }

    void updateWeaponPurchases()
    {
        if (Weapons == null)
        {
            Weapons = GameObject.FindObjectOfType<PlayerWeapons>();

        }
        // Each flag equal to 1 marks its weaponOrder slot owned, empties the clip and fills the
        // reserve to maxAmmo: MP5 is slot 4, Shotgun 3, AK47 5, M4Rifle 6, SniperRifle 7.
        if (PlayerPrefs.GetInt("MP5") == 1)
        {
            Weapons.weaponOrder[4].GetComponent<WeaponBehavior>().haveWeapon = true;
            Weapons.weaponOrder[4].GetComponent<WeaponBehavior>().bulletsLeft = 0;
            Weapons.weaponOrder[4].GetComponent<WeaponBehavior>().ammo = Weapons.weaponOrder[4].GetComponent<WeaponBehavior>().maxAmmo;
        }
        
        if (PlayerPrefs.GetInt("Shotgun") == 1)
        {
            Weapons.weaponOrder[3].GetComponent<WeaponBehavior>().haveWeapon = true;
            Weapons.weaponOrder[3].GetComponent<WeaponBehavior>().bulletsLeft = 0;
            Weapons.weaponOrder[3].GetComponent<WeaponBehavior>().ammo = Weapons.weaponOrder[3].GetComponent<WeaponBehavior>().maxAmmo;
        }
        if (PlayerPrefs.GetInt("M4Rifle") == 1)
        {
            Weapons.weaponOrder[6].GetComponent<WeaponBehavior>().haveWeapon = true;
            Weapons.weaponOrder[6].GetComponent<WeaponBehavior>().bulletsLeft = 0;
            Weapons.weaponOrder[6].GetComponent<WeaponBehavior>().ammo = Weapons.weaponOrder[6].GetComponent<WeaponBehavior>().maxAmmo;
        }
        if (PlayerPrefs.GetInt("AK47") == 1)
        {
            Weapons.weaponOrder[5].GetComponent<WeaponBehavior>().haveWeapon = true;
            Weapons.weaponOrder[5].GetComponent<WeaponBehavior>().bulletsLeft = 0;
            Weapons.weaponOrder[5].GetComponent<WeaponBehavior>().ammo = Weapons.weaponOrder[5].GetComponent<WeaponBehavior>().maxAmmo;
        }
        if (PlayerPrefs.GetInt("SniperRifle") == 1)
        {
            Weapons.weaponOrder[7].GetComponent<WeaponBehavior>().haveWeapon = true;
            Weapons.weaponOrder[7].GetComponent<WeaponBehavior>().bulletsLeft = 0;
            Weapons.weaponOrder[7].GetComponent<WeaponBehavior>().ammo = Weapons.weaponOrder[7].GetComponent<WeaponBehavior>().maxAmmo;
        }
        if (PlayerPrefs.GetInt("Grenades") == 1)
        {
            Weapons.GrenadeWeaponBehaviorComponent.haveWeapon = true;
            Weapons.GrenadeWeaponBehaviorComponent.ammo = Weapons.GrenadeWeaponBehaviorComponent.maxAmmo;
        }
        // Covers slots 1 through 7, so weaponOrder needs at least eight entries; slot 0 and the
        // grenade are not touched here.
        if (PlayerPrefs.GetInt("UnlockAllGuns") == 1)
        {
            for (int i = 1; i < 8; i++)
            {
                Weapons.weaponOrder[i].GetComponent<WeaponBehavior>().haveWeapon = true;
                Weapons.weaponOrder[i].GetComponent<WeaponBehavior>().bulletsLeft = 0;
                Weapons.weaponOrder[i].GetComponent<WeaponBehavior>().ammo = Weapons.weaponOrder[i].GetComponent<WeaponBehavior>().maxAmmo;
            }

        }
        // The grenade button appears only once the grenade is owned, whether from the Grenades
        // flag or from earlier ownership.
        GrenadeBtnObj.SetActive(Weapons.GrenadeWeaponBehaviorComponent.haveWeapon);
        CancelInvoke("updateWeaponPurchases");
    }

}
