/*
 * Each test starts the game through Launch, steps it with Do commands, and checks three kinds of
 * evidence: the lines Shown reports, the saved PlayerPrefs, and the Android calls and log lines
 * counted in the output. Count reads the whole output since the test began, so counts keep adding
 * up across a second Launch in the same test. Waits come in pairs around a deadline, one just
 * short of it and one just past it, to pin when a timed effect lands.
 */
using System.Linq;
using lansaLor;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job of shared/jobs.md, in its order.
/// </summary>
public class Jobs : Play
{
    [Fact]
    public void DailyResetAtLaunch()
    {
        // The first launch must clear all three saved keys; setting HeiBao again and relaunching
        // shows that the clearing is not repeated on every launch.
        PlayerPrefs.SetInt("HeiBao", 3);
        PlayerPrefs.SetInt("UnlockWYJ", 1);
        PlayerPrefs.SetInt("UnlockBX", 1);
        Launch();
        Assert.False(PlayerPrefs.HasKey("HeiBao") || PlayerPrefs.HasKey("UnlockWYJ") || PlayerPrefs.HasKey("UnlockBX"));
        PlayerPrefs.SetInt("HeiBao", 3);
        Launch();
        Assert.Equal(3, PlayerPrefs.GetInt("HeiBao"));
    }

    [Fact]
    public void SwitchesAtLaunch()
    {
        // The two black-close answers reach KeyHb2 and KeyHb2CPD at once, while the ad switch only
        // reaches KeyAd between 0.4 s and 0.6 s after launch.
        Launch(adSwitch: 1, blackClose: 1, blackClose2: 2);
        Assert.Equal(1, AndroidCall.Instance.KeyHb2);
        Assert.Equal(2, AndroidCall.Instance.KeyHb2CPD);
        Do("wait 0.4");
        Assert.Equal(0, AndroidCall.Instance.KeyAd);
        Do("wait 0.2");
        Assert.Equal(1, AndroidCall.Instance.KeyAd);
        // At 2.9 s no push ad has been asked for and at 3.1 s exactly one has; after a relaunch
        // with the ad switch off, the total stays at one.
        Do("wait 2.3");
        Assert.Equal(0, Count("Android: showPushAd()"));
        Do("wait 0.2");
        Assert.Equal(1, Count("Android: showPushAd()"));
        Launch();
        Do("wait 3.5");
        Assert.Equal(1, Count("Android: showPushAd()"));
    }

    [Fact]
    public void SwitchMessagesFromTheNativeSide()
    {
        Launch();
        Do("send AndroidCall SwitchPay 1", "send AndroidCall BlackPay 1");
        Assert.Equal(1, AndroidCall.Instance.KeyAd);
        Assert.Equal(1, AndroidCall.Instance.KeyHb2);
        // With HeiBao at 10, a further BlackPay message turns KeyHb2 back to 0 after one short
        // wait.
        PlayerPrefs.SetInt("HeiBao", 10);
        Do("send AndroidCall BlackPay 1", "wait 0.02");
        Assert.Equal(0, AndroidCall.Instance.KeyHb2);
    }

    [Fact]
    public void RandomPushAd()
    {
        Launch();
        Do("send AndroidCall SwitchPay 1");
        // RangeAd draws at random, so sixty messages are relied on to hit the counted case at
        // least once; with SwitchPay on, each such hit asks for endPushAd.
        Do(Enumerable.Repeat("send AndroidCall RangeAd", 60).ToArray());
        Assert.True(Count("Android: endPushAd()") > 0);
        Assert.Equal(Count("是几==2"), Count("Android: endPushAd()"));
        Do("send AndroidCall SwitchPay 0");
        Do(Enumerable.Repeat("send AndroidCall RangeAd", 60).ToArray());
        // Both counts run over the whole output, so after switching off, the second batch must add
        // hits without adding any endPushAd calls.
        Assert.True(Count("是几==2") > Count("Android: endPushAd()"));
    }

    [Fact]
    public void PayCodePurchase()
    {
        Launch();
        // The first mmHandle asks for pay code 1; a known code on success grants bullets, while an
        // unknown one such as XYZ takes the other logged path.
        Do("send AndroidCall mmHandle");
        Assert.Equal(1, Count("Android: order_pay(YOUR_PAYCODE_1)"));
        Assert.Equal(0, Count("========给"));
        Do("send AndroidCall OnOrderSuccess YOUR_PAYCODE_3", "send AndroidCall OnOrderSuccess XYZ");
        Assert.Equal(1, Count("========给子弹"));
        Assert.Equal(1, Count("=======掉单 XYZ"));
    }

