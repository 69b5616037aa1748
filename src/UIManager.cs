using UnityEngine;

namespace UIFrame
{
    public class UIManager
    {
        public static UIManager Instance = new UIManager();

        // Closes the view of that name.
        public void PopUI(string view)
        {
            GameObject.Find(view).SetActive(false);
        }
    }
}
