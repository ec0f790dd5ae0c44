/*
 * Keeps one persistent manager across scene loads that holds nine item dictionaries, the game's
 * pause state and several UI flags. On a later launch it deletes each item's saved unlock key, and
 * on quit it schedules a local notification. Awake fills the dictionaries from DataProvider,
 * removes itself if another tagged manager already exists, and after two seconds of game time runs
 * DelayedLocking. DelayedLocking either marks the first launch or clears the unlock keys through
 * LockGridItems, then reloads every dictionary. Analytics and ads components are switched on or
 * off together, and the ads setting is stored in PlayerPrefs.
 */
using System.Collections.Generic;
using UnityEngine;
using SimpleJSON;
using System;
using Assets.SimpleAndroidNotifications;
using UnityEngine.SceneManagement;

public class GameManager : Singleton<GameManager> {

    public Player player;

    /// <summary>
    /// Nine dictionaries, from Boots to PitchFork, are filled in Awake and filled again in
    /// DelayedLocking. LockGridItems builds its PlayerPrefs keys from their values.
    /// </summary>
    public Dictionary<string, BaseItem> BootsDictionary;
    public Dictionary<string, BaseItem> HairDecorDictionary;
    public Dictionary<string, BaseItem> NeckRibbonDictionary;


    public Dictionary<string, BaseItem> BriddleDictionary;
    public Dictionary<string, BaseItem> SaddleDictionary;

    public Dictionary<string, BaseItem> CartDictionary;
    public Dictionary<string, BaseItem> ShovelDictionary;
    public Dictionary<string, BaseItem> MopDictionary;
    public Dictionary<string, BaseItem> PitchForkDictionary;


    public bool isRewarded = false;
    public int nailCount;

    public bool isPanelFirtstTime = true;

    public bool isPaused = false;
    public bool onUnlockCharacterClicked = false;
    public bool isSoundPaused = false;
    public int selectedOption = 0;

    public bool fromLosePopup;
    /// <summary>
    /// Setting timeScale to 0 freezes scaled time. That also holds back the two-second Invoke from
    /// Awake until UnPauseGame brings timeScale back to 1.
    /// </summary>
    public void PauseGame()
    {
        isPaused = true;
        Time.timeScale = 0f;
    }

    public void UnPauseGame()
    {
        isPaused = false;
        Time.timeScale = 1f;
    }

    private void Awake()
    {
        BootsDictionary = DataProvider.GetBootsList();
        HairDecorDictionary = DataProvider.GetHairDecorList();
        NeckRibbonDictionary = DataProvider.GetNeckRibbonList();

        BriddleDictionary = DataProvider.GetBriddleList();
        SaddleDictionary = DataProvider.GetSaddleList();

        CartDictionary = DataProvider.GetCartList();
        ShovelDictionary = DataProvider.GetShovelList();
        MopDictionary = DataProvider.GetMopList();
        PitchForkDictionary = DataProvider.GetPitchForkList();

        // For Singleton Class

        int gameManagerCount = GameObject.FindGameObjectsWithTag("GameManager").Length;
        // The count includes this object, so a value of 2 or more means another manager came first
        // and this newer copy is the one destroyed.
        if (gameManagerCount > 1)
        {
            Destroy(gameObject);
        }
        else
        {
            DontDestroyOnLoad(gameObject);
        }

        // Only this manager's own flag, so a duplicate leaves the surviving manager's one alone.
        isSoundPaused = false;


        // Invoke runs on scaled time, so DelayedLocking fires after two seconds of unpaused play,
        // not two real seconds.
        Invoke("DelayedLocking", 2f);
    }

    private void DelayedLocking()
    {
        var isPlayedAtleastOnce = PlayerPrefs.GetInt("G176_played");
        // GetInt returns 0 when the key is missing, so only the very first launch takes this
        // branch. It stores 1 and clears nothing, which leaves any unlock keys in place for that
        // session.
        if (isPlayedAtleastOnce == 0)
        {
            Debug.Log("Making Playerpefs");
            PlayerPrefs.SetInt("G176_played", 1);
            // Initialse for the first time
           
        }
        else
        {
            LockGridItems();
            Debug.Log("Reset done");
        }

        // Fetched again after any key deletion, replacing the dictionaries that Awake loaded.
        BootsDictionary = DataProvider.GetBootsList();
        HairDecorDictionary = DataProvider.GetHairDecorList();
        NeckRibbonDictionary = DataProvider.GetNeckRibbonList();

        BriddleDictionary = DataProvider.GetBriddleList();
        SaddleDictionary = DataProvider.GetSaddleList();

        CartDictionary = DataProvider.GetCartList();
        ShovelDictionary = DataProvider.GetShovelList();
        MopDictionary = DataProvider.GetMopList();
        PitchForkDictionary = DataProvider.GetPitchForkList();

    }


