using UnityEngine;
using UnityEngine.UI;

namespace lansaLor.Ads
{
    /// <summary>
    /// Holds the canvas with the dialogue box that the store and the HUD show their messages in.
    /// </summary>
    public class AdsManager : MonoBehaviour
    {
        public static AdsManager Instance;

        public GameObject canvas;
        public GameObject dialogueBox;
        public Text titleTxt;
        public Text messageTxt;
        public Button[] dialogueBtns;
        public Text[] dialogueBtnTxts;

        void Awake()
        {
            Instance = this;
            // Either button closes the box.
            foreach (Button btn in dialogueBtns)
            {
                btn.onClick.AddListener(() => dialogueBox.SetActive(false));
            }
        }

        public void ShowDialogueBox(string title, string message, string firstBtn, string secondBtn)
        {
            titleTxt.text = title;
            messageTxt.text = message;
            dialogueBtnTxts[0].text = firstBtn;
            dialogueBtnTxts[1].text = secondBtn;
            dialogueBox.SetActive(true);
        }

        /// <summary>
        /// Puts the canvas under parent, so the dialogues show over that screen.
        /// </summary>
        public void setCanvasParent(GameObject parent)
        {
            canvas.transform.SetParent(parent.transform);
        }
    }
}
