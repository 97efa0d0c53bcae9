/*
 * Sets the UIUIUI panel active or inactive from KeyAd 1.5 s after start. LookVideo calls
 * XiaoMiVideo with "1", and Getzd adds five bullets.
 */
using UnityEngine;

public class GetBullet : MonoBehaviour {
    public GameObject UIUIUI;
    // Use this for initialization
    void Start () {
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
        //小米 视频播放
        AndroidCall.s_jo.CallStatic("XiaoMiVideo", "1" );
    }
    public void Getzd()
    {
        WeaponBehavior.Instance.bulletsLeft += 5;
        // The label is rebuilt from clipBullet and totalBullets, not from bulletsLeft.
        GunDataManager.Instance.GunBullets.text = GunDataManager.Instance.clipBullet.ToString() + "/" + GunDataManager.Instance.totalBullets.ToString();

        print("======给子弹");
    }
}
