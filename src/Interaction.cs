/*
 * Base for one-shot actions. Interacter.call fills origin and player before it calls Called.
 */
using UnityEngine;

public abstract class Interaction : MonoBehaviour
{
    public GameObject origin;
    public GameObject player;

    public abstract void Called();
}
