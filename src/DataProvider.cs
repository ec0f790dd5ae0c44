/*
 * Builds fixed item catalogues for several accessory and chore tool categories, and writes a flag
 * to PlayerPrefs under a key made from two names. Each Get...List method creates a new Dictionary
 * on every call. It keys each entry by the same string it passes as the first BaseItem argument,
 * with the category name as the second argument, so callers can change their copy without
 * affecting later calls. The methods share no state, and none of the catalogue methods read back
 * what SaveDataToPrefs writes.
 */
using UnityEngine;
using System.Collections.Generic;

public static class DataProvider
{
    /// <summary>
    /// Stores the string "True" under the key itemName_imageName; for example, itemName "Boots" and
    /// imageName "2" give the key "Boots_2". Calling again with the same names overwrites that
    /// entry, and a null name concatenates as an empty string. The value is text rather than a
    /// bool, so it has to be read with GetString or checked with HasKey.
    /// </summary>
    public static void SaveDataToPrefs(string itemName, string imageName)
    {
        // PlayerPrefs holds the value in memory, and Unity writes it to disk on a normal quit or
        // when PlayerPrefs.Save is called.
        PlayerPrefs.SetString(itemName + "_" + imageName, "True");
    }

    /// <summary>
    /// Six boot entries keyed "0" to "5", each with CurrencyType.Default and 0. The last argument
    /// is true for "2", "4" and "5" and false for "0", "1" and "3". Dictionary.Add throws
    /// ArgumentException on a key already present, so each added entry needs a distinct key.
    /// </summary>
    public static Dictionary<string, BaseItem> GetBootsList()
    {
        Dictionary<string, BaseItem> baseBootDictionary = new Dictionary<string, BaseItem>();
        baseBootDictionary.Add("0", new BaseItem("0", "Boots", BaseItem.CurrencyType.Default, 0, false));
        baseBootDictionary.Add("1", new BaseItem("1", "Boots", BaseItem.CurrencyType.Default, 0, false));
        baseBootDictionary.Add("2", new BaseItem("2", "Boots", BaseItem.CurrencyType.Default, 0, true));
        baseBootDictionary.Add("3", new BaseItem("3", "Boots", BaseItem.CurrencyType.Default, 0, false));
        baseBootDictionary.Add("4", new BaseItem("4", "Boots", BaseItem.CurrencyType.Default, 0, true));
        baseBootDictionary.Add("5", new BaseItem("5", "Boots", BaseItem.CurrencyType.Default, 0, true));
        return baseBootDictionary;
    }

    /// <summary>
    /// Same six keys and the same false, false, true, false, true, true pattern in the last
    /// argument as the boots list, with "HairDecor" as the category string.
    /// </summary>
    public static Dictionary<string, BaseItem> GetHairDecorList()
    {
        Dictionary<string, BaseItem> baseHairDictionary = new Dictionary<string, BaseItem>();
        baseHairDictionary.Add("0", new BaseItem("0", "HairDecor", BaseItem.CurrencyType.Default, 0, false));
        baseHairDictionary.Add("1", new BaseItem("1", "HairDecor", BaseItem.CurrencyType.Default, 0, false));
        baseHairDictionary.Add("2", new BaseItem("2", "HairDecor", BaseItem.CurrencyType.Default, 0, true));
        baseHairDictionary.Add("3", new BaseItem("3", "HairDecor", BaseItem.CurrencyType.Default, 0, false));
        baseHairDictionary.Add("4", new BaseItem("4", "HairDecor", BaseItem.CurrencyType.Default, 0, true));
        baseHairDictionary.Add("5", new BaseItem("5", "HairDecor", BaseItem.CurrencyType.Default, 0, true));
        return baseHairDictionary;
    }

    /// <summary>
    /// Same keys and last-argument pattern as the boots list, under "NeckRibbon".
    /// </summary>
    public static Dictionary<string, BaseItem> GetNeckRibbonList()
    {
        Dictionary<string, BaseItem> baseNeckRibbonDictionary = new Dictionary<string, BaseItem>();
        baseNeckRibbonDictionary.Add("0", new BaseItem("0", "NeckRibbon", BaseItem.CurrencyType.Default, 0, false));
        baseNeckRibbonDictionary.Add("1", new BaseItem("1", "NeckRibbon", BaseItem.CurrencyType.Default, 0, false));
        baseNeckRibbonDictionary.Add("2", new BaseItem("2", "NeckRibbon", BaseItem.CurrencyType.Default, 0, true));
        baseNeckRibbonDictionary.Add("3", new BaseItem("3", "NeckRibbon", BaseItem.CurrencyType.Default, 0, false));
        baseNeckRibbonDictionary.Add("4", new BaseItem("4", "NeckRibbon", BaseItem.CurrencyType.Default, 0, true));
        baseNeckRibbonDictionary.Add("5", new BaseItem("5", "NeckRibbon", BaseItem.CurrencyType.Default, 0, true));
        return baseNeckRibbonDictionary;
    }

