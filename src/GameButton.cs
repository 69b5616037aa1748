using UnityEngine;

namespace UIFrame
{
    /// <summary>
    /// A button that belongs to the view named by m_ViewState.
    /// </summary>
    public class GameButton : MonoBehaviour
    {
        public string m_ViewState;

        public virtual void MyOnClick()
        {
        }
    }
}
