using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class levelButonClick : MonoBehaviour , IPointerClickHandler
{
    public GameObject menuKontrolOBJ;

    public void OnPointerClick(PointerEventData eventData)
    {
        // The button's GameObject name must be a plain integer (its 1-based level number); any
        // other name makes int.Parse throw.
        int sayi=int.Parse(gameObject.name);
        menuKontrolOBJ.GetComponent<menuKontrol>().levelButonbasildi(sayi);
    }

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
