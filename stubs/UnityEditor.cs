// Stand-in for the Unity editor's selection: the objects a user has selected.
namespace UnityEditor
{
    public static class Selection
    {
        public static UnityEngine.Object[] objects = new UnityEngine.Object[0];
    }
}
