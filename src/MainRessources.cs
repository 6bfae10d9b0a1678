/*
 * Holds the global resources and updates them once every 250 physics steps. On each such tick it
 * sums data, money, experience and police from every Room-tagged object and levels up past 100 XP.
 * Past 100 police it launches the bullet-hell scene. It charges worker salaries every sixth tick
 * and redraws the HUD. Room.getMoneyGain refreshes Room.hasWorker, so the XP and police checks
 * read the current worker state.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainRessources : MonoBehaviour
{
    public int Money = 100000, Level = 1, Daten = 100, Experience, Polizei, PolizeiLvL;
    int gehaltticks = 1;
    public GameObject camera;
    public GameObject zoom;
    bool blocked = false;
    int ticks = 1;
    // Start is called before the first frame update
    void Start()
    {

    }

    void FixedUpdate()
    {

        // ticks counts 1 to 250. Only the step that finds 250 resets it and runs the rest, so the
        // body runs once per 250 FixedUpdates, which is 5 s at Unity's default 0.02 s step.
        if (ticks == 250)
        {
            ticks = 1;
        }
        else
        {
            ticks++;
            return;
        }
        Daten = 0;
        //CALCULATE DATA MONEY from all Rooms
        List<GameObject> rooms = new List<GameObject>(GameObject.FindGameObjectsWithTag("Room"));

        for (int i = 0; i < rooms.Count; i++)
        {
            Room room = rooms[i].GetComponent<Room>();
            Daten += room.Daten;
            // The boosted gain is cut down to an int: a gain of 7 with a multiplier of 1.5 gives
            // 10.5 and adds 10.
            Money += (int)(room.getMoneyGain() * room.currentMultiplicator);
            if (room.hasWorker)
            {
                Experience += room.XP;
            }
            if (room.hasWorker)
            {
                Polizei += room.Polizei;
            }
        }
        //LVL up

        if (Experience > 100)
        {
            // At most one level per tick, and the surplus carries over: 250 XP gives +1 level and
            // leaves 150.
            Experience -= 100;
            Level++;
        }


        //bullethell
        if (Polizei > 100)
        {
            // Police resets to 0 and the difficulty level rises each time this fires.
            runBulletHell(PolizeiLvL);
            Polizei = 0;
            PolizeiLvL += 1;
        }

        // gehaltticks starts at 1, so salaries are first paid on the 5th tick, when 6 wraps to 0,
        // and then on every 6th tick. Money can go negative.
        gehaltticks++;
        if (gehaltticks == 6)
            gehaltticks = 0;
        if (gehaltticks == 0)
        {

            //Euer gehalt
            GameObject[] Objects;


            Objects = GameObject.FindGameObjectsWithTag("Interact");
            for (int i = 0; i < Objects.Length; i++)
            {
                if (Objects[i].GetComponent<Worker>() == null)
                    continue;
                // Every Interact-tagged object with a Worker pays its Salary, whatever room it is
                // in.
                Money -= Objects[i].GetComponent<Worker>().Salary;
            }
        }
        // HUD UPDATE
        GameObject.Find("DatenBar").GetComponent<Bar>().setStatus(Daten/8f);
        // The bars count 8 as full for data and 100 as full for police and XP.
        GameObject.Find("Polizei").GetComponent<Bar>().setStatus(Polizei/100f);
        GameObject.Find("XP").GetComponent<Bar>().setStatus(Experience/100f);
        GameObject.Find("Money").GetComponent<TextMesh>().text = Money + "$$$$";
        GameObject.Find("Level").GetComponent<TextMesh>().text = "lvl " + Level;
    }

    bool runBulletHell(int pLvL)
    {
        // This runs if no bullet-hell has started yet, or if the main camera has been switched
        // back on. blocked is never cleared here. The method returns true in every case.
        if (!blocked || camera.activeSelf)
        {
            blocked = true;
            camera.SetActive(false);
            zoom.SetActive(false);
            GameObject.Find("Player1").GetComponent<PlayerController>().disabled = true;
            SceneManager.LoadScene("BulletHell", LoadSceneMode.Additive);
        }
        return true;
        
    }
}
