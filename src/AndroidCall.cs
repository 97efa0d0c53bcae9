/*
 * Connects the game to the Android activity through static Java calls. Start gets the current
 * activity through UnityPlayer and maps each item enum to a pay code. It then reads switch values
 * into KeyAd, KeyHb2 and KeyHb2CPD. Other scripts reach this class through Instance and s_jo, and
 * read KeyAd to decide whether to show panels. SwitchPay and BlackPay overwrite switches from
 * string arguments. mmHandle places an order, and OnOrderSuccess logs which item a returned code
 * matches. Awake clears three PlayerPrefs keys once per calendar day.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public enum ItemId_a
{
    item1,
    item2,
    item3,
    item4
}

public enum mmFunc_a
{
    order_n,
    order_time,
    query,
    unsubscribe
}

public class AndroidCall : MonoBehaviour
{
    /// <summary>
    /// Set once by AndroidSingle. Every Java call in these scripts goes through it, so
    /// AndroidSingle must run before any of them.
    /// </summary>
    public static AndroidJavaObject s_jo;

    /// <summary>
    /// Overwritten by each Awake, so it points at the last instance that woke. FreeButtle and
    /// GetBullet read KeyAd through it.
    /// </summary>
    public static AndroidCall Instance = null;

    /// <summary>
    /// Static and built only once, so later instances reuse the same map.
    /// </summary>
    static Dictionary<ItemId_a, string> s_payCodes;

    public int m_count = 1;
    public ItemId_a m_payCode;
    public GameObject m_target;
    public mmFunc_a m_mmF;
    public bool m_isNextCycle = false;//是否需要下一个计费点

    public int KeyAd;//大广告开关
    public int KeyHb;
    public int KeyHb2;//小广告开关
    public int KeyHb2CPD;

    void Awake()
    {
        Instance = this;
        // isNewDay also records today's date, so only the first Awake on a given day clears these
        // keys.
        if (isNewDay())
        {
            PlayerPrefs.DeleteKey("HeiBao");
            PlayerPrefs.DeleteKey("UnlockWYJ");
            PlayerPrefs.DeleteKey("UnlockBX");
        }


    }

    void Start()
    {
        print("你走没走");
        // AndroidSingle must come first because Assignment and Assignment2 call s_jo right away.
        // FetchAdSwitch waits 0.5 s before it reads KeyAd, so KeyAd keeps its earlier value until
        // then.
        AndroidSingle();
        print("你走没走Assignment");
        StartCoroutine(FetchAdSwitch());
        print("你走没走AndroidSingle");
        Assignment();
        Assignment2();
        StartCoroutine(NTopen());
    }
    /// <summary>
    /// Keeps a "/"-joined list of local long date strings in AllDay. It returns true and appends
    /// today only when today's string is not already in the list, so a second call on the same day
    /// returns false.
    /// </summary>
    public static bool isNewDay()
    {
        if (!PlayerPrefs.GetString("AllDay").Contains(System.DateTime.Now.ToLongDateString()))
        {

            PlayerPrefs.SetString("AllDay", PlayerPrefs.GetString("AllDay") + "/" + System.DateTime.Now.ToLongDateString());
            return true;
        }
        return false;
    }
    //初始化计费SDK
    public void AndroidSingle()
    {
        if (s_jo == null)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            s_jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            if (s_jo == null)
            {
                Debug.LogError("get static object fail***");
            }
            else
            {
                Debug.Log("jni init finish");
            }
        }

        if (s_payCodes == null)
        {
            s_payCodes = new Dictionary<ItemId_a, string>();

            //MM直接购买计费点
            s_payCodes.Add(ItemId_a.item1, "YOUR_PAYCODE_1");//望远镜
            s_payCodes.Add(ItemId_a.item2, "YOUR_PAYCODE_2");//屏息
            s_payCodes.Add(ItemId_a.item3, "YOUR_PAYCODE_3");//子弹
            s_payCodes.Add(ItemId_a.item4, "YOUR_PAYCODE_4");//三张关卡
            Debug.Log("mm payCodes init finish");
        }
    }


    IEnumerator FetchAdSwitch()
    {
        yield return new WaitForSeconds(0.5f);
        print("get hb Switch  a============");
        s_jo.CallStatic("getAdSwitch");
        // getAdSwitch is called for its side effect only, and KeyAd takes the integer that
        // getAdSwitch1 returns.
        int a = s_jo.CallStatic<int>("getAdSwitch1");
        KeyAd = a;
        print("get ad Switch  b=" + a);

    }
    IEnumerator RefreshSwitches()
    {
        yield return new WaitForSeconds(3f);
        s_jo.CallStatic("getAdSwitch"); s_jo.CallStatic("getBlackSwitch");

        if (KeyHb == 1)
        {
            if (PlayerPrefs.GetInt("HeiBao") < 10)
            {
                KeyHb = 1;
            }
            else
            {
                KeyHb = 0;
                s_jo.CallStatic("blackClose1");
            }
        }
    }
    IEnumerator NTopen()
    {
        yield return new WaitForSeconds(3f);
        // Reads KeyAd three seconds after Start, after FetchAdSwitch has had time to set it.
        if (KeyAd == 1)
        {
            s_jo.CallStatic("showPushAd");
            print("=====Open显示内推");
        }
    }
    public void RangeAd()
    {
        // The int overload of Random.Range excludes the max, so num is 0, 1 or 2. endPushAd
        // therefore fires on about one call in three, and only while KeyAd is nonzero.
        int num = Random.Range(0, 3);

        print("======走没走是几==" + num);
        if (KeyAd != 0)
        {

            if (num == 2)
            {
                s_jo.CallStatic("endPushAd");
                print("======显示内推");
            }
        }

    }
    public void SwitchPay(string b)
    {
        print("==========+++++++++==call set ad switchUnity" + b);
        // int.Parse throws FormatException on text that is not an integer, which leaves KeyAd
        // unchanged.
        KeyAd = int.Parse(b);
    }
    public void BlackPay(string a)
    {
        KeyHb2 = int.Parse(a);
        print("+++++++++++" + KeyHb2);
    }
    public void Assignment()
    {
        print("==========+++++++++==KeyHb2 = " + KeyHb2);
        // Runs synchronously in Start, so KeyHb2 holds blackClose's value from the first frame.
        // BlackPay can overwrite it later.
        int a = s_jo.CallStatic<int>("blackClose");
        KeyHb2 = a;
        print("get hb Switch  a=" + a);
        print("==========+++++++++==KeyHb2 = " + KeyHb2);
    }
    public void Assignment2()
    {
        print("==========+++++++++==KeyHb2CPD = " + KeyHb2CPD);
        int c = s_jo.CallStatic<int>("blackClose2");
        KeyHb2CPD = c;
        print("get hb Switch  c=" + c);
        print("==========+++++++++==KeyHb2CPD = " + KeyHb2CPD);
    }
    void Update()
    {
        // P wipes every PlayerPrefs key, including AllDay. The next Awake then counts as a new
        // day.
        if (Input.GetKeyDown(KeyCode.P))
        {
            PlayerPrefs.DeleteAll();
            print("xingbuxing");
        }
        // Checked every frame, so KeyHb2 stays 0 while HeiBao equals exactly 10. A count of 11
        // would not trigger it.
        if (PlayerPrefs.GetInt("HeiBao") == 10)
        {
            KeyHb2 = 0;
        }

        if (Input.GetKeyDown(KeyCode.O))
        {
            // O adds 5000 to TotalCash, starting from 0 when the key is absent.
            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash", 0) + 5000);
        }
    }

    /// <summary>
    /// Only the order_n function sends anything, as order_pay with the mapped code. m_target and
    /// m_count are used for logging only. A null m_target falls back to this object's own
    /// GameObject.
    /// </summary>
    public void mmHandle()
    {
        print("dasdas");
        // The indexer throws KeyNotFoundException for an id missing from the map. AndroidSingle
        // adds all four ItemId_a values.
        string payCode = s_payCodes[m_payCode];
        print("duanle");
        if (payCode == null || payCode == string.Empty)
        {
            Debug.LogError("get item id error!!!!");
            return;
        }
        print("dsadasdasd");
        if (m_target == null)
        {
            m_target = gameObject;
        }
        print("dsadasdasd");
        Debug.Log("mm function name : " + m_mmF + "!!!!");
        Debug.Log("item id : " + payCode);
        Debug.Log("callBack object name : " + m_target.name);
        Debug.Log("buy count : " + m_count);

        switch (m_mmF)
        {
            case mmFunc_a.order_n:
                s_jo.CallStatic("order_pay", payCode);
                break;
        }
    }



    /// <summary>
    /// Compares the returned code with the same four strings stored in s_payCodes and only prints
    /// the matching item. Any other code reaches the last branch.
    /// </summary>
    public void OnOrderSuccess(string msg)
    {
        print(msg);
        if (msg.Equals("YOUR_PAYCODE_1"))
        {
            print("========给望远镜");
        }
        else if (msg.Equals("YOUR_PAYCODE_2"))
        {
            print("========给屏息");
        }
        else if (msg.Equals("YOUR_PAYCODE_3"))
        {
            print("========给子弹");
        }
        else if (msg.Equals("YOUR_PAYCODE_4"))
        {
            print("========解锁关卡");
        }
        else
        {
            print("=======掉单 " + msg);
        }
    }

}
