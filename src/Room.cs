/*
 * Economy data for one room, read by MainRessources on each resource tick. Money gain adds the
 * MoneyGain_i entry matching each worker's Name in MoneyGain_s, for up to Personal workers inside
 * the room's bounds. Finding workers also refreshes hasWorker. boost() starts a timed multiplier:
 * for boostDauer physics steps the multiplier is boostMultiplicator and the first child shakes.
 * Afterwards it returns to 1, the child snaps back and currentCooldown counts down.
 */
using System.Collections.Generic;
using UnityEngine;

public class Room : MonoBehaviour
{
    public int Personal = 1;
    public int Daten = 1;
    public int Polizei = 1;
    public int XP = 1;
    public string Name = "Default";

    public List<string> MoneyGain_s;
    public List<int> MoneyGain_i;

    public int boostCost = 1;
    public float boostMultiplicator = 1;
    public float currentMultiplicator = 1;
    public int boostDauer = 2000;
    public bool hasWorker = false;
    public GameObject game;
    /// <summary>
    /// MoneyGain_s and MoneyGain_i are parallel: the name at index k earns the amount at index k.
    /// </summary>
    Room()
    {
        MoneyGain_i = new List<int>();
        MoneyGain_s = new List<string>();
    }

    private void FixedUpdate()
    {

        if(currentBoostDauer>0){
            currentBoostDauer--;
            currentMultiplicator=boostMultiplicator;
            // The cooldown is held at full during the boost, so it only starts counting down once
            // the boost ends.
            currentCooldown=boostCooldown;
            // The shake offsets the child by up to ±0.2 on x and y around the position saved in
            // boost().
            transform.GetChild(0).position =pos +new Vector3(Random.value*2-1,Random.value*2-1,0)*0.2f;
        }
        else
        {
            if (currentCooldown != 0)
            {
                currentCooldown--;
            }
            currentMultiplicator = 1;
            // runned stops the child from snapping to an unset pos before any boost has happened.
            if (runned)
                transform.GetChild(0).position = pos;
        }

    }

    public int boostCooldown = 0;
    public int currentCooldown = 0;
    public int currentBoostDauer = 0;
    bool runned = false;
    Vector3 pos;

    public void boost()
    {
        currentBoostDauer = boostDauer;
        pos=transform.GetChild(0).position;
        runned = true;
    }

    public void playgame()
    {
        var go = Instantiate(game);
        // This creates the game prefab and runs its Called immediately. The starters also destroy
        // themselves in Called.
        go.GetComponent<Interaction>().Called();
        Object.DestroyObject(go);

    }
    public List<GameObject> getArbeiter()
    {
        List<GameObject> newList = new List<GameObject>();
        List<GameObject> keys = new List<GameObject>(GameObject.FindGameObjectsWithTag("Interact"));
        hasWorker = false;
        for (int i = 0; i < keys.Count; i++)
        {
            if (keys[i].GetComponent<Worker>() == null)
                continue;
            Vector3 difference = keys[i].transform.position - transform.position;
            // A worker belongs to the room if it is less than 10 units away horizontally and less
            // than 5.4 vertically.
            if (Mathf.Abs(difference.x) < 10 && Mathf.Abs(difference.y) < 5.4)
            {
                newList.Add(keys[i]);
                hasWorker = true;
            }
        }
        return newList;
    }
    public int getMoneyGain()
    {
        int Money = 0;
        List<GameObject> arb = getArbeiter();
        // Only the first Personal workers in search order count, and unknown names add 0. With
        // Personal 2, workers "A","B","A", MoneyGain_s ["A"] and MoneyGain_i [50], the result is
        // 50, because the third worker falls outside the limit.
        for (int i = 0; i < arb.Count && i < Personal; i++)
        {
            string Name = arb[i].GetComponent<Worker>().Name;
            int index = MoneyGain_s.IndexOf(Name);
            if (index < 0)
                continue;
            Money += MoneyGain_i[index];
        }
        return Money;
    }
    // Start is called before the first frame update
    void Start()
    {

    }
}
