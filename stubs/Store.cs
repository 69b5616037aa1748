// Stand-in for the app store and the rewarded-ad network. The store answers unpaid; only a
// test's own call sets answerPaid. A rewarded ad is always watched to its end.
using System;

public static class Store
{
    public static bool answerPaid;
    public static bool Buy(string productKey) { return answerPaid; }
}

public static class RewardedAd
{
    public static void Show(Action onFinished) { onFinished(); }
}
