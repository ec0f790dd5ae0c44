/*
 * Describes a shop item with a price and currency; its lock state lives in PlayerPrefs under the
 * key id + "_" + itemName and reads as locked when the key is absent.
 */
using UnityEngine;

public class BaseItem {
	public enum CurrencyType { Default = 0, XP, Coins, Gems}
	public string id;
	public string itemName;
	public CurrencyType currencyType;
	public float price;
	public bool isLocked {
		get {
			return PlayerPrefs.GetString(id + "_" + itemName, "True").CompareTo("True") == 0;
		}
		
		set {
			bool lockedVariable = PlayerPrefs.GetString(id + "_" + itemName, "True").CompareTo("True") == 0;
	        // Once the key holds False, assigning true changes nothing, so unlocking is one-way.
	        if (value == true && lockedVariable == true)
	        {
	            PlayerPrefs.SetString(id + "_" + itemName, "True");
	        }
	        else if (value == false)
	        {
	            PlayerPrefs.SetString(id + "_" + itemName, "False");
	        }
		}
	}
	public BaseItem (){}
	
	public BaseItem (string id, string itemName, CurrencyType currencyType, float price, bool isLocked)
	{
		this.id = id;
		this.itemName = itemName;
		this.currencyType = currencyType;
		this.price = price;
		this.isLocked = isLocked;
	}
}
