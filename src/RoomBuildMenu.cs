/*
 * A menu for replacing a room. Left and Right move through the parallel Buildable, Images and
 * Money lists, wrapping at both ends. The picture shows on child 0 and the price on child 2.
 * Accept puts the chosen prefab where the origin's parent room stands, destroys the old room and
 * deducts the price.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class RoomBuildMenu : SmallMenu
{
    public List<GameObject> Buildable;
    public List<Sprite> Images;
    public List<int> Money;
    public GameObject OriginRoom;
    int currentImage = 0;
    public override void Init()
    {
        // The room is the parent of the clicked origin object.
        OriginRoom = origin.transform.parent.gameObject;
        transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = Images[0];
        transform.GetChild(2).gameObject.GetComponent<TextMesh>().text = Money[0]+ "$";
    }

    void Start()
    {
    }

    public override void Accept()
    {
        int mon = GameObject.Find("Main").GetComponent<MainRessources>().Money;
        // Money has to be strictly greater than the price: 500 cannot buy a room costing 500.
        // Otherwise nothing happens.
        if (mon > Money[currentImage])
        {
            var room = Instantiate(Buildable[currentImage]);
            room.transform.position = OriginRoom.transform.position;
            Destroy(OriginRoom);
            GameObject.Find("Main").GetComponent<MainRessources>().Money -= Money[currentImage];
        }
    }
    public override void Right()
    {
        currentImage++;
        // With 3 images, index 2 moves on to 0. Left goes from 0 to 2.
        if (currentImage == Images.Count)
        {
            currentImage = 0;
        }
        transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = Images[currentImage];
        transform.GetChild(2).gameObject.GetComponent<TextMesh>().text = Money[currentImage] + "$";

    }
    public override void Left()
    {
        currentImage--;
        if (currentImage == -1)
        {
            currentImage = Images.Count - 1;
        }
        transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = Images[currentImage];
        transform.GetChild(2).gameObject.GetComponent<TextMesh>().text = Money[currentImage] + "$";
    }

    public override void Up() { }
    public override void Down() { }
}
