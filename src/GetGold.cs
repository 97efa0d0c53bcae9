using UnityEngine;

public class GetGold : MonoBehaviour {

    public GameObject UIUIUI;
    // Use this for initialization
    void Start () {
        // The delay lets the native ad switch arrive before KeyAd is read.
        Invoke("JiLi_AD", 1.5f);
    }
    public void JiLi_AD()
    {
        if (AndroidCall.Instance.KeyAd != 0)
        {
            UIUIUI.SetActive(true);
            
        }
        else
        {
            UIUIUI.SetActive(false);
        }
    }
    public void LookVideo()
    {

        AndroidCall.s_jo.CallStatic("XiaoMiVideo", "2" );
    }
    /// <summary>
    /// Adds 100 to the TotalCash key, the cash that the store shows.
    /// </summary>
    public void GetDongXi()
    {
        PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") + 100);
        StoreUIManager.Instance.TotalPlayerCashTxt.text = PlayerPrefs.GetInt("TotalCash").ToString();
        print("======给金币");
    }
}
