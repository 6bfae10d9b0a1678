/*
 * Switches following on or off for the clicked NPC, aimed at the interacting player, then removes
 * this one-shot object.
 */
using UnityEngine;

public class FollowToggle : Interaction
{
    public override void Called()
    {
        origin.GetComponent<NPCInteracter>().ToggleFollow(player);
        Destroy(this.gameObject);
    }
}
