/*
 * A mission step for parking. Starting it shows the parking area. ParkOK hides the area, restores
 * the car and plays interlude 1. Half a second later DeBus takes the current person from
 * CarParkGameRule and walks them along the target's list2 points. Two timers follow: after 2 s the
 * person is destroyed, and after 3 s the score check may complete the mission. ParkOK stores
 * targetobj for DeBus, and DeBus stores NowPeople for HidePeople.
 */
using DG.Tweening;
using UnityEngine;

public class ParkCarNode : MissionNode
{
    //目标停车区域
    public ParkArea parckAre;

    //下车点列表
    public Transform[] debuspos;

    //当前的人物
    DancePeople NowPeople;

    //当前位置信息
    GameObject targetobj;


    //初始化
    public override void MissionInit()
    {
        base.MissionInit();
        parckAre.gameObject.SetActive(false);
    }

    //开始任务
    public override void MissionStart()
    {
        base.MissionStart();
        parckAre.gameObject.SetActive(true);
    }

    //成功停车
    public void ParkOK(GameObject obj)
    {
        CarParkGameRule.single.RecoverNowCarPosition();
        Debug.Log("下车动画");
        CarParkGameRule.single.PlayInterlude(1);
        parckAre.gameObject.SetActive(false);
        // Invoke cannot pass arguments, so the target is kept in a field for DeBus to read when it
        // runs 0.5 s later.
        targetobj = obj;
        Invoke("DeBus", 0.5f);
    }

    //打开车门，下人，播放镜头
    public void DeBus()
    {
        BusRoadInfo brInfo = targetobj.GetComponent<BusRoadInfo>();
        //获取object内预设的人物
        NowPeople = CarParkGameRule.single.NowPeople;
        NowPeople.isWait = false;
        Debug.Log("显示人物" + Time.time);
        // Detaching the person means it no longer follows its former parent while it walks.
        NowPeople.transform.parent = null;
        //已知人物预备点，走动
        NowPeople.transform.position = brInfo.list2[0].position;
        NowPeople.WalkToTarget(brInfo.list2);
        // The rule's reference is cleared after being copied, so HidePeople destroys the person
        // through this node's own field.
        CarParkGameRule.single.NowPeople = null;

        DOVirtual.DelayedCall(1, () =>
        {
            CarParkGameRule.single.PlayInterlude(2);
        });

        NowPeople.PlayBayAudio();

        // These timers are measured from DeBus: the camera reset and destroy happen at 2 s, and
        // the score check at 3 s, after the person is gone.
        Invoke("CheckScore", 3);
        Invoke("HidePeople", 2);
    }

    private void Update()
    {

        if (isActive && parckAre.succeed)
        {
        }
    }


    //任务完成
    public override void MissionComplete()
    {
        parckAre.gameObject.SetActive(false);
        // Completing the mission gives car control back before the next nodes start.
        CarParkGameRule.single.userCar.canControl = true;

        //我们的完成代码
        base.MissionComplete();
        Debug.Log("开始下个关卡:" + Time.time);
        StartNextNodes();
    }

    public void HidePeople()
    {
        CarParkGameRule.single.ResetInitCamera();
        Destroy(NowPeople.gameObject);
    }

    private void CheckScore()
    {
        if (CarParkGameRule.single.AddScore())
        {
            MissionComplete();
        }
    }
}
