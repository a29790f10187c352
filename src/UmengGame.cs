/*
 * Starts analytics with an app key and channel name and reports scores as the user level.
 */
using Umeng;
using UnityEngine;

public class UmengGame : MonoBehaviour 
{
    void Start()
    {
        Analytics.StartWithAppKeyAndChannelId("YOUR_UMENG_APP_KEY", enChannel.BaiDu91.ToString());
    }
    public static void DoGameEnd(int score)
    {
        GA.SetUserLevel(score);
    }
}
