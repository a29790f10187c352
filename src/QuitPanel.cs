/*
 * Quit confirmation dialog: Awake fills its label from the Chinese entry of the config language
 * table, the quit button exits the application and cancel just hides the panel.
 */
using UnityEngine;

public class QuitPanel : MonoBehaviour
{
    void Awake()
    {
        quitLabel.text = GameConfig.Instance.Languages[enLanguage.Chinese][enGameString.QuitText];
    }

    void Start()
    {
        quitButtonListener.onClick = OnQuitClick;
        cancleButtonListener.onClick = OnCancleClick;
    }

    void Update()
    {
    }

    void OnEnable()
    {

    }

    void OnQuitClick(Object go)
    { 
        Application.Quit();
    }

    public void OnCancleClick(Object go)
    {
        gameObject.SetActive(false);
    }

    public UIEventListener quitButtonListener;

    public UIEventListener cancleButtonListener;

    public UILabel quitLabel;
}
