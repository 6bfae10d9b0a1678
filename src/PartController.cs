/*
 * A spinning-wheel minigame. At Start it spawns greenNumber 45° wedges at distinct random slots
 * out of eight. Each physics step it rotates by speeeeeeeed degrees about Z. After B_1 is pressed
 * the speed drops by 20% per step. Once the speed falls below 0.1 it checks whether a wedge covers
 * angle zero and shows the win or lose screen as a child. finished then stops all later updates.
 */
using UnityEngine;

public class PartController : MonoBehaviour
{
    public float speeeeeeeed;
    public int greenNumber;
    bool breakOn;
    public GameObject partPrefab;
    public GameObject WinScreen;
    public GameObject LostScreen;
    bool finished;
    GameObject[] spawnedParts;

    bool won;

    // Start is called before the first frame update
    void Start()
    {
        // greenNumber is limited to 1–8 so that enough distinct slots exist.
        greenNumber = (int)Mathf.Round(Mathf.Clamp(greenNumber, 1f, 8f));
        spawnedParts = SpawnParts(GetPositions(greenNumber,8));
    }

    int[] GetPositions(int number, int numPositions)
    {
        var arr = new int[number];
        for (int i = 0; i < number; i++)
        {
            bool contained = false;
            // Rounding a float from 0 to 8 gives slots 0–8. Unfilled entries of arr are 0, so a 0
            // always counts as taken and is redrawn. Kept slots are therefore 1–8, which stops the
            // loop for any count up to 8.
            int pos = (int)Mathf.Round(Random.Range(0f, numPositions));
            foreach (var item in arr)
            {
                if (item == pos)
                {
                    contained = true;
                    // A duplicate draw steps i back, so the same index is drawn again.
                    i--;
                    break;
                }
            }
            if (!contained)
            {
                arr[i] = pos;
            }
        }
        return arr;
    }


    GameObject[] SpawnParts(int[] positions)
    {
        var gameObjects = new GameObject[positions.Length];
        for (int i = 0; i < positions.Length; i++)
        {
            var go = Instantiate(partPrefab,transform);
            go.GetComponent<MakeTriangle>().angle = 45;
            // Slot 3 becomes a wedge starting at 135°.
            go.GetComponent<MakeTriangle>().turnAngle = 45*positions[i];
            gameObjects[i] = go;
        }
        return gameObjects;
    }

    bool DecideIfWon(float rotation, GameObject[] parts)
    {
        bool win = false;
        foreach (var part in parts)
        {
            // C# % keeps the sign, so relative is in (-360, 360). A win means the wedge [relative,
            // relative+45] contains 0 or 360. For example, turnAngle 90 with rotation 100 gives
            // relative -10 and an upper border of 35, which wins. Rotation 20 gives 70 to 115,
            // which does not.
            var relative = (part.GetComponent<MakeTriangle>().turnAngle - rotation) %360;
            var upperBorder = relative + part.GetComponent<MakeTriangle>().angle;

            if ((relative <= 0 && upperBorder >= 0) || (relative <= 360 && upperBorder >= 360))
            {
                win = true;
                break;
            }
        }
        
        return win;
    }

    void FixedUpdate()
    {
        if (finished)
        {
            return;
        }

        Vector3 rotationvec = new Vector3(0,0,speeeeeeeed);
        transform.Rotate(rotationvec);

        if (Input.GetButton("B_1"))
        {
            breakOn = true;
        }
        // breakOn stays set, so one press is enough for the wheel to slow down until it stops.
        if (breakOn)
        {
            speeeeeeeed *= 0.8f;
        }
        // Without a press the speed never drops below 0.1, unless it started there.
        if (speeeeeeeed < 0.1)
        {
            won = DecideIfWon(transform.eulerAngles.z,spawnedParts);
            finished = true;
            if (won)
            {
                // The screen is a child of the spinning wheel, so its world rotation is reset to
                // zero and it is placed at z -1.5 so it shows upright.
                var go = Instantiate(WinScreen, transform);
                var quat = go.transform.rotation;
                quat.SetEulerAngles(Vector3.zero);
                go.transform.rotation = quat;
                go.transform.position = new Vector3(0, 0, -1.5f);
            }
            else
            {
                var go = Instantiate(LostScreen, transform);
                go.transform.eulerAngles = Vector3.zero;
                go.transform.position = new Vector3(0, 0, -1.5f);
            }

        }
    }
}
