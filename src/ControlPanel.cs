using UnityEngine;

/// <summary>
/// Runs a round: while it runs, the slap button plays a slap and each landed slap scores one. When
/// its time is up the score is reported and the end panel shows.
/// </summary>
public class ControlPanel : MonoBehaviour
{
    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        slapListener.onClick = OnSlapClick;
    }

    void Update()
    {
        if (mIsRunning == false)
        {
            return;
        }

        mRoundTime -= Time.deltaTime;
        if (mRoundTime <= 0)
        {
            mIsRunning = false;
            UmengGame.DoGameEnd(mScore);
            gameEndPanel.SetActive(true);
        }
    }

    void OnSlapClick(Object go)
    {
        if (mIsRunning)
        {
            roleControl.PlayShanErGuang();
        }
    }

    public void RestartGame()
    {
        mScore = 0;
        scoreLabel.text = mScore.ToString();
        mRoundTime = mRoundLength;
        mIsRunning = true;
    }

    public void ShanErGuang1()
    {
        mScore++;
        scoreLabel.text = mScore.ToString();
    }

    public void ShanErGuang2()
    {
        ShanErGuang1();
    }

    public static ControlPanel instance;

    public UIEventListener slapListener;
    public UILabel scoreLabel;
    public GameObject gameEndPanel;
    public RoleControl roleControl;

    private int mScore = 0;
    private float mRoundTime = 0;
    private bool mIsRunning = false;
    private float mRoundLength = 30;
}
