/*
 * Button that runs the base click handling, then pops its m_ViewState UI.
 */
using UnityEngine;
using UIFrame;

public class CnBtn : GameButton
{
    public override void MyOnClick()
    {
      
        base.MyOnClick();
        UIManager.Instance.PopUI(m_ViewState);
    }

}
