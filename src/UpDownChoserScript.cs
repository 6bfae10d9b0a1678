/*
 * A door menu. Up or Down moves the player to the matching target of the origin's DoorScript,
 * closes the menu and gives control back to the player. If that target is not set, the input is
 * ignored and the menu stays open.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UpDownChoserScript : SmallMenu
{

    public override void Init()
    {

    }


    public override void Down()
    {
        if (origin.GetComponent<DoorScript>().Down == null)
            return;
        player.transform.position = origin.GetComponent<DoorScript>().Down.transform.position;
        Destroy(this.gameObject);
        player.GetComponent<PlayerController>().disabled = false;
    }

    public override void Up()
    {
        if (origin.GetComponent<DoorScript>().Up == null)
            return;
        player.transform.position = origin.GetComponent<DoorScript>().Up.transform.position;
        Destroy(this.gameObject);
        player.GetComponent<PlayerController>().disabled = false;
    }
}
