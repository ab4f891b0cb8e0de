using System;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

/// <summary>
/// Unity IAP listener that registers six gold packs and one no-ads item, and credits gold when the
/// store confirms a purchase.
/// </summary>
public class Purchaser : MonoBehaviour, IStoreListener
{
    public static string PRODUCT_1usd = "gold_1usd";
    public static string PRODUCT_5usd = "gold_5usd";
    public static string PRODUCT_10usd = "gold_10usd";
    public static string PRODUCT_25usd = "gold_25usd";
    public static string PRODUCT_50usd = "gold_50usd";
    public static string PRODUCT_100usd = "gold_100usd";

    public static string PRODUCT_NOADS = "no_ads_01";

    /// <summary>
    /// Set in Awake, so the most recently awakened Purchaser is the one the menu buttons reach.
    /// </summary>
    public static Purchaser Instance { get; set; }

    /// <summary>
    /// Static so the store connection outlives this component; Start skips initialization when it
    /// is already set.
    /// </summary>
    private static IStoreController m_StoreController;          // The Unity Purchasing system.
    private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.

    public string temp;

    public Text priceTemp1;
    void Awake()
    {
        Instance = this;
    }
    // Use this for initialization
    void Start () {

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

        // Add a product to sell / restore by way of its identifier, associating the general identifier
        // with its store-specific identifiers.
        builder.AddProduct(PRODUCT_1usd, ProductType.Consumable);
        builder.AddProduct(PRODUCT_5usd, ProductType.Consumable);
        builder.AddProduct(PRODUCT_10usd, ProductType.Consumable);
        builder.AddProduct(PRODUCT_25usd, ProductType.Consumable);
        builder.AddProduct(PRODUCT_50usd, ProductType.Consumable);
        builder.AddProduct(PRODUCT_100usd, ProductType.Consumable);

        // Non-consumable, so the store keeps its ownership and it can be restored, unlike the
        // consumable gold packs.
        builder.AddProduct(PRODUCT_NOADS, ProductType.NonConsumable);

        // Initialization is asynchronous. Buying is refused until OnInitialized has stored both
        // references.
        UnityPurchasing.Initialize(this, builder);
    }


