/*
 * Shows a free weapon trial panel when AndroidCall's KeyAd is nonzero. Each TryOut method sets one
 * weapon's PlayerPrefs key to 1, hides the panel and calls the activity's TableScreenAd with "0".
 * TryOut_Random picks one of the four at random.
 */
using System.Collections;
using UnityEngine;

public class FreeButtle : MonoBehaviour {
    public static FreeButtle Instance;
     public  GameObject FreeTrial;

    void Awake()
    {
        Instance = this;
    }
    // Use this for initialization
    IEnumerator Start () {
        // The 1.5 s wait outlasts AndroidCall's 0.5 s FetchAdSwitch delay, so KeyAd has been read
        // by the time it is checked. When KeyAd is 0 the panel is not touched and keeps its scene
        // state.
        yield return new WaitForSeconds(1.5f);
        if (AndroidCall.Instance.KeyAd != 0)
        {
            FreeTrial.SetActive(true); 
        }
        print("FreeTrial.SetActive" + FreeTrial.activeInHierarchy);
    }

    public void TryOut_MP5()
    {
        PlayerPrefs.SetInt("MP5", 1);
        FreeTrial.SetActive(false);
        print("=======MP5已解锁");
        AndroidCall.s_jo.CallStatic("TableScreenAd", "0");

    }

    public void TryOut_SHOTGUN()
    {
        PlayerPrefs.SetInt("Shotgun", 1);
        FreeTrial.SetActive(false);
        print("=======喷子已解锁");
        AndroidCall.s_jo.CallStatic("TableScreenAd", "0");

    }
    public void TryOut_M4()
    {
        PlayerPrefs.SetInt("M4Rifle", 1);
        FreeTrial.SetActive(false);
        print("=======M4已解锁");
        AndroidCall.s_jo.CallStatic("TableScreenAd", "0");

    }
    public void TryOut_AK()
    {
        PlayerPrefs.SetInt("AK47", 1);
        FreeTrial.SetActive(false);
        print("=======AK47已解锁");
        AndroidCall.s_jo.CallStatic("TableScreenAd", "0");

    }
    public void TryOut_Random()
    {
        // The int overload of Random.Range excludes 4, so num is 0 to 3. Each value maps to one
        // weapon, and the default case never runs.
        int num = Random.Range(0, 4);
        switch (num)
        {
            case 0:
                TryOut_MP5(  );
                break;
            case 1:
                TryOut_SHOTGUN( );
                break;
            case 2:
                TryOut_M4(  );
                break;
            case 3:
                TryOut_AK();
                break;
            default:
                break;
        }

    }
}
