/// <summary>
/// Hands the store's and the rewarded ad's answers back to the component that asked.
/// </summary>
public class SDKManager
{
    static SDKManager single;

    public static SDKManager Instance()
    {
        if (single == null)
            single = new SDKManager();
        return single;
    }

    public void BillItem(SDKComponent target, string key)
    {
        if (Store.Buy(key))
            target.BuySucceeded();
    }

    public void WatchRewardAd(SDKComponent target)
    {
        RewardedAd.Show(target.OnRewardAdCompleted);
    }
}
