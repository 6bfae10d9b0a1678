/*
 * Controls one player through its own numbered input axes. Each physics step it advances a
 * four-frame sprite animation. Unless disabled, it then moves sideways only while grounded and
 * switches between the main and zoom cameras on the left trigger. It also keeps the zoom camera
 * centred on the player, sets facing, interacts on the right trigger and jumps on the stick.
 * Minigame starters set disabled, and menus such as UpDownChoserScript clear it.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public int playernumber;

    public float speed;
    Rigidbody2D rb;

    public bool disabled = false;

    bool pressed = false;

    public GameObject camera;
    public GameObject zoom;
    public Sprite SpriteA;
    public Sprite SpriteB;
    public Sprite SpriteC;
    public Sprite SpriteD;
    int toggl = 0;
    int timtim = 0;
    bool zoomtoggle=false;
    bool pressedzoom = false;
    bool jumpPressed = false;
    bool facingdir = false;
    void Start()
    {

        // The number is the 7th character of the object name, so "Player1" gives 1. A shorter name
        // or a non-digit there throws.
        playernumber = int.Parse(this.gameObject.name.ToCharArray()[6] + "");
        rb = this.GetComponent<Rigidbody2D>();
        // Calling this twice leaves zoomtoggle false, with the main camera enabled and the zoom
        // camera disabled, so both are set at start.
        togzoom();
        togzoom();
    }

    void FixedUpdate()
    {
        timtim++;
        // The sprite changes every 40 steps, 0.8 s at the default step, and the animation keeps
        // running while disabled.
        if (timtim == 40)
        {
            toggl++;
        }
        if (timtim == 40)
        {
            timtim = 0;
        }
        if (toggl == 4)
            toggl = 0;

        if (toggl == 0)
            transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = SpriteA;
        else if (toggl == 1)
            transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = SpriteB;
        else if (toggl == 2)
            transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = SpriteC;
        else if (toggl == 3)
            transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = SpriteD;

        if (disabled)
        {
            // Both flags are forced to pressed, so a trigger or stick that is held when control
            // returns does not fire until it is released.
            jumpPressed = true;
            pressed = true;
            return;
        }

        float horizontalf = Input.GetAxis("L_XAxis_" + playernumber);
        if (IsGrounded()){
        transform.position += new Vector3(horizontalf * speed, 0, 0);
        }

        // This acts only on the edge: pushing past 0.5 toggles once, and dropping below 0.5
        // re-arms it.
        if (Input.GetAxis("TriggersL_" + playernumber) > 0.5 && !pressedzoom)
        {
            pressedzoom = true;
            togzoom();
        }
        if (Input.GetAxis("TriggersL_" + playernumber)< 0.5 )
        {
            pressedzoom = false;
        }

        zoom.transform.position = new Vector3(transform.position.x, transform.position.y, -10);

        Direction();

        Interact();

        Jump();

    }
    void togzoom()
    {
        zoomtoggle = !zoomtoggle;
        camera.GetComponent<Camera>().enabled = !zoomtoggle;
        zoom.GetComponent<Camera>().enabled = zoomtoggle;
    }
    void Jump()
    {
        float verticalf = Input.GetAxis("L_YAxis_" + playernumber);
        if (IsGrounded() && verticalf < 0 && !jumpPressed)
        {
            // The push goes up and forward. Facing right (facingdir false) gives +1000 x and
            // facing left gives -1000 x.
            GetComponent<Rigidbody2D>().AddForce(new Vector2((!facingdir ? 1 : -1)* 1000, 1000));
            jumpPressed = true;
        }
        // A jump is re-armed only when the vertical axis reads exactly 0.
        if (verticalf == 0)
        {
            jumpPressed = false;
        }
    }

    bool IsGrounded()
    {
        // Any moment with exactly zero vertical velocity counts as grounded.
        return gameObject.GetComponent<Rigidbody2D>().velocity.y == 0;
    }

    void Direction()
    {
        float horizontalf = Input.GetAxis("L_XAxis_" + playernumber);
        // facingdir true means facing left, together with the sprite flipped.
        if (horizontalf < 0)
        {
            facingdir = true;
            this.gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().flipX = true;
        }
        if (horizontalf > 0)
        {
            facingdir = false;
            this.gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().flipX = false;
        }
    }

    void Interact()
    {
        GameObject[] Objects;
        if (Input.GetAxis("TriggersR_" + playernumber) > 0.5 && !pressed)
        {
            // This takes the first Interact-tagged object within 4 units in search order, not the
            // nearest one. That object must carry an Interacter or a subclass of it.
            Objects = GameObject.FindGameObjectsWithTag("Interact");
            for (int i = 0; i < Objects.Length; i++)
            {
                if ((Objects[i].transform.position - transform.position).magnitude < 4)
                {
                    Interacter o = Objects[i].GetComponent<Interacter>();
                    o.call(this.gameObject);
                    break;
                }
            }
            // The press is used up even if nothing was in range.
            pressed = true;
        }
        if (Input.GetAxis("TriggersR_" + playernumber) <= 0.5)
        {
            pressed = false;
        }
    }
}
