/*
 * A mission step that hides its view on init. Shortly after starting, it activates the player car
 * and moves it to this node's position and rotation, then completes and starts the next nodes.
 */
using UnityEngine;

public class SetCarPositionNode : MissionNode
{
    public GameObject view;

    //初始化
    public override void MissionInit()
    {
        view.SetActive(false);
        base.MissionInit();
    }

    //开始任务
    public override void MissionStart()
    {
        base.MissionStart();
        Invoke("SetCarPosition",0.1f);
    }

    private void SetCarPosition()
    {
        Transform car = FindObjectOfType<CarParkGameRule>().userCar.transform;
        car.gameObject.SetActive(true);
        car.position = transform.position;
        car.eulerAngles = transform.eulerAngles;
        MissionComplete();
    }

    //任务完成
    public override void MissionComplete()
    {
        base.MissionComplete();
        StartNextNodes();
    }
}