    [Fact]
    public void DebugKeys()
    {
        Launch();
        // Key O raises the cash shown after a Menu reload from the 15 that a fresh launch shows to
        // 5015; key P removes the saved TotalCash key.
        Do("key O", "load Menu");
        Assert.Contains("TotalCash \"5015\"", Shown());
        Do("key P");
        Assert.False(PlayerPrefs.HasKey("TotalCash"));
    }

    [Fact]
    public void FreeWeaponTrial()
    {
        Launch(adSwitch: 1);
        // With the ad switch on, the free-trial panel appears between 1.4 s and 1.6 s after
        // launch.
        Do("wait 1.4");
        Assert.DoesNotContain("FreeTrial", Shown());
        Do("wait 0.2");
        Assert.Contains("FreeTrial", Shown());
        Do("send FreeButtle TryOut_AK");
        Assert.Equal(1, PlayerPrefs.GetInt("AK47"));
        Assert.DoesNotContain("FreeTrial", Shown());
        Assert.Equal(1, Count("Android: TableScreenAd(0)"));
        // AK47 is cleared again so the random trial, which must grant exactly one of the four
        // guns, can be checked by their sum; each trial also asks for one screen ad.
        PlayerPrefs.SetInt("AK47", 0);
        Do("send FreeButtle TryOut_Random");
        Assert.Equal(1, new[] { "MP5", "Shotgun", "M4Rifle", "AK47" }.Sum(key => PlayerPrefs.GetInt(key)));
        Assert.Equal(2, Count("Android: TableScreenAd(0)"));
    }

    [Fact]
    public void BulletVideoReward()
    {
        Launch(adSwitch: 1);
        // The bullet panel is timed from the Game load and appears between 1.4 s and 1.6 s after
        // it.
        Do("wait 0.6", "load Game", "wait 1.4");
        Assert.DoesNotContain("BulletPanel", Shown());
        Do("wait 0.2");
        Assert.Contains("BulletPanel", Shown());
        Do("send GetBullet LookVideo");
        Assert.Equal(1, Count("Android: XiaoMiVideo(1)"));
        // The reward adds 5 to the 30 loaded bullets shown at the start of a level; the short wait
        // lets the change reach the text.
        Do("send GetBullet Getzd", "wait 0.02");
        Assert.Contains("GunBullets \"35/60\"", Shown());
    }

    [Fact]
    public void GoldVideoReward()
    {
        Launch(adSwitch: 1);
        Do("wait 1.4");
        Assert.DoesNotContain("GoldPanel", Shown());
        Do("wait 0.2");
        Assert.Contains("GoldPanel", Shown());
        // The gold video reward raises cash from 15 to 115.
        Do("send GetGold LookVideo", "send GetGold GetDongXi");
        Assert.Equal(1, Count("Android: XiaoMiVideo(2)"));
        Assert.Contains("TotalCash \"115\"", Shown());
    }

    [Fact]
    public void CombatHud()
    {
        PlayerPrefs.SetInt("Grenades", 1);
        Launch();
        Do("load Game");
        Assert.Contains("GunBullets \"30/60\"", Shown());
        // A direct change to bulletsLeft shows in the text only after a short wait; the grenade
        // text, empty at first, reads 5 after three seconds with one grenade owned.
        WeaponBehavior.Instance.bulletsLeft = 29;
        Do("wait 0.02");
        Assert.Contains("GunBullets \"29/60\"", Shown());
        Assert.Contains("GrenadesTxt \"\"", Shown());
        Do("wait 3");
        Assert.Contains("GrenadesTxt \"5\"", Shown());
        // After setWeapon(1, 40) and a gui message, the HUD shows the Gun1 icon and Enemy2, and no
        // video button.
        GunDataManager.Instance.setWeapon(1, 40);
        Do("wait 1.1", "send GunDataManager gui");
        string[] shown = Shown();
        Assert.Contains("GunIcon sprite=Gun1", shown);
        Assert.Contains("UICanvas", shown);
        Assert.Contains("Enemy2", shown);
        Assert.DoesNotContain("VideoBtn", shown);
    }

