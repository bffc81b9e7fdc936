// Stand-in for the game's ad service wrapper (MoPub / PlayHaven ads): no ads are served; each call prints one line.
using System;

public static class AdManager
{
    public static void LoadMopub() => Console.WriteLine("ads: load mopub ad");
    public static void ShowMopub() => Console.WriteLine("ads: show mopub ad");
    public static void ShowPHContent(string placement) => Console.WriteLine($"ads: show playhaven content {placement}");
}
