/*
 * Connects the game to Unity IAP, sells consumable coin packs and handles completed purchases.
 * Start records the instance in THIS and starts initialization once. OnInitialized stores the
 * controller and extension provider that BuyProductID needs. ProcessPurchase matches the bought
 * product id to its index in iapids and grants the coins at the same index in Appcoinarr. It
 * stores the index plus one in "hsales" for the daily-offer logic, then sends the receipt's data
 * and signature to a server. Only a "yes" reply from the server triggers the purchase reports and
 * the tracking event, which uses the same index in price.
 */
using System;
using UnityEngine;
//Add UnityPurchasing namespace to access StandardPurchasingModule and its extensions
using UnityEngine.Purchasing;
using System.Collections;
using System.Collections.Generic;
using SimpleJSON;

//Add the IStoreListener interface to access purchases functions


public class UnityInAppsIntegration : MonoBehaviour, IStoreListener
{
    //Monobehaviour class instance declaration
    public static UnityInAppsIntegration THIS;

    //Unity store controller instance declaration
    private static IStoreController m_StoreController;
    //Local store extension controller instance declaration
    private static IExtensionProvider m_StoreExtensionProvider;

    //Product id registered for each index
    private static string[] kProductIDConsumableArray = new string[Idnum];

    /// <summary>
    /// Product count; iapids, Appcoinarr and price must each have this many entries in the same
    /// order, because one index selects all three.
    /// </summary>
    public const int Idnum = 19;
    private int id;
    string[] iapids = { "com.crossword.bible.cookies.find.english.tie1",
                                       "com.crossword.bible.cookies.find.english.tie3",
                                       "com.crossword.bible.cookies.find.english.tie5",
                                       "com.crossword.bible.cookies.find.english.tie10",
                                       "com.crossword.bible.cookies.find.english.tie20",
                                       "com.crossword.bible.cookies.find.english.tie50",
                                         "com.crossword.bible.cookies.find.english.tie80s",
                                         "com.crossword.bible.cookies.find.english.tie100",


                                       "com.crossword.bible.cookies.find.english.tie1s",//免广告额外赠送250
                                       "com.crossword.bible.cookies.find.english.tie2s",
                                       "com.crossword.bible.cookies.find.english.tie3s",
                                       "com.crossword.bible.cookies.find.english.tie5s",
                                       "com.crossword.bible.cookies.find.english.tie10s",
                                       "com.crossword.bible.cookies.find.english.tie20s",
                                       "com.crossword.bible.cookies.find.english.tie50s",

                                       "com.crossword.bible.cookies.find.english.tie2s2",
                                       "com.crossword.bible.cookies.find.english.tie2s3",
                                       "com.crossword.bible.cookies.find.english.tie1sale",

                                       "com.crossword.bible.cookies.find.english.tie2s4",
                                       };
    /// <summary>
    /// Coins granted per product, by the same index as iapids.
    /// </summary>
    private int[] Appcoinarr = {250,750,1375,3000,6500,18750,40000,75000,
                                   500,1000,1500,2750,5750,12500,35000,
                                   1100,1250,750,
                                   10000
                                       };
    /// <summary>
    /// Price reported in USD for the tracking event, by the same index as iapids.
    /// </summary>
    private float[] price = { 0.99f,2.99f,4.99f,9.99f,19.99f,49.99f,79.99f,99.99f,
                                  0.99f,1.99f,2.99f,4.99f,9.99f,19.99f,49.99f
                                  ,1.99f,1.99f,0.99f
        ,1.99f
    };

    // Use this for initialization
    void Start()
    {
        // Must be set before InitializePurchasing, which reads product ids through THIS.
        THIS = this;
        if (m_StoreController == null)
        {
            InitializePurchasing();

        }
    }

    public void InitializePurchasing()
    {
        // If we have already connected to Purchasing ...
        if (IsInitialized())
        {
            // ... we are done here.
            return;
        }
        // Create a builder, first passing in a suite of Unity provided stores.
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        testEvent.Gaevent("InitializePurchasing");
        //Add a product to sell / restore by way of its identifier, associating the general identifier
        //with its store-specific identifiers.
        for (int ix = 0; ix < Idnum; ++ix)
        {
            // Each id is registered under the same name for both the Apple and Google stores, as a
            // consumable.
            kProductIDConsumableArray[ix] = THIS.iapids[ix];
            builder.AddProduct(kProductIDConsumableArray[ix], ProductType.Consumable
                , new IDs { { kProductIDConsumableArray[ix], AppleAppStore.Name },
                                                     { kProductIDConsumableArray[ix], GooglePlay.Name }, });
        }
        // Kick off the remainder of the set-up with an asynchrounous call, passing the configuration 
        // and this class' instance. Expect a response either in OnInitialized or OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);
    }

