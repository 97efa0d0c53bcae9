/*
 * Pause panel that loads the saved aim sensitivity into its label and marks the game paused on
 * enable. Slider changes are saved to PlayerPrefs and passed to the mouse look.
 */
using UnityEngine;
using UnityEngine.UI;
using lansaLor;
using UnityEngine.SceneManagement;

public class LevelPause : MonoBehaviour {

    public SmoothMouseLook mouseLook;

    public Slider SenSlider;

    public Text senTxt;

    public float currentSen;
        

    void OnEnable()
    {
        mouseLook = FindObjectOfType<SmoothMouseLook>();
        // On first run SensAim defaults to 3, shown as "3.0".
        if (!PlayerPrefs.HasKey("SensAim"))
            PlayerPrefs.SetFloat("SensAim", 3f);

        currentSen = PlayerPrefs.GetFloat("SensAim");
        senTxt.text = currentSen.ToString("0.0");
        GameManager.instance.gameState = GameState.Paused;
    }


    /// <summary>
    /// The saved value is read back for display with one decimal, so 2.46 shows as "2.5"; mouseLook
    /// comes from OnEnable's search.
    /// </summary>
    public void updateSliderValue(float value)
    {
        PlayerPrefs.SetFloat("SensAim", value);
        currentSen = PlayerPrefs.GetFloat("SensAim");
        senTxt.text = currentSen.ToString("0.0");
        mouseLook.setSens(currentSen);
    }
}
