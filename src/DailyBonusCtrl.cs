using System;
using UnityEngine;

/// <summary>
/// The daily bonus panel: days already claimed show as got, today's day plays and pays, and today
/// is recorded as claimed.
/// </summary>
public class DailyBonusCtrl : MonoBehaviour
{
    public DayItem[] days;

    public static bool IsGot()
    {
        return PlayerPrefs.GetString("DailyBonusDate") == DateTime.Today.ToString("yyyy-MM-dd");
    }

    void Start()
    {
        int count = PlayerPrefs.GetInt("DailyBonusCount") % days.Length;
        for (int i = 0; i < count; i++)
            days[i].SetToHasGet();
        days[count].ShowAnimate();
        PlayerPrefs.SetInt("DailyBonusCount", count + 1);
        PlayerPrefs.SetString("DailyBonusDate", DateTime.Today.ToString("yyyy-MM-dd"));
    }
}
