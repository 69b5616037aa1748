using System;

/// <summary>
/// The watch-ad button: its owner sets what a click and a finished ad do.
/// </summary>
public class RewardWatchAdButton : SDKComponent
{
    public Action finishWatchAdAction;
    public Action<RewardWatchAdButton> availableActionButton;

    public void OnClick()
    {
        availableActionButton(this);
    }

    public override void OnRewardAdCompleted()
    {
        finishWatchAdAction();
    }
}
