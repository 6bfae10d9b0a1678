/*
 * Base for controller-driven popup menus. Called binds the menu to the interacting player, freezes
 * that player's movement and attaches the menu to them. Update then turns each stick push into one
 * Left, Right, Up or Down call. The right trigger calls Accept and closes the menu, and B closes
 * it without accepting. OnDestroy restores movement unless a subclass opts out.
 */
using UnityEngine;

public abstract class SmallMenu : Interaction
{
    /// <summary>
    /// Starts true, so a trigger already held when the menu opens must be released before it can
    /// accept.
    /// </summary>
    private bool pressedAccept = true;
    private bool pressedX;
    private bool pressedY;
    protected int PLAYERNR = 1;


    public virtual void Left()
    {
    }

    public virtual void Right()
    {
    }

    public virtual void Down()
    {
    }

    public virtual void Up()
    {
    }

    public virtual void Accept()
    {
    }

    public virtual void Init()
    {
    }

    public virtual bool enablePlayerOnDestruction()
    {
        return true;
    }

    public override void Called()
    {
        // Names other than Player1 to Player4 leave PLAYERNR at its previous value, which is
        // initially 1.
        if (player.name == "Player1")
        {
            PLAYERNR = 1;
        }

        if (player.name == "Player2")
        {
            PLAYERNR = 2;
        }

        if (player.name == "Player3")
        {
            PLAYERNR = 3;
        }

        if (player.name == "Player4")
        {
            PLAYERNR = 4;
        }

        player.GetComponent<PlayerController>().disabled = true;
        transform.parent = player.transform;
        transform.localPosition = new Vector3(0, 0, 0);


        Init();
    }

    // Update is called once per frame
    private void Update()
    {
        var xAxis = Input.GetAxis("L_XAxis_" + PLAYERNR);
        var yAxis = Input.GetAxis("L_YAxis_" + PLAYERNR);

        // Each push fires once: the flag blocks repeats until the axis reads exactly zero, and
        // setting it here also stops Right in the same frame.
        if (xAxis < 0 && !pressedX)
        {
            pressedX = true;
            Left();
        }

        if (xAxis > 0 && !pressedX)
        {
            pressedX = true;
            Right();
        }

        if (xAxis == 0)
        {
            pressedX = false;
        }

        if (yAxis < 0 && !pressedY)
        {
            // Negative y maps to Up and positive y to Down.
            pressedY = true;
            Up();
        }

        if (yAxis > 0 && !pressedY)
        {
            pressedY = true;
            Down();
        }

        if (yAxis == 0)
        {
            pressedY = false;
        }

        if (Input.GetAxis("TriggersR_" + PLAYERNR) > 0.5 && !pressedAccept)
        {
            Accept();
            Destroy(gameObject);
            pressedAccept = true;
        }

        if (!(Input.GetAxis("TriggersR_" + PLAYERNR) > 0.5))
        {
            pressedAccept = false;
        }

        // B closes the menu without calling Accept.
        if (Input.GetButton("B_" + PLAYERNR))
        {
            Destroy(gameObject);
        }
    }

    protected virtual void OnDestroy()
    {
        if (enablePlayerOnDestruction())
        {
            player.GetComponent<PlayerController>().disabled = false;
        }
    }
}
