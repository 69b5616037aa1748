/*
 * Runs one passenger-pickup step of a mission. On start it shows the parking zone and spawns a
 * random passenger prefab at a random spawn point. It then plays a taxi call every 3 seconds while
 * the player car is near. ParkOK receives the parked car, stops the calls and walks the passenger
 * to it. Timed callbacks then greet, seat the passenger in the car and complete the mission, which
 * gives control back to the player car. ParkOK sets carinfo, which must exist before HidePeople
 * runs.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;

public class PassengerNode : MissionNode
{
    public ParkArea parkAre;
    public List<GameObject> Peoples = new List<GameObject>();
    public List<Transform> peopleCreatePos = new List<Transform>();
    public DancePeople NowPeople;
    public bool isGet = false;
    private bool isDownEnd = false;
    private BusRoadInfo carinfo;
    private GameObject userCar;
    // initialization
    public override void MissionInit()
    {
        base.MissionInit();
        parkAre.gameObject.SetActive(false);
    }

    // start a Mission
    public override void MissionStart()
    {
        base.MissionStart();
        parkAre.gameObject.SetActive(true);
        RandomCreatePeople();
        NowPeople.GetComponent<Animator>().CrossFade("IdleStand", 0.1f);
        NowPeople.GetComponent<Animator>().CrossFade("IdleCheer", 0.1f);
        NowPeople.isWait = true;
        // The first call comes after 1 second, then every 3 seconds, until ParkOK cancels it by
        // the same method name.
        InvokeRepeating("PlayTaxi",1,3);

    }
    
    private void PlayTaxi() {
        // 15 is a world-space distance between this node and the player's car; beyond it no call
        // is played.
        if(Vector3.Distance(this.transform.position,CarParkGameRule.single.userCar.transform.position)<15)
        NowPeople.PlayTaxiAudio();
    }
    public void ParkOK(GameObject obj)
    {
        CancelInvoke("PlayTaxi");
        CarParkGameRule.single.RecoverNowCarPosition();
        userCar = obj;
        parkAre.gameObject.SetActive(false);
        carinfo = obj.GetComponent<BusRoadInfo>();
        NowPeople.WalkToTarget(carinfo.list);
        // The greeting runs 0.5 s after parking, the seating 1 s later and completion 2 s after
        // the greeting.
        Invoke("PlayWalke",0.5f);
        CarParkGameRule.single.NowPeople = NowPeople;
    }

    
    void PlayWalke() {
        NowPeople.PlayHelloAudio();
        CarParkGameRule.single.PlayInterlude(2);
        Invoke("HidePeople", 1);
        DOVirtual.DelayedCall(2,MissionComplete);
    }
    void ShowPeople() {
        NowPeople.transform.localScale = Vector3.one;
        NowPeople.gameObject.SetActive(true);
    }
    void HidePeople() {
        NowPeople.isWait = false;
        // Parenting to a random seat and zeroing the local position makes the passenger ride along
        // with the car.
        Transform tempT = carinfo.list3[Random.Range(0, carinfo.list3.Length)];
        NowPeople.transform.parent = tempT;
        NowPeople.transform.localPosition = Vector3.zero;
        NowPeople.transform.rotation = tempT.rotation;
        NowPeople.GetComponent<Animator>().CrossFade("BenchSittingIdle", 0.1f);
        NowPeople.walkToTarget = false;
    }
    void RandomCreatePeople() {
        Transform tempTrans = peopleCreatePos[Random.Range(0, peopleCreatePos.Count)];
        NowPeople = Instantiate(Peoples[Random.Range(0,Peoples.Count)],tempTrans.position,tempTrans.rotation).GetComponent<DancePeople>();
    }
    // over Mission
    public override void MissionComplete()
    {
        CarParkGameRule.single.ResetInitCamera();
        MasterAudio.PlaySound("BodyConnect");
        base.MissionComplete();
        StartNextNodes();
        CarParkGameRule.single.userCar.canControl = true;
        Debug.Log("运行结束");
    }
}
