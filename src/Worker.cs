using UnityEngine;

/// <summary>
/// Name is looked up in a room's MoneyGain_s; Salary is taken every sixth economy cycle.
/// </summary>
public class Worker : MonoBehaviour
{
    public string Name;
    public int Salary;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
