/*
 * Car keeps a vehicle's stats and prices in three per-skill tables that share the same skill name
 * as key: carProps holds the current value, upgrades holds the bonus for each tier, and
 * upgradesPrices holds the cost of that tier. nextUpgradeId points at the next tier to buy.
 * ApplyUpgrade and BuyWeapon check and spend the money held in the shared GameManager.Progress.
 * Only ApplyUpgrade saves, through DataManager, and only after a successful upgrade.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


public class Car
{
    private int Id;
    private bool unlocked;
    private bool purchased;
    private string carName;
    private string description;
    private CarState carState;
    private CarType carType;
    private int price;
    private int unlockPrice;

    private SerializableDictionary<string, float> carProps = new SerializableDictionary<string, float>();
    //<SkillName, Skill index>
    private SerializableDictionary<string, int> nextUpgradeId = new SerializableDictionary<string, int>();
    //<SkillName,UpgradesId>
    private SerializableDictionary<string, List<float>> upgrades = new SerializableDictionary<string, List<float>>();
    //<SkillName,CostId> 
    private SerializableDictionary<string, List<int>> upgradesPrices = new SerializableDictionary<string, List<int>>();
    #region Properties
    public int ID { get { return this.Id; } set { Id = value; } }
    public bool Unlocked { get { return this.unlocked; } set { this.unlocked = value; } }
    public bool Purchased { get { return this.purchased; } set { this.purchased = value; } }
    public string CarName { get { return this.carName; } set { this.carName = value; } }
    public SerializableDictionary<string, float> CarProps { get { return this.carProps; } set { this.carProps = value; } }
    
    public string Description { get { return this.description; } set { this.description = value; } }
    public CarState CarState { get { return this.carState; } set { this.carState = value; } }
    public CarType CarType { get { return this.carType; } set { this.carType = value; } }
    public int Price { get { return this.price; } set { this.price = value; } }
    public int UnlockPrice { get { return this.unlockPrice; } set { this.unlockPrice = value; } }
    public SerializableDictionary<string, int> NextUpgradeId { get { return this.nextUpgradeId; } set { this.nextUpgradeId = value; } }
    public SerializableDictionary<string, List<float>> Upgrades { get { return this.upgrades; } set { this.upgrades = value; } }
    public SerializableDictionary<string, List<int>> UpgradesPrices { get { return this.upgradesPrices; } set { this.upgradesPrices = value; } }

    #endregion


    /// <summary>
    /// _skill must be a key in nextUpgradeId, upgrades, upgradesPrices and carProps, or the lookups
    /// throw. Example: index 1, upgrades [2, 3, 5], prices [100, 250, 400] and money 300. Since 250
    /// ≤ 300, the stat gains 3, money drops to 50 and the index becomes 2. Once the index reaches
    /// the list count (3 here), no further upgrade is allowed.
    /// </summary>
    public void ApplyUpgrade(string _skill)
    {

        if (this.nextUpgradeId[_skill] < this.upgrades[_skill].Count)
        {
            // A balance exactly equal to the tier price is enough.
            if (GameManager.Progress.Money >= this.upgradesPrices[_skill][this.nextUpgradeId[_skill]])
            {
                //se aplica la mejora
                this.carProps[_skill] += this.upgrades[_skill][this.nextUpgradeId[_skill]];

                //se descuenta la cantidad necesaria
                GameManager.Progress.Money -= this.upgradesPrices[_skill][this.nextUpgradeId[_skill]];


                //Se incrementa el indice para obtener el costo de la proxima mejora de este skill
                nextUpgradeId[_skill]++;

                AudioManager.Play2D("CarUpgrade");
                Debug.Log(_skill + " Upgraded");
                // Saving comes after the index has advanced, so the stored progress includes the
                // new tier and the reduced money.
                DataManager.Save();
            }
            else
            {
                Debug.LogWarning("Insufficient MagnifiCENTS");
            }
        }
        else
        {
            Debug.LogWarning("No Upgrades Available");
        }
    }

    /// <summary>
    /// Pays the car's price from the shared money and sets carState to Purchased; the separate
    /// purchased flag is left unchanged and nothing is saved here.
    /// </summary>
    public void BuyWeapon()
    {
        if (GameManager.Progress.Money >= this.price)
        {
            GameManager.Progress.Money -= this.price;
            this.carState = CarState.Purchased;
        }
        else
        {
            Debug.LogWarning("no hay dinero suficiente   " + this.price + "-"+GameManager.Progress.Money);
        }
    }
}
