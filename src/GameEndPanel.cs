/*
 * Hides the end text when ads are off and requests an ad spot on enabling; restart restarts
 * through ControlPanel, then hides this panel.
 */
using UnityEngine;

public class GameEndPanel : MonoBehaviour
{
    void Start()
    {
        restartListener.onClick = OnRestartClick;
    }

    void Update()
    {

    }

    void OnEnable()
    {
        if (AdControl.Instance.ShowAd == false)
        {
            endTextLabel.gameObject.SetActive(false);
        }

        AdControl.Instance.ShowSpot();
    }
    void OnRestartClick(Object go)
    {
        ControlPanel.instance.RestartGame();
        gameObject.SetActive(false);
    }

    public UIEventListener restartListener;

    public UILabel endTextLabel;
}