    private bool IsInitialized()
    {
        // Only say we are initialized if both the Purchasing references are set.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    public void BuyProductID(int n)//调用购买补丁;
    {
        // Set before the store flow starts, whatever the outcome of the purchase.
        AD.ad.pauseType = 1;
        string productId = iapids[n];
        try
        {
            if (IsInitialized())
            {
                Product product = m_StoreController.products.WithID(productId);
                if (product != null && product.availableToPurchase)
                {
                    testEvent.Gaevent(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));// ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed asynchronously.

                    m_StoreController.InitiatePurchase(product);
                }
                else
                {
                    testEvent.Gaevent("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
                }
            }
            else
            {
                // Without a controller the purchase cannot start, so the mask is hidden and a
                // failure popup is shown.
                ShareClass.zhepanlset(false);
                PurchaseFailedTanChuang.Open();
                if (m_StoreController == null)
                {
                    // Retries setup so a later tap can succeed; the result arrives through
                    // OnInitialized or OnInitializeFailed.
                    InitializePurchasing();
                    testEvent.Gaevent("Initialize Purchasing again");
                }
                testEvent.Gaevent("BuyProductID FAIL. Not initialized.");
            }
        }
        catch (Exception e)
        {
            ShareClass.zhepanlset(false);
            PurchaseFailedTanChuang.Open();
            testEvent.Gaevent("BuyProductID: FAIL. Exception during purchase. " + e);
        }
    }

    public void RestorePurchases()//安卓不可用
    {
        if (!IsInitialized())
        {
            return;
        }

        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            IAppleExtensions apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();

            apple.RestoreTransactions((result) =>
            {
            });
            //IOS中，当我们需要购买一些内容(包括非消耗型) 首先我们需要用户登录(点击iTunes 商店和App Store 用户名和密码)
            //进行提示并且负责的理由是为了让用户能够Restore产品(通常是指非消耗性)
        }
    }


    //Invoked once initialization is complete
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        testEvent.Gaevent("OnInitialized");
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
        testEvent.Gaevent("Initialized Finished");
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        testEvent.Gaevent("InitializeFailed InitializationFailureReason: " + error);
    }

    /// <summary>
    /// Invoked as soon as the player has correctly completed a valid purchase transaction
    /// </summary>
    /// <param name="args"></param>
    /// <returns></returns>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        {
            // Compares the purchased id against every entry; an unknown id grants nothing but the
            // purchase is still completed.
            int n = iapids.Length;
            for (int i = 0; i < n; i++)
            {
                if (iapids[i].Equals(args.purchasedProduct.definition.id))
                {
                    // Example: index 0 adds 250 coins, and index 18 adds 10000.
                    scjinbi.bucAddcoin(Appcoinarr[i]);
                    int cointmon;
                    cointmon = PlayerPrefs.GetInt("coins_puchase");
                    // Keeps a running total of purchased coins.
                    PlayerPrefs.SetInt("coins_puchase", cointmon + Appcoinarr[i]);
                    // Stored as index plus one so 0 can mean no purchase; chelue reads this to
                    // choose the next special offer.
                    PlayerPrefs.SetInt("hsales", i + 1);
                    ShareClass.btMove();
                    // Kept in a field because the server reply arrives later, in the IGetData
                    // coroutine.
                    id = i;
                    try
                    {
                        AD.ad.SetBannerViewState(false);
                        PurchaseVerify(args.purchasedProduct);
                    }
                    catch
                    {
                        testEvent.Gaevent("在购买验证出错");
                    }
                }
            }
        }
        // Coins are granted before any server check, and Complete tells the store the consumable
        // is finished.
        return PurchaseProcessingResult.Complete;
    }

    private void PurchaseVerify(Product pt)
    {
        var product = pt.receipt;
        // The receipt's Payload field is itself a JSON string, so it is parsed a second time to
        // reach json and signature.
        JSONNode packageObj = JSON.Parse(product);
        JSONNode payload = JSON.Parse((string)packageObj["Payload"]);
        string uploadData = payload["json"].Value;
        string postSignature = payload["signature"].Value;
        byte[] data = System.Text.Encoding.UTF8.GetBytes(uploadData);
        byte[] signature = System.Text.Encoding.UTF8.GetBytes(postSignature);
        // Both values are Base64-encoded so they can be sent as query parameters.
        string encodedData = System.Convert.ToBase64String(data);
        string encodedSign = System.Convert.ToBase64String(signature);
        string queryString = string.Format(
				"http://203.0.113.10/WordServer/space.php?inapp_purchase_data={0}&inapp_data_signature={1}",
                encodedData, encodedSign);
        StartCoroutine(IGetData(queryString));
    }

    IEnumerator IGetData(string queryString)
    {
        WWW www = new WWW(queryString);
        yield return www;
        // A network error leaves no flag and sends no reports.
        if (www.error == null)
        {
            if (string.Equals(www.text, "yes"))
            {
                Setbuyevent();
            }
            else
            {
                // Any reply other than "yes" marks the user with this flag instead of reporting
                // the purchase.
                PlayerPrefs.SetInt("rubbishusers4_8", 1);
                testEvent.Gaevent("垃圾用户");
            }
        }
    }
    private void Setbuyevent()
    {
        if (PlayerPrefs.GetInt("hsales") == 0)//一次购买
        {
            StasticsReporter.reportUsebigbuyType(1);
        }
        NewCelue.IsbigR();
        StasticsReporter.reportPurchaseSpace(id);

        this.kochavaEvent(id);
    }
    private void kochavaEvent(int id)
    {
        Kochava.Event e = new Kochava.Event(Kochava.EventType.Purchase);//Purchase
        e.price = price[id];
        e.currency = "USD";
        // Indexes 0 to 7 are labelled Store and the rest Special; for example index 3 becomes
        // "Store 3000".
        string kind = id <= 7 ? "Store" : "Special";
        e.name = string.Format("{0} {1}" ,kind, Appcoinarr[id]);
        Kochava.Tracker.SendEvent(e);
    }
    /// <summary>
    /// Invoked when a purchase failed due to non-user cancel
    /// </summary>
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        Debug.Log(String.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));

    }
}
