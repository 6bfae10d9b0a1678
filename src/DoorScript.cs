using UnityEngine;

/// <summary>
/// Up and Down are where UpDownChoserScript moves the player; a null one means no exit that way.
/// </summary>
public class DoorScript : Interacter
{
    public GameObject Up;
    public GameObject Down;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
