// Stand-in for the native rate-us plug-in (AppNative, AStormNative). It is compiled into the game's Assets.csproj
// (Compile Include="../stubs/RateUsPopUp/**/*.cs"), because its callback type MessageState lives in Assets.
// No popup shows here: nobody answers it unless a test calls AStormNative.TestOnlyAnswerRateUsPopUp.
using System;
using System.Collections.Generic;

namespace Assets.RateUsPopUp
{
    public sealed class NativePopUp
    {
        public string Title, Message, RateText, RemindText, DeclineText;
    }

    public static class AppNative
    {
        public static readonly List<NativePopUp> ShownPopUps = new List<NativePopUp>();
        public static int StoreOpenCount { get; private set; }

        public static NativePopUp ShowRateUsPopUp(string title, string message, string rate, string remind, string declined)
        {
            var popUp = new NativePopUp
            {
                Title = title, Message = message, RateText = rate, RemindText = remind, DeclineText = declined
            };
            ShownPopUps.Add(popUp);
            return popUp;
        }

        public static void OpenStore()
        {
            StoreOpenCount++;
        }
    }

    public static class AStormNative
    {
        public static event Action<MessageState> onRateUSPopupComplete;

        // Test hook: the player's answer to the popup shown last.
        public static void TestOnlyAnswerRateUsPopUp(MessageState state)
        {
            var handler = onRateUSPopupComplete;
            if (handler != null)
                handler(state);
        }
    }
}
