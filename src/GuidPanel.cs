/*
 * Guide panel whose OK button hides itself and then starts a fresh game through ControlPanel's
 * shared instance.
 */
using UnityEngine;

public class GuidPanel : MonoBehaviour
{
    public UIEventListener okButtonListener;

    void Start()
    {
        okButtonListener.onClick = OnOkButtonClick;
    }

    void Update()
    {

    }

    void OnOkButtonClick(Object go)
    {
        gameObject.SetActive(false);
        ControlPanel.instance.RestartGame();
    }

}