    /// <summary>
    /// Reads the dictionaries of Singleton&lt;GameManager&gt;.Instance, not this object's own
    /// fields. Each deleted key is the item's id, an underscore, then its itemName; an item with id
    /// 3 and itemName "Red" gives "3_Red". An empty dictionary deletes nothing.
    /// </summary>
    public void LockGridItems()
    {

        foreach (var i in Singleton<GameManager>.Instance.BootsDictionary.Keys)
        {
            PlayerPrefs.DeleteKey(Singleton<GameManager>.Instance.BootsDictionary[i].id + "_" + Singleton<GameManager>.Instance.BootsDictionary[i].itemName);
        }

        foreach (var i in Singleton<GameManager>.Instance.HairDecorDictionary.Keys)
        {
            PlayerPrefs.DeleteKey(Singleton<GameManager>.Instance.HairDecorDictionary[i].id + "_" + Singleton<GameManager>.Instance.HairDecorDictionary[i].itemName);
        }

        foreach (var i in Singleton<GameManager>.Instance.NeckRibbonDictionary.Keys)
        {
            PlayerPrefs.DeleteKey(Singleton<GameManager>.Instance.NeckRibbonDictionary[i].id + "_" + Singleton<GameManager>.Instance.NeckRibbonDictionary[i].itemName);
        }

        foreach (var i in Singleton<GameManager>.Instance.BriddleDictionary.Keys)
        {
            PlayerPrefs.DeleteKey(Singleton<GameManager>.Instance.BriddleDictionary[i].id + "_" + Singleton<GameManager>.Instance.BriddleDictionary[i].itemName);
        }

        foreach (var i in Singleton<GameManager>.Instance.SaddleDictionary.Keys)
        {
            PlayerPrefs.DeleteKey(Singleton<GameManager>.Instance.SaddleDictionary[i].id + "_" + Singleton<GameManager>.Instance.SaddleDictionary[i].itemName);
        }

        foreach (var i in Singleton<GameManager>.Instance.CartDictionary.Keys)
        {
            PlayerPrefs.DeleteKey(Singleton<GameManager>.Instance.CartDictionary[i].id + "_" + Singleton<GameManager>.Instance.CartDictionary[i].itemName);
        }

        foreach (var i in Singleton<GameManager>.Instance.ShovelDictionary.Keys)
        {
            PlayerPrefs.DeleteKey(Singleton<GameManager>.Instance.ShovelDictionary[i].id + "_" + Singleton<GameManager>.Instance.ShovelDictionary[i].itemName);
        }

        foreach (var i in Singleton<GameManager>.Instance.MopDictionary.Keys)
        {
            PlayerPrefs.DeleteKey(Singleton<GameManager>.Instance.MopDictionary[i].id + "_" + Singleton<GameManager>.Instance.MopDictionary[i].itemName);
        }

        foreach (var i in Singleton<GameManager>.Instance.PitchForkDictionary.Keys)
        {
            PlayerPrefs.DeleteKey(Singleton<GameManager>.Instance.PitchForkDictionary[i].id + "_" + Singleton<GameManager>.Instance.PitchForkDictionary[i].itemName);
        }


    }

    public void OnDestroy()
    {
        // The flag is set only when no object tagged GameManager can be found, so destroying a
        // duplicate while the original survives leaves it unset.
        if (GameObject.FindGameObjectsWithTag("GameManager").Length < 1)
            Singleton<GameManager>.applicationIsQuitting = true;
    }


    private void OnApplicationQuit()
    {
        ScheduleLocalNotification();
    }

    private void ScheduleLocalNotification()
    {

        string[] notifyMessage;

        notifyMessage = new[]
        {
            "Play Pony Horse Princess Care to show your creativity",
            "New categories waiting just for you, Pony Horse Princess Care now!",
            "Select from range of colors. Pony Horse Princess Care now!"
        };

        var after8hrs = new TimeSpan(8, 0, 0);
        // Random.Range with int arguments excludes the upper bound, so the index is 0, 1 or 2 and
        // each of the three messages can be picked. The notification is set for eight hours after
        // the app quits.
        NotificationManager.SendWithAppIcon(after8hrs, "Pony Horse Princess Care", notifyMessage[UnityEngine.Random.Range(0, notifyMessage.Length)], new Color(0, 0.6f, 1), NotificationIcon.Bell);

    }


    public const string ADS_ENABLED = "ADS_ENABLED";

    public bool Ads_Enabled
    {
        get
        {
            // An absent key reads as 0, so ads count as disabled until the setter stores 1. Any
            // nonzero stored value reads as true.
            return (PlayerPrefs.GetInt(ADS_ENABLED, 0) == 0 ? false : true);
        }

        set
        {
            PlayerPrefs.SetInt(ADS_ENABLED, (value ? 1 : 0));
        }
    }

    public GameObject analytics,adsManager;

    /// <summary>
    /// Disables both analytics components on the analytics object and the AdvertisementManager on
    /// adsManager. Both objects must be assigned before this runs.
    /// </summary>
    public void OnAnalyticsComponentDisable()
    {
        analytics.GetComponent<GoogleAnalyticsV4>().enabled = false;
        analytics.GetComponent<GoogleAnalytics>().enabled = false;
        adsManager.GetComponent<AdvertisementManager>().enabled = false;
    }

    /// <summary>
    /// Turns back on exactly the three components that OnAnalyticsComponentDisable turns off.
    /// </summary>
    public void OnAnalyticsComponentEnable()
    {
        analytics.GetComponent<GoogleAnalyticsV4>().enabled = true;
        analytics.GetComponent<GoogleAnalytics>().enabled = true;
        adsManager.GetComponent<AdvertisementManager>().enabled = true;
    }

}