    bool IsInitialized()
    {
        // Only say we are initialized if both the Purchasing references are set.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    void BuyProductID(string productId)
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
    /// <summary>
    /// Both fields must be set together, since IsInitialized requires both to be non-null.
    /// </summary>
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
    }
     /// <summary>
     /// After a failure the references stay null, so every buy attempt logs "Not initialized" and
     /// showPrice cannot be used.
     /// </summary>
     public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }

    /// <summary>
    /// Gold is granted at 5000 per dollar in the pack id: 1 gives 5000, 5 gives 25000, 10 gives
    /// 50000, 25 gives 125000, 50 gives 250000 and 100 gives 500000. Each addition is followed by
    /// SaveGoldBuy. Complete is returned for every product, unrecognized ones included, so the
    /// store will not deliver any of them again.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_1usd, StringComparison.Ordinal))
        {
            CtrScore.InsCtrScore.goldIn += 5000;
            CtrScore.InsCtrScore.SaveGoldBuy();
            GoogleAds.insgoogleAds.ThemOne();
        }
        else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_5usd, StringComparison.Ordinal))
        {
            CtrScore.InsCtrScore.goldIn += 25000;
            CtrScore.InsCtrScore.SaveGoldBuy();
            GoogleAds.insgoogleAds.ThemOne();

        }
        else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_10usd, StringComparison.Ordinal))
        {
            CtrScore.InsCtrScore.goldIn += 50000;
            CtrScore.InsCtrScore.SaveGoldBuy();
            GoogleAds.insgoogleAds.ThemOne();

        }
        else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_25usd, StringComparison.Ordinal))
        {
            CtrScore.InsCtrScore.goldIn += 125000;
            CtrScore.InsCtrScore.SaveGoldBuy();
            GoogleAds.insgoogleAds.ThemOne();

        }
        else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_50usd, StringComparison.Ordinal))
        {
            CtrScore.InsCtrScore.goldIn += 250000;
            CtrScore.InsCtrScore.SaveGoldBuy();
            GoogleAds.insgoogleAds.ThemOne();

        }
        else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_100usd, StringComparison.Ordinal))
        {
            CtrScore.InsCtrScore.goldIn += 500000;
            CtrScore.InsCtrScore.SaveGoldBuy();
            GoogleAds.insgoogleAds.ThemOne();

        }
        else if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_NOADS, StringComparison.Ordinal))
        {
            CtrScore.InsCtrScore.buyNoAds();
        }
        else
        {

            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }

        // Return a flag indicating whether this product has completely been received, or if the application needs 
        // to be reminded of this purchase at next app launch. Use PurchaseProcessingResult.Pending when still 
        // saving purchased products to the cloud, and when that save is delayed. 
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        // A product purchase attempt did not succeed. Check failureReason for more detail. Consider sharing 
        // this reason with the user to guide their troubleshooting actions.
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }


    /// <summary>
    /// typeGoldUs 1 to 6 selects the packs from 1usd to 100usd and writes the localized price into
    /// temp; any other value leaves temp unchanged. This needs a finished initialization, because
    /// m_StoreController is dereferenced without a check.
    /// </summary>
    public void showPrice(int typeGoldUs)
    {
        if (typeGoldUs == 1)
        {
            temp = m_StoreController.products.WithID(PRODUCT_1usd).metadata.localizedPrice.ToString();

        }
        if (typeGoldUs == 2)
        {
            temp = m_StoreController.products.WithID(PRODUCT_5usd).metadata.localizedPrice.ToString();


        }
        if (typeGoldUs == 3)
        {
            temp = m_StoreController.products.WithID(PRODUCT_10usd).metadata.localizedPrice.ToString();

        }
        if (typeGoldUs == 4)
        {
            temp = m_StoreController.products.WithID(PRODUCT_25usd).metadata.localizedPrice.ToString();

        }
        if (typeGoldUs == 5)
        {
            temp = m_StoreController.products.WithID(PRODUCT_50usd).metadata.localizedPrice.ToString();

        }
        if (typeGoldUs == 6)
        {
            temp = m_StoreController.products.WithID("gold_100usd").metadata.localizedPrice.ToString();
        }



    }


    /// <summary>
    /// Each gold purchase is allowed only while goldIn is at most 2,100,000. At exactly that amount
    /// the 100usd pack still goes through and raises it to 2,600,000. Only the first two methods
    /// log when a purchase is refused.
    /// </summary>
    public void Buy2k4Gold()
    {
        if(CtrScore.InsCtrScore.goldIn <= 2100000)
        {
            BuyProductID(PRODUCT_1usd);
        }
        else
        {
            Debug.Log("da full goldin");
        }
    }
    public void Buy12k5Gold()
    {
        if (CtrScore.InsCtrScore.goldIn <= 2100000)
        {
            BuyProductID(PRODUCT_5usd);

        }
        else
        {
            Debug.Log("da full goldin");

        }
    }
    public void Buy25kGold()
    {
        if (CtrScore.InsCtrScore.goldIn <= 2100000)
        {
            BuyProductID(PRODUCT_10usd);
        }
    }
    public void Buy60kGold()
    {
        if (CtrScore.InsCtrScore.goldIn <= 2100000)
        {
            BuyProductID(PRODUCT_25usd);

        }
    }
    public void Buy125kGold()
    {
        if (CtrScore.InsCtrScore.goldIn <= 2100000)
        {
            BuyProductID(PRODUCT_50usd);

        }
    }

    public void Buy300kGold()
    {
        if (CtrScore.InsCtrScore.goldIn <= 2100000)
        {
            BuyProductID(PRODUCT_100usd);

        }
    }

    /// <summary>
    /// No gold limit applies to this item.
    /// </summary>
    public void BuyNoAds()
    {
       
            BuyProductID(PRODUCT_NOADS);

        
       
    }



}
