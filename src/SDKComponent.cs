using UnityEngine;

/// <summary>
/// A component that the store and the rewarded ad answer through SDKManager.
/// </summary>
public class SDKComponent : MonoBehaviour
{
    public virtual void BuySucceeded()
    {
    }

    public virtual void OnRewardAdCompleted()
    {
    }
}
