/*
 * Wraps Unity Purchasing for in-app purchases and keeps a table of currency exchange rates loaded
 * from server JSON. IAPInterface initializes the store with every product id from
 * SCInappPurchaseManager, caches the fetched product list, and answers price, currency and title
 * lookups from that cache. A purchase starts in PurchaseProduct, which stores one completion
 * handler, and the store's result arrives in ProcessPurchase or OnPurchaseFailed. With receipt
 * verification on, ProcessPurchase posts the receipt and price data to the server, and the handler
 * is called from Success or Fail. SCInAppConfigManager supplies the rate used to convert the local
 * price before that post.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using StarChef;

#region Unity Helpers

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;

#endregion

namespace StarChef
{
    public class SCInAppConfigManager
    {
        /// <summary>
        /// Kept in JSON order; GetExchangeRate scans every entry, so when several match, the last
        /// one wins.
        /// </summary>
        protected List<SCExchangeRateInfo> mExchangeRateInfos;

        public SCInAppConfigManager()
        {
            mExchangeRateInfos = new List<SCExchangeRateInfo>();
        }

        //Thread safe, simplist implementation
        public static SCInAppConfigManager Instance
        {
            get { return instance; }
        }

        ~SCInAppConfigManager()
        {
        }

        void DeleteInstance()
        {
            mExchangeRateInfos.Clear();
        }

        /// <summary>
        /// Rates are replaced only when "ers" is present, so a JSON object without it keeps the old
        /// table; "ers" must then hold a list or the Count call throws.
        /// </summary>
        public virtual void LoadFromJson(Dictionary<string, object> inJsonValue)
        {
            if (inJsonValue != null)
            {
                if (inJsonValue.ContainsKey("ers"))
                {
                    DeleteInstance();
                    List<object> lExchangeRateValueJSON = inJsonValue["ers"] as List<object>;
                    for (int k = 0; k < lExchangeRateValueJSON.Count; k++)
                    {
                        SCExchangeRateInfo lNewExchangeRateInfo = new SCExchangeRateInfo();
                        lNewExchangeRateInfo.LoadFromJson(lExchangeRateValueJSON[k] as Dictionary<string, object>);
                        mExchangeRateInfos.Add(lNewExchangeRateInfo);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the stored rate for a direct from/to match, or the reciprocal of a reversed
        /// entry, and 0.0 when nothing matches, which ProcessPurchase reads as no rate. Codes are
        /// compared with ordinal, case-sensitive string equality. Example: with only a USD to EUR
        /// entry of 0.8, asking EUR to USD gives 1 / 0.8 = 1.25.
        /// </summary>
        public double GetExchangeRate(string inFromISOCurrencyCode, string inToISOCurrencyCode)
        {
            double lExchangeRate = 0.0;
            for (int i = 0; i < mExchangeRateInfos.Count; i++)
            {
                if (mExchangeRateInfos[i].GetFromISOCurrencyCode() == inFromISOCurrencyCode && mExchangeRateInfos[i].GetToISOCurrencyCode() == inToISOCurrencyCode)
                {
                    lExchangeRate = mExchangeRateInfos[i].GetExchangeRate();
                }
                else if (mExchangeRateInfos[i].GetFromISOCurrencyCode() == inToISOCurrencyCode && mExchangeRateInfos[i].GetToISOCurrencyCode() == inFromISOCurrencyCode && mExchangeRateInfos[i].GetExchangeRate() > 0.0)
                {
                    // The rate > 0 check on the reversed entry keeps this from dividing by zero; a
                    // zero or negative reversed rate is skipped.
                    lExchangeRate = (1 / mExchangeRateInfos[i].GetExchangeRate());
                }
            }
            return lExchangeRate;
        }

        //Singleton stuff
        static readonly SCInAppConfigManager instance = new SCInAppConfigManager();
    }
}

public class IAPInterface : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Static, so the controller and extension provider set by OnInitialized are shared by every
    /// IAPInterface component.
    /// </summary>
    private static IStoreController m_StoreController;          // The Unity Purchasing system.
    private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.
    /// <summary>
    /// Null until OnInitialized or FetchAdditionalIAPProduct stores the store's full product list;
    /// every lookup treats null as nothing fetched.
    /// </summary>
    private Product[] m_productsArray = null;                   //Array of productList fetched from store

    private static IAPInterface s_globalRef;
    private const int TESTING_IAP = 0;

    #region Internal Variables
    List<string> mToolConfig;
    List<string> mPackageList;
    /// <summary>
    /// The single pending purchase callback; a new PurchaseProduct call replaces any handler still
    /// waiting.
    /// </summary>
    Action<bool, string> mCompletionHandler;
    private bool mIsRootedDevice = false;

    //This boolean is for main purchasing flow
    public bool mShouldVerifyReceipt = false;
    /// <summary>
    /// Passed unchanged as the payload argument of each InitiatePurchase call in BuyProductID.
    /// </summary>
    private string developerPayLoadString = "ajkshdgkadsfjalsdlkjsdhflaksdj";
    /// <summary>
    /// Id of the purchase whose receipt is being checked on the server; Success and Fail call the
    /// handler only while this is non-empty.
    /// </summary>
    private string mVeifyingProductID = string.Empty;

    //Product lits fetch complete handler
    static Action<bool> avr = null;
    #endregion

    #region Static keys
    /// <summary>
    /// Given to the Google Play configuration as the public key in InitializePurchasing.
    /// </summary>
    public static string kAndroidLicenseKey = "YOUR_GOOGLE_PLAY_LICENSE_KEY";

    #endregion


    #region Unity Function
    void Awake()
    {
        // Registers this component as the shared one and turns receipt verification on, so the
        // field's false initializer holds only before Awake runs.
        s_globalRef = this;
        mPackageList = new List<string>();
        mToolConfig = new List<string>();
        mShouldVerifyReceipt = true;
    }

    void OnDestroy()
    {
    }

    // Use this for initialization
    void Start()
    {
        // Store initialization begins as soon as the component starts, through RequestProductData.
        FetchAllInappPurchaseProducts();
    }
    #endregion

    #region Public Fucntions

    public void FetchAllInappPurchaseProducts()
    {
        RequestProductData(productListReceived);
    }

    public void RestorePurchasedProducts(Action<bool, string> completionHandler)
    {
        bool toolsFound = false;
    }


    /// <summary>
    /// When no component is registered, creates a GameObject under the interface utility parent and
    /// adds this component. AddComponent runs Awake at once, which already sets s_globalRef, so the
    /// assignment stores the same component.
    /// </summary>
    public static IAPInterface SharedInstance()
    {
        if (s_globalRef == null)
        {
            GameObject interfaceUtilParent = InterfaceUtility.GetInterfaceUtilityParent();
            GameObject go_IAPInterface = new GameObject("IAPInterface");
            go_IAPInterface.transform.parent = interfaceUtilParent.transform;
            s_globalRef = go_IAPInterface.AddComponent<IAPInterface>();
        }
        return s_globalRef;
    }

    public void InitFromJSON(Dictionary<string, object> inJsonValue)
    {
        // Call when the configuration is loaded from the server
        mToolConfig.Clear();
        // mToolConfig is created in Awake, so this must not run before it. The list is cleared
        // first, so a null object or one without "tools" leaves it empty; entries that are not
        // strings are added as null.
        if (inJsonValue != null && inJsonValue.ContainsKey("tools"))
        {
            List<object> lToolJson = inJsonValue["tools"] as List<object>;
            if (lToolJson != null)
            {
                for (int i = 0; i < lToolJson.Count; i++)
                {
                    string newTool = lToolJson[i] as string;
                    mToolConfig.Add(newTool);
                }
            }
        }
    }

    //Function to Buy a product
    public void PurchaseProduct(string productID, int quantity, Action<bool, string> completionHandler)
    {
        //Bool to check if digit is available in price
        bool isDigitPresent = true;

        //Check if price is available or not
        isDigitPresent = isDigitPresentInPrice(productID);

        bool toolInstalled = false;
        int lSuccessfulBolts = 0;

        toolInstalled = isHackToolInstalled(lSuccessfulBolts);

        //Purchase Initiation only if all boolean has meet criteria
        if (isDigitPresent == true && toolInstalled == false)
        {
            // Stored before BuyProductID because that method may report failure through this
            // handler straight away.
            mCompletionHandler = completionHandler;
            BuyProductID(productID);
        }
        else
        {

            if (completionHandler != null)
            {
                // A blocked purchase reports (false, null) at once and leaves any previously
                // stored handler untouched.
                completionHandler(false, null);
            }
        }
    }

    bool isHackToolInstalled(int boltsCount)
    {
        bool toolsFound = false;
        return toolsFound;
    }

    /// <summary>
    /// Matches ids case-insensitively through ToLower, and returns false while the product list is
    /// still null.
    /// </summary>
    public bool IsProductFetchedWithId(string productId)
    {
        bool isProductPresent = false;
        if (m_productsArray != null)
        {
            for (int i = 0; i < m_productsArray.Length; i++)
            {
                Product product = m_productsArray[i];
                if (product.definition.id.ToLower() == productId.ToLower())
                {
                    isProductPresent = true;
                    break;
                }
            }
        }
        return isProductPresent;
    }

    public bool isProductPriceListFetched()
    {
        return m_productsArray != null ? true : false;
    }

    /// <summary>
    /// With a cached list, the handler runs synchronously with the price, or string.Empty for an
    /// unknown id. Without one, the lookup waits for the RequestProductData callback, where a null
    /// array yields a null price.
    /// </summary>
    public void GetPriceForProduct(string productId, Action<string> gotPriceHandler)
    {
        if (m_productsArray != null)
        {
            string priceForProduct = GetPriceForProductInProductList(productId);

            if (gotPriceHandler != null)
            {
                gotPriceHandler(priceForProduct);
            }
        }
        else
        {
            RequestProductData(delegate (Product[] status)
            {
                string localizedPriceString = null;
                if (status != null)
                {
                    localizedPriceString = GetPriceForProductInProductList(productId);
                }

                if (gotPriceHandler != null)
                    gotPriceHandler(localizedPriceString);
            });
        }
    }

    #endregion

    #region Private Functions

    void purchaseFailedEvent(string inResponse, int Failed)
    {
        if (mCompletionHandler != null)
        {
            mCompletionHandler(false, null);
        }
    }

    #region Verification Handlers

    void Success(object inObject)
    {
        bool status = true;
        // inObject must be a dictionary holding a "message_data" dictionary; otherwise a cast
        // gives null and the lookup throws. A missing "status" key counts as success, while any
        // status other than 301 sets status to false.
        Dictionary<string, object> inResultObject = inObject as Dictionary<string, object>;
        Dictionary<string, object> inMessageData = inResultObject["message_data"] as Dictionary<string, object>;
        //Sanity Check to verify if back end server will return status as 301 incase of real offer and status as 1 incase of DEBUG/Test Pack
        if (inMessageData.ContainsKey("status"))
        {
            int statusReceived = 0;
            statusReceived = System.Convert.ToInt32(inMessageData["status"]);
            if (statusReceived != 301)
            {
                status = false;
            }
        }

        if (status == true)
        {
            // A pending handler with a known product id gets the result; otherwise the success
            // goes to SCInappPurchaseManager.TransactionDidFinishUpdate, as for a purchase
            // processed with no handler waiting.
            if (mCompletionHandler != null && mVeifyingProductID != string.Empty)
            {
                mCompletionHandler(true, mVeifyingProductID);
            }
            else
            {
                SCInappPurchaseManager.Instance.TransactionDidFinishUpdate(true, mVeifyingProductID);
            }

            // The handler and verifying id are reset only inside the success branch; a rejected
            // status leaves both set.
            mCompletionHandler = null;
            mVeifyingProductID = string.Empty;
        }

        // Runs after the handler on both outcomes, so the manager sees the final status whether
        // verification passed or not.
        SCInappPurchaseManager.Instance.VerificationEnd(inObject, status);
    }


    void Fail(object inObject)
    {
        // Reports failure only when a handler and a product id are both pending, then clears both
        // and ends verification with false.
        if (mCompletionHandler != null && mVeifyingProductID != string.Empty)
        {
            mCompletionHandler(false, mVeifyingProductID);
        }

        mCompletionHandler = null;
        mVeifyingProductID = string.Empty;
        SCInappPurchaseManager.Instance.VerificationEnd(inObject, false);
    }
    #endregion

    /// <summary>
    /// Starts store initialization only when SCInappPurchaseManager lists at least one product id
    /// and no controller exists yet; the product array then arrives through OnInitialized.
    /// </summary>
    private void RequestProductData(Action<Product[]> completionHandler)
    {
        string[] productsArray = SCInappPurchaseManager.Instance.GetAllProductIds().ToArray();
        if (productsArray != null && productsArray.Length > 0)
        {
            if (m_StoreController == null)
            {
                InitializePurchasing();
            }
        }
    }

    /// <summary>
    /// Stores the array and tells SCInappPurchaseManager the fetch is done; a null array still
    /// triggers the notification.
    /// </summary>
    void productListReceived(Product[] productArray)
    {
        m_productsArray = productArray;
        SCInappPurchaseManager.Instance.ProductsFetchDidComplete(null);
    }


    /// <summary>
    /// Returns true when the cached price contains a digit from 1 to 9, or when no price was found.
    /// Example: "0.99" passes, "0.00" fails and blocks the purchase, and an id missing from the
    /// list gives string.Empty and passes.
    /// </summary>
    public bool isDigitPresentInPrice(string id)
    {
        bool lReturnStatus = false;
        string lInPriceString = GetPriceForProductInProductList(id);

        //Regex for getting any non-zero digit present in string
        Regex regex = new Regex("1|2|3|4|5|6|7|8|9");

        bool isDigitPresent = regex.IsMatch(lInPriceString);

        //If status is true meaning if GetPriceForProductInProductList returns string.Empty
        if (isDigitPresent == true || lInPriceString == string.Empty)
        {
            lReturnStatus = true;
        }
        return lReturnStatus;
    }

    /// <summary>
    /// Looks up by exact, case-sensitive id, unlike the ToLower comparisons in the other lookups.
    /// Returns string.Empty when the list is null or the id is absent.
    /// </summary>
    public string GetPriceForProductInProductList(string productId)
    {
        string localizedPriceString = string.Empty;
        if (m_productsArray != null)
        {
            for (int i = 0; i < m_productsArray.Length; i++)
            {
                Product product = m_productsArray[i];
                if (product.definition.id == productId)
                {
                    localizedPriceString = product.metadata.localizedPriceString;
                    break;
                }
            }
        }

        return localizedPriceString;
    }

    public string GetCurrencyCodeForProductInProductList(string productId)
    {
        string isoCurrencyCode = string.Empty;
        if (m_productsArray != null)
        {
            for (int i = 0; i < m_productsArray.Length; i++)
            {
                Product product = m_productsArray[i];
                if (product.definition.id.ToLower() == productId.ToLower())
                {
                    isoCurrencyCode = product.metadata.isoCurrencyCode;
                    break;
                }
            }
        }
        return isoCurrencyCode;
    }

    public string GetProductPackName(string inProductId)
    {
        string localizedPackName = string.Empty;
        if (m_productsArray != null)
        {
            for (int i = 0; i < m_productsArray.Length; i++)
            {
                Product product = m_productsArray[i];
                if (product.definition.id.ToLower() == inProductId.ToLower())
                {
                    localizedPackName = product.metadata.localizedTitle;
                    int loc = localizedPackName.IndexOf("(Star Chef)");
                    // When the marker appears after position 0, the title is cut so that the
                    // marker and the single character before it are both dropped; a marker at
                    // index 10 keeps characters 0 to 8. A marker at index 0, or no marker, leaves
                    // the title whole.
                    if (loc > 0)
                    {
                        localizedPackName = localizedPackName.Substring(0, (loc - 1));
                    }
                    break;
                }
            }
        }
        return localizedPackName;
    }


    public const string SKU_BASIC_CASH = "android.test.purchased";
    /// <summary>
    /// IsInitialized turns true only in OnInitialized. The guard below stops repeats after
    /// initialization has finished, but not a second call made while the first is still pending.
    /// </summary>
    public void InitializePurchasing()
    {
        //Insure the purchase is only initialized once
        if (IsInitialized())
        {
            return;
        }

        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        // Every product id from SCInappPurchaseManager is registered as a consumable.
        foreach (string id in SCInappPurchaseManager.Instance.GetAllProductIds().ToArray())
        {
            builder.AddProduct(id, ProductType.Consumable);
        }

        builder.Configure<IGooglePlayConfiguration>().SetPublicKey(kAndroidLicenseKey);
        // Initialization is asynchronous; Unity Purchasing reports back through OnInitialized or
        // OnInitializeFailed on this listener.
        UnityPurchasing.Initialize(this, builder);
    }

    public void FetchAdditionalIAPProduct(string productId, Action inCompleteAction)
    {
        // Does nothing, and never calls inCompleteAction, until the store is initialized. No
        // failure callback is passed, so inCompleteAction runs only on success.
        if (IsInitialized())
        {
            HashSet<ProductDefinition> newProduct = new HashSet<ProductDefinition>()
            {
                new ProductDefinition(productId, productId, ProductType.Consumable)
            };

            m_StoreController.FetchAdditionalProducts(newProduct,
                                                      () =>
                                                      {
                                                          // Replaces the cache with the controller's full
                                                          // product list, which now includes the new id.
                                                          m_productsArray = m_StoreController.products.all;
                                                          if (m_productsArray != null)
                                                          {
                                                              for (int i = 0; i < m_productsArray.Length; i++)
                                                              {
                                                              }
                                                          }
                                                          if (inCompleteAction != null)
                                                          {
                                                              inCompleteAction();
                                                          }
                                                      },
                                                      null);
        }
    }

    private bool IsInitialized()
    {
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    /// <summary>
    /// Any path that cannot start a purchase (store not ready, unknown id, or product not
    /// purchasable) reports (false, productId) and clears the handler. A started purchase leaves
    /// the handler for ProcessPurchase or OnPurchaseFailed.
    /// </summary>
    void BuyProductID(string productId)
    {
        //Check fo failed state if stores are not initialised
        if (IsInitialized())
        {
            Product product = m_StoreController.products.WithID(productId);
            if (product != null && product.availableToPurchase)
            {
                m_StoreController.InitiatePurchase(product, developerPayLoadString);
            }
            else
            {
                if (mCompletionHandler != null)
                {
                    mCompletionHandler(false, productId);
                }
                mCompletionHandler = null;
            }
        }
        else
        {
            if (mCompletionHandler != null)
            {
                mCompletionHandler(false, productId);
            }
            mCompletionHandler = null;
        }
    }


    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // Purchasing has succeeded initializing. Collect our Purchasing references.
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
        // The controller must be stored before its product list is read; productListReceived then
        // reassigns the same array and notifies SCInappPurchaseManager.
        m_productsArray = m_StoreController.products.all;
        productListReceived(m_productsArray);
        if (m_productsArray != null)
        {
            for (int i = 0; i < m_productsArray.Length; i++)
            {
            }
        }
        else
        {
        }
    }


    public void OnInitializeFailed(InitializationFailureReason error)
    {
    }


    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        Product product = args.purchasedProduct;
        string itemId = product.definition.id;

        if (mShouldVerifyReceipt == true)
        {
            // Taken from the cached product metadata; it is empty when the product is not in that
            // list, and then no exchange rate can match.
            string isoCurrencyCode = SharedInstance().GetCurrencyCodeForProductInProductList(itemId);
            double costOfPurchasedPack = SCInappPurchaseManager.Instance.getCostOfPurchasedProduct(itemId);
            // Captured before any conversion, so "us_cost" keeps the manager's cost while
            // "pack_cost" may be replaced by the converted local price.
            double formattedUSCost = costOfPurchasedPack;
            string localPriceString = SCInappPurchaseManager.Instance.GetProductCostString(itemId);
            double localPriceDouble = SCUtilities.GetDoubleValueFromCurrency(localPriceString);

            //Check to use Exchange rate or not
            if (SCGameVariablesConfigManager.Instance().IsEventIAPPriceConversionEnabled() == true)
            {
                string lToIsoCurrencyCode = SCGameVariablesConfigManager.Instance().GetEventIAPCurrencyCode();
                double lExchangeRate = SCInAppConfigManager.Instance.GetExchangeRate(isoCurrencyCode, lToIsoCurrencyCode);
                // A rate of 0.0 means no usable entry, leaving pack_cost at the manager's cost.
                // Example: a local price of 4.99 and a stored rate of 1.1 give 4.99 × 1.1 = 5.489;
                // with only a reversed entry of 0.9, the result is 4.99 / 0.9 ≈ 5.544.
                if (lExchangeRate > 0.0)
                {
                    //For no restriction set the value directly
                    costOfPurchasedPack = (localPriceDouble * lExchangeRate);
                }
            }

            // The Unity Purchasing receipt is a JSON object whose "Payload" on Google Play is
            // itself a JSON string holding "json" and "signature". A missing key at either level
            // leaves the matching field empty.
            Dictionary<string, object> details = MiniJSON.Json.Deserialize(args.purchasedProduct.receipt) as Dictionary<string, object>;
            Dictionary<string, object> lPlayReceipt = new Dictionary<string, object>();
            string lTransactionId = null;
            if (details.ContainsKey("Payload"))
            {
                lPlayReceipt = MiniJSON.Json.Deserialize(details["Payload"].ToString()) as Dictionary<string, object>;
            }
            string lReceipt = string.Empty;
            if (lPlayReceipt.ContainsKey("json"))
            {
                lReceipt = lPlayReceipt["json"].ToString();
            }
            string lsignature = string.Empty;
            if (lPlayReceipt.ContainsKey("signature"))
            {
                lsignature = lPlayReceipt["signature"].ToString();
            }

            SCInappPurchaseManager.Instance.VerificationStart(null);
            Dictionary<string, object> purchaseInfo = new Dictionary<string, object>();
            purchaseInfo.Add("storeID", 0);
            purchaseInfo.Add("currency", isoCurrencyCode);
            purchaseInfo.Add("local_cost", localPriceDouble);
            purchaseInfo.Add("us_cost", formattedUSCost);
            purchaseInfo.Add("receipt", lReceipt);
            purchaseInfo.Add("signature", lsignature);
            purchaseInfo.Add("productID", product.definition.id);
            purchaseInfo.Add("pack_cost", costOfPurchasedPack);
            purchaseInfo.Add("shd_restore", false);
            purchaseInfo.Add("isOffer", SCInappPurchaseManager.Instance.isOfferPack());
            purchaseInfo.Add("dimension", SCInappPurchaseManager.Instance.getCustomDimensionForPurchase(itemId));


            // Set before the request so that Success and Fail can report which product was
            // verified.
            mVeifyingProductID = itemId;
            SCNetworkInterface.Instance().PostRequest(purchaseInfo, SC_MESSAGE_TYPE.SCM_INAPP_PURCHASE_REGISTER, this,
                                                      null, Success, Fail, true);
        }
        else
        {
            if (mCompletionHandler != null)
            {
                mCompletionHandler(true, itemId);
            }
            mCompletionHandler = null;
        }

        // Complete tells Unity Purchasing the transaction is finished on both paths, so it is not
        // delivered again even if server verification later fails.
        return PurchaseProcessingResult.Complete;
    }

    /// <summary>
    /// Reports (false, null) without the product id and leaves the stored handler in place.
    /// </summary>
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        if (mCompletionHandler != null)
        {
            mCompletionHandler(false, null);
        }
    }

    public void RestorePurchases()
    {
        // If Purchasing has not yet been set up ...
        if (!IsInitialized())
        {
            // ... we are done here.
            return;
        }

        // If we are running on an Apple device ... 
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            // ... begin restoring purchases
            IAppleExtensions apple = m_StoreExtensionProvider.GetExtension<IAppleExtensions>();
            apple.RestoreTransactions((result) => {
            });
        }
        else
        {
            // We are not running on an Apple device. No work is necessary to restore purchases.
        }
    }

    #endregion

}
