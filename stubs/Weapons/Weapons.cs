// Replacement of the first-person weapon scripts, outside code that is not shipped: only the members
// that GunDataManager, GetBullet and LevelPause use, written from those callers.
using System.Collections;
using UnityEngine;

public class WeaponBehavior : MonoBehaviour
{
    /// <summary>
    /// The weapon in hand: the one whose object was activated last.
    /// </summary>
    public static WeaponBehavior Instance;

    public bool haveWeapon;
    public int bulletsLeft;
    public int ammo;
    public int maxAmmo;

    void OnEnable()
    {
        Instance = this;
    }
}

public class PlayerWeapons : MonoBehaviour
{
    public GameObject[] weaponOrder;
    public int currentWeapon;
    public WeaponBehavior CurrentWeaponBehaviorComponent;
    public WeaponBehavior GrenadeWeaponBehaviorComponent;

    void Awake()
    {
        CurrentWeaponBehaviorComponent = weaponOrder[currentWeapon].GetComponent<WeaponBehavior>();
    }

    /// <summary>
    /// Switches to the weapon of that slot when it is owned; the two flags its callers pass are not
    /// used here.
    /// </summary>
    public IEnumerator SelectWeapon(int index, bool flag1, bool flag2)
    {
        WeaponBehavior weapon = weaponOrder[index].GetComponent<WeaponBehavior>();
        if (weapon.haveWeapon)
        {
            weaponOrder[currentWeapon].SetActive(false);
            currentWeapon = index;
            CurrentWeaponBehaviorComponent = weapon;
            weaponOrder[index].SetActive(true);
        }
        yield break;
    }
}

public class SmoothMouseLook : MonoBehaviour
{
    public float sensitivity = 3f;

    public void setSens(float value)
    {
        sensitivity = value;
    }
}
