// Stand-in for the Umeng analytics SDK: it keeps and prints what it is given.
using System;

namespace Umeng
{
    public class Analytics
    {
        public static void StartWithAppKeyAndChannelId(string appKey, string channelId)
        {
            Analytics.appKey = appKey;
            Analytics.channelId = channelId;
            Console.WriteLine("analytics: channel " + channelId);
        }

        public static string appKey;
        public static string channelId;
    }

    public class GA : Analytics
    {
        public static void SetUserLevel(int level)
        {
            userLevel = level;
            Console.WriteLine("analytics: user level " + level);
        }

        public static int userLevel;
    }
}
