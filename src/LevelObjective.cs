/*
 * Fills an objective panel's objective and reward texts, and wires its close button to hide the
 * panel.
 */
using UnityEngine;
using UnityEngine.UI;
using lansaLor;
using UnityEngine.SceneManagement;

public class LevelObjective : MonoBehaviour {

    public GameObject _panel;
    public Text _objectiveTxt;
    public Text _rewardTxt;
    public Button CloseBtn;

    public void setObjectivePanel(string obj, string reward, int levelNo)
    {
        _objectiveTxt.text = obj;
        _rewardTxt.text = reward;
    }

    void OnEnable()
    {
        // Clearing the listeners first keeps repeated enables from stacking duplicate close
        // handlers.
        CloseBtn.onClick.RemoveAllListeners();
        CloseBtn.onClick.AddListener(() => ClosingPanel());
    }

    void ClosingPanel()
    {
        this.gameObject.SetActive(false);
    }
}
