/*
 * Registers three non-consumable and three consumable products with Unity IAP for the Apple and
 * Google stores, and acts as the store listener that grants them. The controller and extensions
 * are static, so once one instance has initialized, later instances skip setup and share it.
 * BuyProduct starts a purchase, and the store answers through ProcessPurchase or OnPurchaseFailed.
 * Those answers, and the early failures in BuyProductID, all end in PurchaseSuccess, which saves,
 * alerts the player and closes the diamond store panel. Grants go to PlayerPrefs: the IAPItem_1 to
 * IAPItem_3 flags for the non-consumables, and diamond additions for the packs.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using System;

public class UnityIAP : MonoBehaviour, IStoreListener
{    
	/// <summary>
	/// Both stay null until OnInitialized runs, and IsInitialized requires both.
	/// </summary>
	private static IStoreController m_StoreController;
    private static IExtensionProvider m_StoreExtensionProvider;
    /// <summary>
    /// Each id serves both as the general product id and as the store-specific id on both stores.
    /// </summary>
    private static string nonConsumable_NoAds = "no_ads";
    private static string nonConsumable_SoulsPack = "souls_pack";
    private static string nonConsumable_DoubleDiamond = "double_diamond";

    private static string consumable_DiamondPack_1 = "diamond_pack_1";
    private static string consumable_DiamondPack_2 = "diamond_pack_2";
    private static string consumable_DiamondPack_3 = "diamond_pack_3";
	
	void Start ()
	{
		// Start checks only the controller; InitializePurchasing then checks both fields.
		if (m_StoreController == null)
        {
            InitializePurchasing();
        }
	}

    public void InitializePurchasing()
    {
        if (IsInitialized())
        {
            return;
        }
		
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        // Add a product to sell / restore by way of its identifier, associating the general identifier
        // with its store-specific identifiers.
		
        builder.AddProduct(nonConsumable_NoAds, ProductType.NonConsumable, new IDs{
            { nonConsumable_NoAds, AppleAppStore.Name },
            { nonConsumable_NoAds, GooglePlay.Name },
        });
        builder.AddProduct(nonConsumable_SoulsPack, ProductType.NonConsumable, new IDs{
            { nonConsumable_SoulsPack, AppleAppStore.Name },
            { nonConsumable_SoulsPack, GooglePlay.Name },
        });
        builder.AddProduct(nonConsumable_DoubleDiamond, ProductType.NonConsumable, new IDs{
            { nonConsumable_DoubleDiamond, AppleAppStore.Name },
            { nonConsumable_DoubleDiamond, GooglePlay.Name },
        });
        builder.AddProduct(consumable_DiamondPack_1, ProductType.Consumable, new IDs{
            { consumable_DiamondPack_1, AppleAppStore.Name },
            { consumable_DiamondPack_1, GooglePlay.Name },
        });
        builder.AddProduct(consumable_DiamondPack_2, ProductType.Consumable, new IDs{
            { consumable_DiamondPack_2, AppleAppStore.Name },
            { consumable_DiamondPack_2, GooglePlay.Name },
        });
        builder.AddProduct(consumable_DiamondPack_3, ProductType.Consumable, new IDs{
            { consumable_DiamondPack_3, AppleAppStore.Name },
            { consumable_DiamondPack_3, GooglePlay.Name },
        });

        // Initialization is asynchronous, and its result arrives in OnInitialized or
        // OnInitializeFailed. Until then, purchases and restores are reported as failed.
        UnityPurchasing.Initialize(this, builder);
    }
	
    private bool IsInitialized()
    {
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }
	
	public void BuyProduct(string productId)
	{
		BuyProductID(productId);
	}


    void BuyProductID(string productId)
    {
        try
        {
            if (IsInitialized())
            {
                // The product must be both known to the controller and available to purchase;
                // otherwise the player gets the failure alert.
                Product product = m_StoreController.products.WithID(productId);

                if (product != null && product.availableToPurchase)
                {
                    Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                    // No alert is shown here; the outcome comes later through ProcessPurchase or
                    // OnPurchaseFailed.
                    m_StoreController.InitiatePurchase(product);
                }
                else
                {
                    Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
                    PurchaseSuccess(false);
                }
            }
            else
            {
                Debug.Log("BuyProductID FAIL. Not initialized.");
                PurchaseSuccess(false);
            }
        }
        catch (Exception e)
        {
            // Any exception is reported to the player as a failed purchase.
            Debug.Log("BuyProductID: FAIL. Exception during purchase. " + e);
            PurchaseSuccess(false);
        }
    }
	
    public void RestorePurchases()
    {
        if (!IsInitialized())
        {
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }
		
        // Restore runs only through the Apple extension on iOS and macOS; on other platforms it
        // only logs. Restored transactions come back through ProcessPurchase, and the callback
        // result is only logged.
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXPlayer)
        {
            Debug.Log("RestorePurchases started ...");

            var apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            apple.RestoreTransactions((result) =>
            {
                Debug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
            });
        }
        else
        {
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }
	
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        Debug.Log("OnInitialized: PASS");
		
        // Storing these makes IsInitialized true for this and every other instance.
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
    }

	
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        // Only logged, so the fields stay null and later BuyProductID calls alert a failure.
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // Ids are matched with an exact ordinal comparison.
        if (String.Equals(args.purchasedProduct.definition.id, nonConsumable_NoAds, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // Non-consumables only set a flag to 1, so granting one again, as after a restore,
            // changes nothing.
            PlayerPrefs.SetInt("IAPItem_1",1);
        }
        else if (String.Equals(args.purchasedProduct.definition.id, nonConsumable_SoulsPack, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            PlayerPrefs.SetInt("IAPItem_2",1);
        }
        else if (String.Equals(args.purchasedProduct.definition.id, nonConsumable_DoubleDiamond, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            PlayerPrefs.SetInt("IAPItem_3",1);
        }
        else if (String.Equals(args.purchasedProduct.definition.id, consumable_DiamondPack_1, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            // Diamond packs add 5000, 18000 or 37500 to the stored balance; for example, 1000
            // diamonds plus pack 2 gives 19000.
            PlayerPrefs.SetInt("CurrentDiamond",PlayerPrefs.GetInt("CurrentDiamond") + 5000);
        }
        else if (String.Equals(args.purchasedProduct.definition.id, consumable_DiamondPack_2, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            PlayerPrefs.SetInt("CurrentDiamond",PlayerPrefs.GetInt("CurrentDiamond") + 18000);
        }
        else if (String.Equals(args.purchasedProduct.definition.id, consumable_DiamondPack_3, StringComparison.Ordinal))
        {
            Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
            PlayerPrefs.SetInt("CurrentDiamond",PlayerPrefs.GetInt("CurrentDiamond") + 37500);
        }
        else
        {
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }
        PurchaseSuccess(true);
        // Complete tells Unity IAP the purchase is finished, so it is not delivered again.
        return PurchaseProcessingResult.Complete;
    }


    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
        PurchaseSuccess(false);
    }

    private void PurchaseSuccess(bool isSuccess)
    {
        if(isSuccess){
            GameControl.TimerSave();
            // The check runs after the grant is saved, so 33000 diamonds plus pack 2 gives 51000
            // and passes.
            if (PlayerPrefs.GetInt ("CurrentDiamond") >= 50000) {
				GPSManager.Instance.UnlockAchievement("YOUR_ACHIEVEMENT_ID");
			}
            GPSManager.Instance.SaveToCloud();
            MobileNative.Alert("Successful","Thanks for your purchase! Have fun : )");
        }else{
            MobileNative.Alert("Unsuccessful","The purchase was not successful");
        }
        // The diamond store panel is closed on both success and failure.
        GameObject destroyObj = GameObject.Find("/UI Root/UI Store(Clone)/UI Diamond(Clone)");
        Destroy(destroyObj);
    }
}
