/*
 * At start, adds one random entry from a fixed list of twenty fictional company names to the end
 * of the UI Text on the same object.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextControl_Roulette : MonoBehaviour
{
    Text anzeigeText;
    private string[] names = new string[20] {"Gun's, Dicks and Chocolate Ink.", "Legal Slaves Gmbh", "Hookers Logistics", "Happy Hittmans",
                                                "Scamazon","Cockulous Rift","CocaCoca","Milfa","Virgin Enterprises","Make Weapons great again",
                                                "Big Boys Steel Erection","Civil War Consultant","Molotow Cocktails Bar", "Free your Liver",
                                                "Gaststätte Tittentaster", "Cum and Go", "Phoc Mi & Phoc Yu Vietnamesische Partnerbörse",
                                                "Ghetto Netto","G-Spot. You found it!","Morlander Frauenarzt"
                                                };

    
    // Start is called before the first frame update
    void Start()
    {
        anzeigeText = GetComponent<Text>();
        // The int overload of Random.Range excludes its maximum, so indices 0–19 cover every
        // entry. The name is added to any text already present.
        anzeigeText.text += names[Random.Range(0, names.Length)];
    }

    // Update is called once per frame
    void Update()
    {
    }
}
