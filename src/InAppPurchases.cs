using System;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

/// <summary>
/// Unity IAP listener. It registers six products and grants their rewards in ProcessPurchase.
/// </summary>
public class InAppPurchases : MonoBehaviour, IStoreListener
{
    public static string SKU_PURCHASE_REMOVEADS = "com.lanletra.run.princess.fairytale.removead";
    public static string SKU_PURCHASE_COINSPACKONE = "com.lanletra.run.princess.fairytale.dimondpkg1";
    public static string SKU_PURCHASE_COINSPACKTWO = "com.lanletra.run.princess.fairytale.dimondpkg2";
    public static string SKU_PURCHASE_COINSPACKTHREE = "com.lanletra.run.princess.fairytale.dimondpkg3";
    public static string SKU_PURCHASE_COINSPACKFOUR = "com.lanletra.run.princess.fairytale.dimondpkg4";
    public static string SKU_PURCHASE_AllUPGRADE = "com.lanletra.run.princess.fairytale.allupgrades";
    private static InAppPurchases instance;
    /// <summary>
    /// Finds the component in the scene on first access and caches it. Returns null if none exists.
    /// </summary>
    public static InAppPurchases Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType(typeof(InAppPurchases)) as InAppPurchases;
            }
            return instance;
        }
    }

    /// <summary>
    /// Static, so the store connection outlives this component and scene reloads. Start only
    /// initializes again while it is null.
    /// </summary>
    private static IStoreController m_StoreController;
    private static IExtensionProvider m_StoreExtensionProvider; // Apple StoreKit stuff

    void Start()
    {
        // If we haven't set up the Unity Purchasing reference
        if (m_StoreController == null)
        {
            // Begin to configure our connection to Purchasing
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
        var module = StandardPurchasingModule.Instance();
        // Create a builder, first passing in a suite of Unity provided stores.
        var builder = ConfigurationBuilder.Instance(module);
        // Add a product to sell / restore by way of its identifier, associating the general identifier
        // with its store-specific identifiers.
        builder.AddProduct(SKU_PURCHASE_REMOVEADS, ProductType.NonConsumable);//1
        builder.AddProduct(SKU_PURCHASE_COINSPACKONE, ProductType.Consumable);//2
        builder.AddProduct(SKU_PURCHASE_COINSPACKTWO, ProductType.Consumable); //3
        builder.AddProduct(SKU_PURCHASE_COINSPACKTHREE, ProductType.Consumable); //4
        builder.AddProduct(SKU_PURCHASE_COINSPACKFOUR, ProductType.Consumable); //5
        // Registered as Consumable, so the store allows it to be bought repeatedly.
        builder.AddProduct(SKU_PURCHASE_AllUPGRADE, ProductType.Consumable); //6
        // Kick off the remainder of the set-up with an asynchrounous call, passing the configuration
        // and this class' instance. Expect a response either in OnInitialized or OnInitializeFailed.
        
        UnityPurchasing.Initialize(this, builder);
    }

    /// <summary>
    /// Both references are set together in OnInitialized, so either being null means setup has not
    /// succeeded.
    /// </summary>
    bool IsInitialized()
    {
        // Only say we are initialized if both the Purchasing references are set.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // Purchasing has succeeded initializing. Collect our Purchasing references.
        Debug.Log("OnInitialized: PASS");

        // Overall Purchasing system, configured with products for this application.
        m_StoreController = controller;
        // Store specific subsystem, for accessing device-specific store features.
        m_StoreExtensionProvider = extensions;
    }

    /// <summary>
    /// Returning Complete tells the store the transaction is finished and will not be redelivered,
    /// so rewards must already be stored by then. Unrecognized ids also return Complete.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        if (String.Equals(args.purchasedProduct.definition.id, SKU_PURCHASE_REMOVEADS, StringComparison.Ordinal))
        {
            DataManager.data.RemoveAdds = 1;
            // RemoveAdsString equals "RemoveAds", so this writes the same key the property setter
            // just wrote.
            PlayerPrefs.SetInt("RemoveAds", DataManager.data.RemoveAdds);
            Debug.Log(SKU_PURCHASE_REMOVEADS + " Purchased Successfully.");
        }
        else if (String.Equals(args.purchasedProduct.definition.id, SKU_PURCHASE_COINSPACKONE, StringComparison.Ordinal))
        {
            // Packs add 2500, 7500, 15000 or 25000; for example, a balance of 100 plus pack one
            // gives 2600. UpdateTotalCoins requires a UserInterface_Manager in the scene.
            DataManager.data.TotalCoins += 2500;
            UserInterface_Manager.Instance.UpdateTotalCoins();
            PlayerPrefs.SetInt("TotalCoins", DataManager.data.TotalCoins);
            Debug.Log(SKU_PURCHASE_COINSPACKONE + " Purchased Successfully.");
        }
        else if (String.Equals(args.purchasedProduct.definition.id, SKU_PURCHASE_COINSPACKTWO, StringComparison.Ordinal))
        {
            DataManager.data.TotalCoins += 7500;
            UserInterface_Manager.Instance.UpdateTotalCoins();
            PlayerPrefs.SetInt("TotalCoins", DataManager.data.TotalCoins);
            Debug.Log(SKU_PURCHASE_COINSPACKTWO + " Purchased Successfully.");
        }
        else if (String.Equals(args.purchasedProduct.definition.id, SKU_PURCHASE_COINSPACKTHREE, StringComparison.Ordinal))
        {
            DataManager.data.TotalCoins += 15000;
            UserInterface_Manager.Instance.UpdateTotalCoins();
            PlayerPrefs.SetInt("TotalCoins", DataManager.data.TotalCoins);
            Debug.Log(SKU_PURCHASE_COINSPACKTHREE + " Purchased Successfully.");
        }
        else if (String.Equals(args.purchasedProduct.definition.id, SKU_PURCHASE_COINSPACKFOUR, StringComparison.Ordinal))
        {
            DataManager.data.TotalCoins += 25000;
            UserInterface_Manager.Instance.UpdateTotalCoins();
            PlayerPrefs.SetInt("TotalCoins", DataManager.data.TotalCoins);
            Debug.Log(SKU_PURCHASE_COINSPACKFOUR + " Purchased Successfully.");
        }
        else if (String.Equals(args.purchasedProduct.definition.id, SKU_PURCHASE_AllUPGRADE, StringComparison.Ordinal))
        {
            // The reward is applied by _StoreManagers. The save below still runs afterwards.
            _StoreManagers.instance.AllUpgrades();          
        }
        else
        {
            Debug.Log(string.Format("Purchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }
        // Flushes the rewards to disk before the purchase is reported as complete.
        PlayerPrefs.Save();
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }
    /// <summary>
    /// Only logs and returns if purchasing is not initialized or the product is unavailable. The
    /// result arrives later in ProcessPurchase or OnPurchaseFailed.
    /// </summary>
    private void BuyProductID(string productId)
    {
        // If Purchasing has been initialized ...
        if (IsInitialized())
        {
            // ... look up the Product reference with the general product identifier and the Purchasing 
            // system's products collection.
            Product product = m_StoreController.products.WithID(productId);

            // If the look up found a product for this device's store and that product is ready to be sold ... 
            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                // ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed 
                // asynchronously.
                m_StoreController.InitiatePurchase(product);
            }
            // Otherwise ...
            else
            {
                // ... report the product look-up failure situation  
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        // Otherwise ...
        else
        {
            // ... report the fact Purchasing has not succeeded initializing yet. Consider waiting longer or 
            // retrying initiailization.
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }
    public void PurchaseRemoveAds()
    {
        BuyProductID(SKU_PURCHASE_REMOVEADS);
    }
    public void PurchaseCoinsPackOne()
    {
        BuyProductID(SKU_PURCHASE_COINSPACKONE);
    }
    public void PurchaseCoinsPackTwo()
    {
        BuyProductID(SKU_PURCHASE_COINSPACKTWO);
    }
    public void PurchaseCoinsPackThree()
    {
        BuyProductID(SKU_PURCHASE_COINSPACKTHREE);
    }
    public void PurchaseCoinsPackFour()
    {
        BuyProductID(SKU_PURCHASE_COINSPACKFOUR);
    }

    public void PurchaseAllUpgrades()
    {
        BuyProductID(SKU_PURCHASE_AllUPGRADE);
    }
    /// <summary>
    /// Restoring runs only on iPhone and macOS players. Restored products arrive through
    /// ProcessPurchase, and other platforms just log.
    /// </summary>
    public void RestorePurchases()
    {
        // If Purchasing has not yet been set up ...
        if (!IsInitialized())
        {


            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }


        // If we are running on an Apple device ... 
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            // ... begin restoring purchases
            Debug.Log("RestorePurchases started ...");

            // Fetch the Apple store-specific subsystem.
            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            // Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
            // the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
            apple.RestoreTransactions((result) =>
            {
                // The first phase of restoration. If no more responses are received on ProcessPurchase then 
                // no purchases are available to be restored.
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
        }
        // Otherwise ...
        else
        {
            // We are not running on an Apple device. No work is necessary to restore purchases.
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }
}
