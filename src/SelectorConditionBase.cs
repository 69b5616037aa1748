using UnityEngine;

/// <summary>
/// Base of the Selector*Condition components: each culls the results of the GameObjectSelector
/// beside it.
/// </summary>
public class SelectorCondition : MonoBehaviour
{
    public GameObjectSelector targetSelector;

    public virtual void Reset()
    {
        targetSelector = GetComponent<GameObjectSelector>();
    }

    public virtual void CullResult()
    {
    }
}
