using UnityEngine;

public class Bar : MonoBehaviour
{
    // Shows the status as the fill of the bar: child 0 scaled along x, full at 1
    public void setStatus(float status)
    {
        // Status is not clamped, and Scenes.Fill reads the x back.
        transform.GetChild(0).localScale = new Vector3(status, 1, 1);
    }
}
