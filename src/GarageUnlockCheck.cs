/*
 * Shows hints for the car currently in the garage: one when a locked paint is affordable, one for
 * a locked wheel, and one for an upgrade. Update counts a timer down and calls FreshState, which
 * rereads the user's money and the current car, sets each hint and restarts the timer, so the
 * hints are checked about every freshInterval seconds.
 */
using UnityEngine;
using System.Collections.Generic;
public class GarageUnlockCheck : MonoBehaviour
{
    public Garage targetGarage;
    public GameObject paintUnlockAvailable;
    public GameObject tyreUnlockAvailable;
    public GameObject upgradeAvailable;
    public float freshInterval = 0.2f;
    /// <summary>
    /// Update only counts while this is at least 0, so the starting value of 0 makes the first
    /// frame refresh at once.
    /// </summary>
    public float freshLeftTime = 0;
    public GameDataEditor.GDEUserDataData userData;
    public int preCoinCount = -1;
    public GameDataEditor.GDECarData preCarData;
    public void FreshState()
    {
        freshLeftTime = freshInterval;
        userData = Main.Sington().GetUserData();
        preCarData = targetGarage.GetNowCar();
        preCoinCount = userData.money;
        // A hint shows only when the car itself is unlocked, whatever the money.
        paintUnlockAvailable.SetActive(CheckItemUnlock(preCarData.paint_list, preCoinCount) && preCarData.isunlcok);
        tyreUnlockAvailable.SetActive(CheckItemUnlock(preCarData.wheel_list, preCoinCount) && preCarData.isunlcok);
        upgradeAvailable.SetActive(CheckUpgrade(preCarData, preCoinCount) && preCarData.isunlcok);

    }
    public bool CheckUpgrade(GameDataEditor.GDECarData targetCar, int coinCount)
    {
        bool isUpgradeAvailable = false;
        // Level 5 is treated as the top level. For example, 300 coins with upDateMoney 250 at
        // nowLevel 3 gives true.
        if (targetCar.nowLevel != 5)
        {
            if (coinCount >= targetCar.upDateMoney)
                isUpgradeAvailable = true;
        }
        return isUpgradeAvailable;
    }
    bool CheckItemUnlock(List<GameDataEditor.GDEItemData> itemList, int coinCount)
    {
        bool isItemUnlockAvailable = false;
        for (int i = 0; i < itemList.Count; i++)
        {
            // True as soon as any locked item costs no more than coinCount. Unlocked items never
            // count, and an empty list gives false.
            if (!itemList[i].isunlcok)
                if (coinCount >= itemList[i].money)
                    isItemUnlockAvailable = true;
        }
        return isItemUnlockAvailable;
    }
    void Start()
    {
    }
    void Update()
    {

        if (freshLeftTime >= 0)
        {
            freshLeftTime -= Time.deltaTime;
            if (freshLeftTime <= 0)
            {
                FreshState();

            }
        }
    }
}
