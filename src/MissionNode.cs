using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One step of a level's mission chain; completing it starts nextNodes.
/// </summary>
public class MissionNode : MonoBehaviour
{
    public bool isActive;
    public List<MissionNode> nextNodes = new List<MissionNode>();

    public virtual void MissionInit()
    {
        isActive = false;
    }

    public virtual void MissionStart()
    {
        isActive = true;
    }

    public virtual void MissionComplete()
    {
        isActive = false;
    }

    public void StartNextNodes()
    {
        foreach (MissionNode node in nextNodes)
            node.MissionStart();
    }
}
