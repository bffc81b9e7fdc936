// Stand-in for the Google Play Games sign-in / leaderboard wrapper: nobody is ever signed in; each call prints one line.
using System;

public static class PlayServicesManager
{
    public static bool isSignedIN()
    {
        Console.WriteLine("signin: is signed in: no");
        return false;
    }
    public static void SignIn() => Console.WriteLine("signin: sign in: not signed in");
    public static void ShowLeaderboard() => Console.WriteLine("signin: show leaderboard: not signed in");
}
