/*
 * A clickable or triggerable object. Each use creates a fresh copy of the OnClickInteraction
 * prefab, gives its Interaction component this object as origin and the acting player, and runs
 * Called.
 */
using UnityEngine;

public class Interacter : MonoBehaviour
{
    public GameObject OnClickInteraction;

    void Start()
    {
    }
    private void Update()
    {
    }

    void OnMouseUpAsButton()
    {
        Debug.Log("WAAHH");
        // A mouse click always acts for the object named Player1.
        call(GameObject.Find("Player1"));
    }
    public void call(GameObject player)
    {
        var interaction = Instantiate(OnClickInteraction);
        var inter = interaction.GetComponent<Interaction>();
        inter.origin = this.gameObject;
        inter.player = player;
        inter.Called();
    }
}
