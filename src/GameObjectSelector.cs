/*
 * Select clears results and walks this object and all its descendants depth-first. It adds each
 * component whose own type or a base type has the short name in targetTypeName, once per component
 * because of the break. GetSelectedTypeObject does not touch results: it keeps the editor's
 * Selection.objects that are of type T.
 */
using UnityEngine;
using UnityEditor;
using System.Collections.Generic;

/// <summary>
/// Collects the components named by targetTypeName under this object, for the conditions beside
/// it to cull.
/// </summary>
public class GameObjectSelector : MonoBehaviour
{
    public string targetTypeName = "Transform";
    public List<Component> results = new List<Component>();

    [ContextMenu("Select")]
    public void Select()
    {
        results = new List<Component>();
        Collect(transform);
    }

    void Collect(Transform parent)
    {
        foreach (Component component in parent.GetComponents<Component>())
        {
            // Short names are compared, so a subclass of Renderer still matches Renderer.
            for (System.Type type = component.GetType(); type != null; type = type.BaseType)
            {
                if (type.Name == targetTypeName)
                {
                    results.Add(component);
                    break;
                }
            }
        }
        for (int i = 0; i < parent.childCount; i++)
            Collect(parent.GetChild(i));
    }

    public static List<T> GetSelectedTypeObject<T>() where T : UnityEngine.Object
    {
        List<T> list = new List<T>();
        foreach (UnityEngine.Object selected in Selection.objects)
        {
            if (selected is T)
                list.Add((T)selected);
        }
        return list;
    }
}
