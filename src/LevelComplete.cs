/*
 * Shows the selected level's cash reward on this panel each time it is enabled, with SelectedLevel
 * read from PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelComplete : MonoBehaviour
{
    public Text CashReward;
    private void OnEnable()
    {
        CashReward.text = GameData.Instance.getSelectedLevel(0, PlayerPrefs.GetInt("SelectedLevel")).getReward().ToString();
    }
}
