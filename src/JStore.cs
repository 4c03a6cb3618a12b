/*
 * Runs an in-app store screen: at start it hides the remove-ads button if that purchase is already
 * recorded, starts GoogleIAB billing, queries six product IDs and subscribes to the billing result
 * events. Each tap in Update goes to MovingControls, which starts a purchase for the button hit
 * and sets onTimeclick to block further purchases until a success or failure event clears it. The
 * success and inventory events share the same product handling: the no-ads product sets a
 * PlayerPrefs flag, and each cash product adds its amount to the TotalMoney pref and is consumed.
 * checkLocks then refreshes the remove-ads button.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class JStore : MonoBehaviour
{

    private GUITexture Store_Text;
    private GUITexture noads;
    private GUITexture unlockguns;
    private GUITexture unlockgunslevels;
    private GUITexture Exit_BT;
    private GUITexture Buy1;
    private GUITexture Buy2;
    private GUITexture Buy3;
    public GUITexture btn1;
    public GUITexture btn2;
    public GUITexture btn3;
    public GUITexture btn4;
    public GUITexture btn5;
    public GUITexture btn6;
    /// <summary>
    /// True while a purchase started from this screen is awaiting its result; MovingControls checks
    /// it before buying, and the success and failure handlers clear it.
    /// </summary>
    private bool onTimeclick;
    private bool mgamesclicked;
    public GameObject storeObj;


    void Start()
    {
        // Runs before billing starts, so a no-ads purchase that is already recorded hides btn1
        // from the first frame.
        checkLocks();
        string key = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
        GoogleIAB.init(key);
        // The query result arrives later through queryInventorySucceededEvent or
        // queryInventoryFailedEvent, which are subscribed just below.
        GoogleIAB.queryInventory(new string[] { "com.daldalor.sniperterrorist.noads", "com.daldalor.sniperterrorist.10kcash", "com.daldalor.sniperterrorist.20kcash", "com.daldalor.sniperterrorist.40kcash", "com.daldalor.sniperterrorist.60kcash", "com.daldalor.sniperterrorist.80kcash" });

        GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
        GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
        GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
        GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
        onTimeclick = false;
    }

    void checkLocks()
    {
        // A missing key does not read as "true", so btn1 stays visible until a no-ads purchase has
        // set the flag.
        if (PlayerPrefs.GetString(gameConfigs.NoAdsDone) == "true")
        {
            btn1.gameObject.SetActive(false);
        }

    }

    void purchaseSucceededEvent(GooglePurchase purchase)
    {
        onTimeclick = false;
        // The product ID is compared against each known product in turn. The no-ads product is not
        // consumed, so it stays owned, and later inventory queries report it again and re-set this
        // flag.
        if (purchase.productId == "com.daldalor.sniperterrorist.noads")
        {
            PlayerPrefs.SetString(gameConfigs.NoAdsDone, "true");
            btn1.gameObject.SetActive(false);
        }
        if (purchase.productId == "com.daldalor.sniperterrorist.10kcash")
        {
            // GetInt returns 0 when TotalMoney has never been saved; for example, a stored 5000
            // becomes 15000 here. The product is consumed only after crediting so that it can be
            // bought again.
            int previousCash = PlayerPrefs.GetInt("TotalMoney");
            PlayerPrefs.SetInt("TotalMoney", previousCash + 10000);
            GoogleIAB.consumeProduct(purchase.productId);
        }
        if (purchase.productId == "com.daldalor.sniperterrorist.20kcash")
        {
            int previousCash = PlayerPrefs.GetInt("TotalMoney");
            PlayerPrefs.SetInt("TotalMoney", previousCash + 20000);
            GoogleIAB.consumeProduct(purchase.productId);
        }
        if (purchase.productId == "com.daldalor.sniperterrorist.40kcash")
        {
            int previousCash = PlayerPrefs.GetInt("TotalMoney");
            PlayerPrefs.SetInt("TotalMoney", previousCash + 40000);
            GoogleIAB.consumeProduct(purchase.productId);
        }
        if (purchase.productId == "com.daldalor.sniperterrorist.60kcash")
        {
            int previousCash = PlayerPrefs.GetInt("TotalMoney");
            PlayerPrefs.SetInt("TotalMoney", previousCash + 60000);
            GoogleIAB.consumeProduct(purchase.productId);
        }
        if (purchase.productId == "com.daldalor.sniperterrorist.80kcash")
        {
            int previousCash = PlayerPrefs.GetInt("TotalMoney");
            PlayerPrefs.SetInt("TotalMoney", previousCash + 80000);
            GoogleIAB.consumeProduct(purchase.productId);
        }
        checkLocks();
    }

    void purchaseFailedEvent(string error, int response)
    {
        // Clearing the guard lets the player start another purchase after a cancel or an error;
        // nothing else changes.
        onTimeclick = false;
    }

    void queryInventoryFailedEvent(string error)
    {
    }


    void queryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
    {
        Debug.Log(string.Format("queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count));
        Prime31.Utils.logObject(purchases);
        Prime31.Utils.logObject(skus);

        // Applies the same per-product handling as purchaseSucceededEvent to the purchases the
        // store still reports. Any cash purchase left unconsumed is credited here and then
        // consumed, and the no-ads purchase restores its flag.
        foreach (GooglePurchase purchase in purchases)
        {
            if (purchase.productId == "com.daldalor.sniperterrorist.noads")
            {
                PlayerPrefs.SetString(gameConfigs.NoAdsDone, "true");
                btn1.gameObject.SetActive(false);
            }
            if (purchase.productId == "com.daldalor.sniperterrorist.10kcash")
            {
                int previousCash = PlayerPrefs.GetInt("TotalMoney");
                PlayerPrefs.SetInt("TotalMoney", previousCash + 10000);
                GoogleIAB.consumeProduct(purchase.productId);
            }
            if (purchase.productId == "com.daldalor.sniperterrorist.20kcash")
            {
                int previousCash = PlayerPrefs.GetInt("TotalMoney");
                PlayerPrefs.SetInt("TotalMoney", previousCash + 20000);
                GoogleIAB.consumeProduct(purchase.productId);
            }
            if (purchase.productId == "com.daldalor.sniperterrorist.40kcash")
            {
                int previousCash = PlayerPrefs.GetInt("TotalMoney");
                PlayerPrefs.SetInt("TotalMoney", previousCash + 40000);
                GoogleIAB.consumeProduct(purchase.productId);
            }
            if (purchase.productId == "com.daldalor.sniperterrorist.60kcash")
            {
                int previousCash = PlayerPrefs.GetInt("TotalMoney");
                PlayerPrefs.SetInt("TotalMoney", previousCash + 60000);
                GoogleIAB.consumeProduct(purchase.productId);
            }
            if (purchase.productId == "com.daldalor.sniperterrorist.80kcash")
            {
                int previousCash = PlayerPrefs.GetInt("TotalMoney");
                PlayerPrefs.SetInt("TotalMoney", previousCash + 80000);
                GoogleIAB.consumeProduct(purchase.productId);
            }
        }
        checkLocks();
    }

    void Update()
    {
        // Taps are ignored while the more-games web view reports that it is showing, so touches on
        // that view cannot start a purchase here.
        if (Input.GetMouseButtonDown(0) && !WebViewTest.ismoreGamesShowing)
        {
            MovingControls(Input.mousePosition);
        }
    }

    void MovingControls(Vector2 position)
    {
        // Each check also requires onTimeclick to be false. Because the first matching button sets
        // it to true, one tap starts at most one purchase, even if button rects overlap.
        if (btn1.GetScreenRect().Contains(position) && onTimeclick==false)  ////remove ads
        {
            Debug.Log("Btn Click1");
            GoogleIAB.purchaseProduct("com.daldalor.sniperterrorist.noads", "payload that gets stored and returned");
            onTimeclick = true;
        }
        if (btn2.GetScreenRect().Contains(position) && onTimeclick==false)  ////10K
        {
            Debug.Log("Btn Click2");
            GoogleIAB.purchaseProduct("com.daldalor.sniperterrorist.10kcash", "payload that gets stored and returned");
            onTimeclick = true;
        }
        if (btn3.GetScreenRect().Contains(position) && onTimeclick==false)  ////20K
        {
            Debug.Log("Btn Click3");
            GoogleIAB.purchaseProduct("com.daldalor.sniperterrorist.20kcash", "payload that gets stored and returned");
            onTimeclick = true;
        }
        if (btn4.GetScreenRect().Contains(position) && onTimeclick==false)  ////40K
        {
            Debug.Log("Btn Click4");
            GoogleIAB.purchaseProduct("com.daldalor.sniperterrorist.40kcash", "payload that gets stored and returned");
            onTimeclick = true;
        }
        if (btn5.GetScreenRect().Contains(position) && onTimeclick==false)  ////60K
        {
            Debug.Log("Btn Click5");
            GoogleIAB.purchaseProduct("com.daldalor.sniperterrorist.60kcash", "payload that gets stored and returned");
            onTimeclick = true;
        }
        if (btn6.GetScreenRect().Contains(position) && onTimeclick==false)  ////80K
        {
            Debug.Log("Btn Click6");
            GoogleIAB.purchaseProduct("com.daldalor.sniperterrorist.80kcash", "payload that gets stored and returned");
            onTimeclick = true;
        }

    }


    

}