    /// <summary>
    /// Same keys and last-argument pattern as the boots list, under the category string "Briddle"
    /// exactly as spelled.
    /// </summary>
    public static Dictionary<string, BaseItem> GetBriddleList()
    {
        Dictionary<string, BaseItem> baseBriddleDictionary = new Dictionary<string, BaseItem>();
        baseBriddleDictionary.Add("0", new BaseItem("0", "Briddle", BaseItem.CurrencyType.Default, 0, false));
        baseBriddleDictionary.Add("1", new BaseItem("1", "Briddle", BaseItem.CurrencyType.Default, 0, false));
        baseBriddleDictionary.Add("2", new BaseItem("2", "Briddle", BaseItem.CurrencyType.Default, 0, true));
        baseBriddleDictionary.Add("3", new BaseItem("3", "Briddle", BaseItem.CurrencyType.Default, 0, false));
        baseBriddleDictionary.Add("4", new BaseItem("4", "Briddle", BaseItem.CurrencyType.Default, 0, true));
        baseBriddleDictionary.Add("5", new BaseItem("5", "Briddle", BaseItem.CurrencyType.Default, 0, true));
        return baseBriddleDictionary;
    }

    /// <summary>
    /// Same keys and last-argument pattern as the boots list, under "Saddle".
    /// </summary>
    public static Dictionary<string, BaseItem> GetSaddleList()
    {
        Dictionary<string, BaseItem> baseSaddleDictionary = new Dictionary<string, BaseItem>();
        baseSaddleDictionary.Add("0", new BaseItem("0", "Saddle", BaseItem.CurrencyType.Default, 0, false));
        baseSaddleDictionary.Add("1", new BaseItem("1", "Saddle", BaseItem.CurrencyType.Default, 0, false));
        baseSaddleDictionary.Add("2", new BaseItem("2", "Saddle", BaseItem.CurrencyType.Default, 0, true));
        baseSaddleDictionary.Add("3", new BaseItem("3", "Saddle", BaseItem.CurrencyType.Default, 0, false));
        baseSaddleDictionary.Add("4", new BaseItem("4", "Saddle", BaseItem.CurrencyType.Default, 0, true));
        baseSaddleDictionary.Add("5", new BaseItem("5", "Saddle", BaseItem.CurrencyType.Default, 0, true));
        return baseSaddleDictionary;
    }

    #region Chore

    /// <summary>
    /// Five entries keyed "0" to "4". Unlike the accessory lists, the last argument is true for
    /// "2", "3" and "4", leaving only the first two false.
    /// </summary>
    public static Dictionary<string, BaseItem> GetCartList()
    {
        Dictionary<string, BaseItem> baseCartDictionary = new Dictionary<string, BaseItem>();
        baseCartDictionary.Add("0", new BaseItem("0", "Cart", BaseItem.CurrencyType.Default, 0, false));
        baseCartDictionary.Add("1", new BaseItem("1", "Cart", BaseItem.CurrencyType.Default, 0, false));
        baseCartDictionary.Add("2", new BaseItem("2", "Cart", BaseItem.CurrencyType.Default, 0, true));
        baseCartDictionary.Add("3", new BaseItem("3", "Cart", BaseItem.CurrencyType.Default, 0, true));
        baseCartDictionary.Add("4", new BaseItem("4", "Cart", BaseItem.CurrencyType.Default, 0, true));
        return baseCartDictionary;
    }

    /// <summary>
    /// Three entries, where only key "2" has true as its last argument.
    /// </summary>
    public static Dictionary<string, BaseItem> GetShovelList()
    {
        Dictionary<string, BaseItem> baseShovelDictionary = new Dictionary<string, BaseItem>();
        baseShovelDictionary.Add("0", new BaseItem("0", "Shovel", BaseItem.CurrencyType.Default, 0, false));
        baseShovelDictionary.Add("1", new BaseItem("1", "Shovel", BaseItem.CurrencyType.Default, 0, false));
        baseShovelDictionary.Add("2", new BaseItem("2", "Shovel", BaseItem.CurrencyType.Default, 0, true));
        return baseShovelDictionary;
    }

    /// <summary>
    /// Same three keys and pattern as the shovel list, under "Mop".
    /// </summary>
    public static Dictionary<string, BaseItem> GetMopList()
    {
        Dictionary<string, BaseItem> mopDictionary = new Dictionary<string, BaseItem>();
        mopDictionary.Add("0", new BaseItem("0", "Mop", BaseItem.CurrencyType.Default, 0, false));
        mopDictionary.Add("1", new BaseItem("1", "Mop", BaseItem.CurrencyType.Default, 0, false));
        mopDictionary.Add("2", new BaseItem("2", "Mop", BaseItem.CurrencyType.Default, 0, true));
        return mopDictionary;
    }

    /// <summary>
    /// Writes the number as 0f where the other lists use 0. That literal compiles only if the
    /// parameter is float or double, and the int 0 used elsewhere converts implicitly to the same
    /// value, so these items match the others.
    /// </summary>
    public static Dictionary<string, BaseItem> GetPitchForkList()
    {
        Dictionary<string, BaseItem> pitchForkDictionary = new Dictionary<string, BaseItem>();
        pitchForkDictionary.Add("0", new BaseItem("0", "PitchFork", BaseItem.CurrencyType.Default, 0f, false));
        pitchForkDictionary.Add("1", new BaseItem("1", "PitchFork", BaseItem.CurrencyType.Default, 0f, false));
        pitchForkDictionary.Add("2", new BaseItem("2", "PitchFork", BaseItem.CurrencyType.Default, 0f, true));
        return pitchForkDictionary;
    }
    #endregion
}
