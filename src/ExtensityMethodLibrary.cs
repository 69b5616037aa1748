/*
 * Relies on Unity's overloaded == treating destroyed objects as equal to null, and changes the
 * list in place.
 */
using System.Collections.Generic;

namespace ExtensityMethodLibrary
{
    public static class ExtensityMethod
    {
        // Removes null and destroyed items.
        public static void ClearNullItem<T>(ref List<T> list) where T : UnityEngine.Object
        {
            list.RemoveAll(item => item == null);
        }
    }
}
