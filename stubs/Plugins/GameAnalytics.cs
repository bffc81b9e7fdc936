// Stand-in for the GameAnalytics SDK's native wrapper and enums (its GA_Business/GA_Design/GA_Error front ends sit
// in src/GameAnalyticsSDK): nothing is sent; each event prints one line.
using System;

namespace GameAnalyticsSDK
{
    public enum GAErrorSeverity { Undefined, Debug, Info, Warning, Error, Critical }
    public enum GAProgressionStatus { Undefined, Start, Complete, Fail }

    namespace Wrapper
    {
        public static class GA_Wrapper
        {
            public static void AddBusinessEvent(string currency, int amount, string itemType, string itemId, string cartType) =>
                Console.WriteLine($"analytics: business {currency} {amount} {itemType}:{itemId} cart {cartType}");
            /// <summary>
            /// The receipt, store signature and signature are neither checked nor printed here,
            /// whereas the SDK sends the receipt with the business event so that it can be
            /// validated.
            /// </summary>
            public static void AddBusinessEventWithReceipt(string currency, int amount, string itemType, string itemId, string cartType, string receipt, string store, string signature) =>
                Console.WriteLine($"analytics: business {currency} {amount} {itemType}:{itemId} cart {cartType} store {store}");
            public static void AddDesignEvent(string eventName) => Console.WriteLine($"analytics: design {eventName}");
            public static void AddDesignEvent(string eventName, float eventValue) => Console.WriteLine($"analytics: design {eventName} {eventValue}");
            public static void AddProgressionEvent(GAProgressionStatus status, string progression01, string progression02, string progression03) =>
                Console.WriteLine($"analytics: progression {status} {progression01}:{progression02}:{progression03}");
            public static void AddProgressionEventWithScore(GAProgressionStatus status, string progression01, string progression02, string progression03, int score) =>
                Console.WriteLine($"analytics: progression {status} {progression01}:{progression02}:{progression03} score {score}");
            public static void AddErrorEvent(GAErrorSeverity severity, string message) => Console.WriteLine($"analytics: error {severity} {message}");
        }
    }
}