    [Fact]
    public void WeaponGrants()
    {
        PlayerPrefs.SetInt("MP5", 1);
        Launch();
        // The saved MP5 is granted to slot 4 between 2.9 s and 3.1 s after the Game load, with an
        // empty magazine and 90 in reserve; no grenade button shows without saved grenades.
        Do("load Game", "wait 2.9");
        PlayerWeapons weapons = Object.FindObjectOfType<PlayerWeapons>();
        WeaponBehavior mp5 = weapons.weaponOrder[4].GetComponent<WeaponBehavior>();
        Assert.False(mp5.haveWeapon);
        Do("wait 0.2");
        Assert.True(mp5.haveWeapon);
        Assert.Equal(new[] { 0, 90 }, new[] { mp5.bulletsLeft, mp5.ammo });
        Assert.DoesNotContain("GrenadeBtn", Shown());
        // setWeapon(5, 40) switches to slot 5 between 0.9 s and 1.1 s later and grants it with
        // none loaded and 40 in reserve.
        GunDataManager.Instance.setWeapon(5, 40);
        Do("wait 0.9");
        Assert.Equal(0, weapons.currentWeapon);
        Do("wait 0.2");
        WeaponBehavior ak47 = weapons.weaponOrder[5].GetComponent<WeaponBehavior>();
        Assert.Equal(5, weapons.currentWeapon);
        Assert.True(ak47.haveWeapon);
        Assert.Equal(new[] { 0, 40 }, new[] { ak47.bulletsLeft, ak47.ammo });
    }

    [Fact]
    public void LevelCompleteAndFailedScreens()
    {
        Launch();
        // Level 1 gives a complete reward of 25 and a failed reward of 12.
        PlayerPrefs.SetInt("SelectedLevel", 1);
        Do("load Game", "active LevelComplete true", "active LevelFailed true");
        string[] shown = Shown();
        Assert.Contains("CompleteReward \"25\"", shown);
        Assert.Contains("FailedReward \"12\"", shown);
    }

    [Fact]
    public void ObjectivePanel()
    {
        Launch();
        Do("load Game", "active LevelObjective true");
        Object.FindObjectOfType<LevelObjective>().setObjectivePanel("Clear the town", "100", 0);
        Assert.Contains("ObjectiveTxt \"Clear the town\"", Shown());
        Assert.Contains("RewardTxt \"100\"", Shown());
        // Closing has to work again after the panel is reopened.
        Do("click CloseBtn");
        Assert.DoesNotContain("LevelObjective", Shown());
        Do("active LevelObjective true", "click CloseBtn");
        Assert.DoesNotContain("LevelObjective", Shown());
    }

    [Fact]
    public void PauseMenuAndAimSensitivity()
    {
        Launch();
        Do("load Game", "active LevelPause true");
        // Opening the pause panel pauses the game and shows the default 3.0; the slider value
        // reaches both the text and the mouse look, and it survives closing and reopening.
        Assert.Contains("SenTxt \"3.0\"", Shown());
        Assert.Equal(GameState.Paused, GameManager.instance.gameState);
        Do("send LevelPause updateSliderValue 5.5");
        Assert.Contains("SenTxt \"5.5\"", Shown());
        Assert.Equal(5.5f, Object.FindObjectOfType<SmoothMouseLook>().sensitivity);
        Do("active LevelPause false", "active LevelPause true");
        Assert.Contains("SenTxt \"5.5\"", Shown());
    }

    [Fact]
    public void Store()
    {
        Launch();
        Assert.Contains("TotalCash \"15\"", Shown());
        PlayerPrefs.SetInt("TotalCash", 600);
        // A click 0.1 s after opening the submenu lands while its alpha is 0.5 and buys nothing;
        // 0.2 s later the same click buys the MP5, taking 600 down to 100.
        Do("send StoreUIManager OpenSubmenu Weapons", "wait 0.1", "click BuyLocal_mp5");
        Assert.Contains("Weapons alpha=0.5", Shown());
        Assert.Equal(0, PlayerPrefs.GetInt("MP5"));
        Do("wait 0.2", "click BuyLocal_mp5", "click BuyInapp_mp5");
        string[] shown = Shown();
        Assert.Contains("Weapons alpha=1", shown);
        Assert.Contains("Categories alpha=0", shown);
        Assert.Equal(1, PlayerPrefs.GetInt("MP5"));
        Assert.Contains("TotalCash \"100\"", shown);
        Assert.Contains("DialogueTitle \"恭喜!\"", shown);
        // The in-app button leaves exactly one log line.
        Assert.Equal(1, Count("Inapp by mp5"));
        Do("click DialogueBtn1");
        Assert.DoesNotContain("DialogueBox", Shown());
    }

    [Fact]
    public void ObjectsKeptAcrossSceneLoads()
    {
        Launch();
        AndroidCall kept = AndroidCall.Instance;
        Do("load Game");
        Assert.Contains("AndroidCall", Shown());
        Do("load Menu");
        // Returning to the Menu must not add a second AndroidCall, and the kept instance is still
        // the one in use.
        Assert.Equal(1, Shown().Count(line => line == "AndroidCall"));
        Assert.Same(kept, AndroidCall.Instance);
    }
}
