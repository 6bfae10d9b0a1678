/*
 * An NPC that can be set to follow a player. While following, each frame it moves toward the
 * target's floor, steps a four-sprite walk cycle, and moves 1 unit sideways when the target is
 * more than 10 units away, flipping the sprite to face that way. Floor changes go through the
 * object named Stair0. The NPC drifts left until it passes that stair's x, then snaps to the
 * target's height.
 */
using UnityEngine;

public class NPCInteracter : Interacter
{
    bool follows = false;
    GameObject target;

    public Sprite SpriteA;
    public Sprite SpriteB;
    public Sprite SpriteC;
    public Sprite SpriteD;
    int toggl = 0;
    int timtim = 0;

    public void ToggleFollow(GameObject Player)
    {
        follows = !follows;
        // The target is replaced on every call. So a call while following stops following, even if
        // a different player calls.
        target = Player;
    }
    void Update()
    {
        if (follows)
        {
            float difference = target.transform.position.y - transform.position.y;
            // A vertical gap of more than 4 counts as a different floor. Each frame moves 0.3
            // left, and once x is left of Stair0 the y jumps to the target's y.
            if (Mathf.Abs(difference) > 4)
            {
                transform.position += new Vector3(-0.3f, 0, 0);
                GameObject stair = GameObject.Find("Stair0");
                Vector3 NPCpos = transform.position;
                if (NPCpos.x<stair.transform.position.x)
                    transform.position =new Vector3( transform.position.x,target.transform.position.y,0);
            }

            // toggl advances once every frame, plus one extra every 10th frame, and wraps at 4.
            // For example, frames 9 and 10 go 0→1 and then 1→3.
            timtim++;
            if (timtim==10){
                toggl++;
            }
            if (timtim == 10)
            {
                timtim = 0;
            }
            toggl++;
            if (toggl >= 4)
                toggl = 0;

            if (toggl == 0)
                transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = SpriteA;
            else if (toggl == 1)
                transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = SpriteB;
            else if (toggl == 2)
                transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = SpriteC;
            else if (toggl == 3)
                transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = SpriteD;


            float difference2 = target.transform.position.x - transform.position.x;
            // A gap of 10 units or less either way leaves the NPC where it is. flipX true means it
            // faces right.
            if (difference2 < -10)
            {
                transform.position += new Vector3(-1, 0);

                transform.GetChild(0).GetComponent<SpriteRenderer>().flipX = false;
            }
            if (difference2 > 10)
            {
                transform.position += new Vector3(1, 0);

                transform.GetChild(0).GetComponent<SpriteRenderer>().flipX = true;
            }
        }

    }

}
