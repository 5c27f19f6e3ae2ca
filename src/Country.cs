/*
 * Holds a country's name, id and unlock flag; only name has SerializeField, so Unity's serializer
 * keeps just that private field.
 */
using UnityEngine;
[System.Serializable]
public class Country {

    [SerializeField]
    private string name;
    private bool countryUnlock;
    private int id;

    public string Name {
        get { return this.name; }
        set { this.name = value; }
    }
    public bool CountryUnlock {
        get { return this.countryUnlock; }
        set { this.countryUnlock = value; }
    }
    public int Id {
        get { return this.id; }
        set { this.id = value; }
    }

}
