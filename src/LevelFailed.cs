/*
 * Shows half the selected level's reward, rounded down, each time this panel is enabled; a reward
 * of 251 shows 125.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelFailed : MonoBehaviour
{
    public Text CashReward;
    private void OnEnable()
    {
        CashReward.text = Mathf.FloorToInt(GameData.Instance.getSelectedLevel(0, PlayerPrefs.GetInt("SelectedLevel")).getReward()/2).ToString();
    }
}
