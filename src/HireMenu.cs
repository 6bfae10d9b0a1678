/*
 * Lets a player page through hireable units, showing each one's sprite and price, and on accept
 * spawns the chosen unit beside the reception object if the shared money total allows it. Init
 * shows entry 0, Left and Right move a wrapping index over the lists, and Accept uses that index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class HireMenu : SmallMenu
{
    /// <summary>
    /// Entries in _hireAble, _images and _money are matched by index.
    /// </summary>
    public List<GameObject> _hireAble;
    public List<Sprite> _images;
    public List<int> _money;
    int currentImage;
    GameObject _reception;

    public override void Init()
    {
        // The reception is the parent of the object that opened this menu.
        _reception = origin.transform.parent.gameObject;
        transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = _images[0];
        transform.GetChild(1).gameObject.GetComponent<TextMesh>().text = _money[0].ToString() + "$";
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    public override void Accept()
    {
        int _currentMoney = GameObject.Find("Main").GetComponent<MainRessources>().Money;
        // The check is strictly greater, so with 100 money and a price of 100 nothing is hired or
        // charged.
        if (_currentMoney > _money[currentImage])
        {
            GameObject go = Instantiate(_hireAble[currentImage]);
            // Subtracting (-6, 0, -2) places the unit 6 along x and 2 along z from the reception.
            go.transform.position = _reception.transform.position - new Vector3(-6f, 0f, -2f);
            GameObject.Find("Main").GetComponent<MainRessources>().Money -= _money[currentImage];
        }
    }

    public override void Right()
    {
        currentImage++;
        // The index wraps on the image count, so the price and unit lists must hold at least as
        // many entries.
        if (currentImage == _images.Count)
        {
            currentImage = 0;
        }
        transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = _images[currentImage];
        transform.GetChild(1).gameObject.GetComponent<TextMesh>().text = _money[currentImage].ToString() + "$";
    }

    public override void Left()
    {
        currentImage--;
        if (currentImage == -1)
        {
            currentImage = _images.Count - 1;
        }
        transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().sprite = _images[currentImage];
        transform.GetChild(1).gameObject.GetComponent<TextMesh>().text = _money[currentImage].ToString() + "$";
    }
    public override void Up()
    {
        
    }

    public override void Down()
    {
        
    }
}
