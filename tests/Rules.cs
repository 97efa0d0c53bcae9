/*
 * Calls StoreUIManager and AndroidCall members directly, or seeds saved data before Launch, to pin
 * the store's cash and ownership checks, how in-app results are applied, which pay codes mmHandle
 * asks for, and how saved unlocks arm the weapon slots.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules, branches and error paths that the jobs rest on.
/// </summary>
public class Rules : Play
{
    [Fact]
    public void BuyFromLocalRefusesOwnedItemsBeforeCashAndNeedsEnoughCash()
    {
        Launch();
        PlayerPrefs.SetInt("TotalCash", 300);
        // A price equal to the cash succeeds and leaves 0; the owned grenades are then refused
        // even with 1000, and the 1500 rifle is refused for want of cash, each with its message
        // and no change to cash.
        StoreUIManager.Instance.buyFromLocal(300, "grenades");
        Assert.Equal(1, PlayerPrefs.GetInt("Grenades"));
        Assert.Equal(0, PlayerPrefs.GetInt("TotalCash"));
        PlayerPrefs.SetInt("TotalCash", 1000);
        StoreUIManager.Instance.buyFromLocal(300, "grenades");
        Assert.Equal(1000, PlayerPrefs.GetInt("TotalCash"));
        Assert.Contains("DialogueMessage \"已经购买了该武器！！！\"", Shown());
        StoreUIManager.Instance.buyFromLocal(1500, "m4rifle");
        Assert.Equal(0, PlayerPrefs.GetInt("M4Rifle"));
        Assert.Equal(1000, PlayerPrefs.GetInt("TotalCash"));
        Assert.Contains("DialogueMessage \"你没有足够的现金!\"", Shown());
    }

    [Fact]
    public void InappResultGrantsItsItemOrCashPackOrTellsOfFailure()
    {
        Launch();
        StoreUIManager.Instance.OnPurchasedInapp(true, "sniperrifle");
        Assert.Equal(1, PlayerPrefs.GetInt("SniperRifle"));
        // The cash pack lifts 15 to 5015, remove_ads saves ShowAds as 0, and a failed result
        // leaves cash alone and shows its message.
        StoreUIManager.Instance.OnPurchasedInapp(true, "cp_2");
        Assert.Contains("TotalCash \"5015\"", Shown());
        StoreUIManager.Instance.OnPurchasedInapp(true, "remove_ads");
        Assert.Equal(0, PlayerPrefs.GetInt("ShowAds", 1));
        StoreUIManager.Instance.OnPurchasedInapp(false, "cp_3");
        Assert.Contains("TotalCash \"5015\"", Shown());
        Assert.Contains("DialogueMessage \"你把东西丢了!\"", Shown());
    }

    [Fact]
    public void MmHandleAsksOrderPayWithEachItemsPayCodeAndOnlyForOrderN()
    {
        Launch();
        // Every ItemId_a value is tried, and pay codes 1 to 4 must each be asked for once; the
        // query function then asks for nothing, keeping the total at 4.
        foreach (ItemId_a item in Enum.GetValues<ItemId_a>())
        {
            AndroidCall.Instance.m_payCode = item;
            Do("send AndroidCall mmHandle");
        }
        Assert.All(Enumerable.Range(1, 4), i => Assert.Equal(1, Count("order_pay(YOUR_PAYCODE_" + i + ")")));
        AndroidCall.Instance.m_mmF = mmFunc_a.query;
        Do("send AndroidCall mmHandle");
        Assert.Equal(4, Count("order_pay"));
    }

    [Fact]
    public void UnlockAllGunsLeavesSlotZeroAndOwnedGrenadesShowTheirButton()
    {
        PlayerPrefs.SetInt("UnlockAllGuns", 1);
        PlayerPrefs.SetInt("Grenades", 1);
        Launch();
        // Slot 0 keeps 30 loaded and 60 in reserve while every other slot is owned with 0 and 90;
        // the wait passes the 2.9 s to 3.1 s grant time seen in WeaponGrants.
        Do("load Game", "wait 3.1");
        WeaponBehavior[] slots = UnityEngine.Object.FindObjectOfType<PlayerWeapons>().weaponOrder.Select(w => w.GetComponent<WeaponBehavior>()).ToArray();
        Assert.Equal(new[] { 30, 60 }, new[] { slots[0].bulletsLeft, slots[0].ammo });
        Assert.All(slots.Skip(1), w => Assert.Equal((true, 0, 90), (w.haveWeapon, w.bulletsLeft, w.ammo)));
        Assert.Contains("GrenadeBtn", Shown());
    }
}
