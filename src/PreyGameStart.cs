/*
 * Starts the PreyHack minigame: it hides the first camera found, loads that scene on top of the
 * current one, freezes the player and removes this one-shot object.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PreyGameStart : Interaction
{
    public override void Called()
    {
        FindObjectOfType<Camera>().gameObject.SetActive(false);
        SceneManager.LoadScene("PreyHack", LoadSceneMode.Additive);

        player.GetComponent<PlayerController>().disabled = true;
        Destroy(this.gameObject);
    }
}
