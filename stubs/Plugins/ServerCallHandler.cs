// Stand-in for the client of the game's receipt-verification server and its status codes (ServerConstants).
// No server is reached: every receipt is refused, whatever it holds, and no SKU is confirmed. Each call prints one line.
using System;
using UnityEngine;

public static class ServerConstants
{
    public enum ResponceStatusCodes { Success, Failure }
}

public static class ServerCallHandler
{
    public static void VerifyInappPurchase(MonoBehaviour caller, string purchaseData, string signature, Action<ServerConstants.ResponceStatusCodes, string, string> callback)
    {
        Console.WriteLine("server: verify purchase: refused");
        callback(ServerConstants.ResponceStatusCodes.Failure, "purchase not verified", null);
    }

    public static void PrintMessageInLog(string message) => Debug.Log(message);
}
