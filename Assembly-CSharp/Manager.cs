/*
 * Keeps the game clock, stored as DateTime.ToBinary text in the CurrentTime file. Start loads it,
 * and a repeating invoke adds one game minute per tick. Quitting or pausing saves the clock along
 * with the stats. NextDay and WaitTillMonday jump to 09:00 on a later day and save right away.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.IO;
using System.Globalization;

public class Manager : MonoBehaviour {

    Calendar cal;

    public DateTime DT;
    public Text Timer;

    public float SpeedMultiplier;

    // Use this for initialization
    void Start () {
        // The file must exist here; Menu writes it on a new game and enables Continue only when
        // the file is present.
        DT = DateTime.FromBinary(Convert.ToInt64(File.ReadAllText(Application.persistentDataPath + "/CurrentTime")));
        UpdateTimer();
        // One game minute every 0.25 s is four minutes per real second; Start2XTime halves the
        // interval to give eight.
        InvokeRepeating("TimePass", 1f, 0.25f);
        SpeedMultiplier = 1;
    }

    // Update is called once per frame
    void Update () {
		
	}

    void TimePass()
    {
        DT = DT.AddMinutes(1);
        UpdateTimer();
    }

    void UpdateTimer()
    {
        Timer.text = DT.ToString("dddd,MMMM dd yyyy hh:mm tt ", CultureInfo.InvariantCulture);
    }

    public void StopTime()
    {
        // Cancels every invoke on this component, which here is only the TimePass repeat.
        CancelInvoke();
    }

    public void StartTime()
    {
        CancelInvoke();
        InvokeRepeating("TimePass", 1f, 0.25f);
    }

    public void Start2XTime()
    {
        CancelInvoke();
        InvokeRepeating("TimePass", 1f, 0.125f);
    }


    void OnApplicationQuit()
    {
        OvalOfficeController.OOC.SaveStats();
        File.WriteAllText(Application.persistentDataPath + "/CurrentTime", DT.ToBinary().ToString());
    }

    void OnApplicationPause()
    {
        OvalOfficeController.OOC.SaveStats();
        File.WriteAllText(Application.persistentDataPath + "/CurrentTime", DT.ToBinary().ToString());
    }

    public void NextDay()
    {
        // From Monday to Thursday the clock moves to 09:00 the next day, so Tuesday 17:30 becomes
        // Wednesday 09:00; Friday through Sunday call SpawnWeekend instead.
        if (DT.DayOfWeek != DayOfWeek.Friday && DT.DayOfWeek != DayOfWeek.Saturday && DT.DayOfWeek != DayOfWeek.Sunday)
        {
            DT = DT.AddDays(1);
            OvalOfficeController.OOC.day++;
            DT = new DateTime(DT.Year, DT.Month, DT.Day, 9, 0, 0, CultureInfo.InvariantCulture.Calendar);
            File.WriteAllText(Application.persistentDataPath + "/CurrentTime", DT.ToBinary().ToString());
            OvalOfficeController.OOC.IncreaseHealth(10);
            // Requests a decrease of 75% of current stress, for example 30 at a stress of 40.
            OvalOfficeController.OOC.DecreaseStress(OvalOfficeController.OOC.Stress * .75f);
        }
        else
        {
            OvalOfficeController.OOC.SpawnWeekend();
        }
    }

    public void WaitTillMonday()
    {
        DT = DT.AddDays(1);
        OvalOfficeController.OOC.day++;
        if (DT.DayOfWeek == DayOfWeek.Monday)
        {

            DT = new DateTime(DT.Year, DT.Month, DT.Day, 9, 0, 0, CultureInfo.InvariantCulture.Calendar);
            File.WriteAllText(Application.persistentDataPath + "/CurrentTime", DT.ToBinary().ToString());

        }   
        else
        {
            // Recurses one day at a time and adds to the day count at each step. From Friday it
            // passes Saturday and Sunday and stops on Monday after three steps; called on a
            // Monday, it steps through a full week.
            WaitTillMonday();
        }
    }

}
