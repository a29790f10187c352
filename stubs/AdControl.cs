// Stand-in for the ad service: no ads are served here, so ShowAd stays false unless a test sets it;
// each spot request is counted and printed.
using System;

public class AdControl
{
    public void ShowSpot()
    {
        spotRequests++;
        Console.WriteLine("ad: spot requested");
    }

    public static readonly AdControl Instance = new AdControl();

    public bool ShowAd = false;
    public int spotRequests;
}
