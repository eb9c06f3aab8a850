// Stand-in for the ad service: it shows nothing, prints each interstitial request and counts it.
using System;

public class DMAD
{
    /// <summary>A new instance, and so a new count, after each Host.Reset.</summary>
    public static DMAD Instance { get; internal set; } = new DMAD();

    public int interstitials;

    public void ShowInterstitial(string placement)
    {
        interstitials++;
        Console.WriteLine("Interstitial requested: " + placement);
    }
}
