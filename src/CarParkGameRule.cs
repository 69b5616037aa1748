using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The level's rule: inits its mission nodes and starts the first, holds the user's car, the
/// passenger on board and the score.
/// </summary>
public class CarParkGameRule : MonoBehaviour
{
    public static CarParkGameRule single;
    public RCCCarControllerV2 userCar;
    public DancePeople NowPeople;
    public List<MissionNode> nodes = new List<MissionNode>();
    public GameState state;
    public int score;
    // The camera cut playing; 0 is the player's own camera.
    public int interlude;

    void Awake()
    {
        single = this;
    }

    void Start()
    {
        foreach (MissionNode node in nodes)
            node.MissionInit();
        nodes[0].MissionStart();
    }

    public void RecoverNowCarPosition()
    {
        userCar.GetComponent<Rigidbody>().velocity = Vector3.zero;
        userCar.canControl = false;
    }

    public void PlayInterlude(int index)
    {
        interlude = index;
    }

    public void ResetInitCamera()
    {
        interlude = 0;
    }

    // A paused game scores nothing.
    public bool AddScore()
    {
        if (state == GameState.暂停)
            return false;
        score++;
        return true;
    }
}
