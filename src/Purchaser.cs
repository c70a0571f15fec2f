/*
 * Sets up Unity IAP for one non-consumable product, "no.ads", and keeps the result in the static
 * hasNoAd flag and the "NoAds" PlayerPrefs key, which the banner code reads. Awake keeps a single
 * persistent instance and starts initialization. OnInitialized stores the controller and
 * extensions that the buy path needs. A purchase, an existing receipt or a successful Apple
 * restore sets the flag.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;

public class Purchaser : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Static, so it survives scene loads; a second Purchaser created later is destroyed in Awake.
    /// </summary>
    public static bool alreadyInitialized = false;
    private IStoreController controller;
    private IExtensionProvider extensions;
    public static bool hasNoAd;
    public void Awake()
    {
        // The duplicate destroys itself without starting a second store initialization.
        if (alreadyInitialized == true)
        {
            Destroy(this.gameObject);
        }
        else
        {
            var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
            // Each store maps the common id "no.ads" to its own store-side id.
            builder.AddProduct("no.ads", ProductType.NonConsumable, new IDs
            {
                { "no.ads.climber.square", "GooglePlay" },
                { "no.ads.climber.square", ("AppleAppStore") },
                { "no.ads.climber.square", ("AmazonApps") },
            });
            Debug.Log("Start Initializing shop");
            UnityPurchasing.Initialize(this,builder);
            alreadyInitialized = true;
            DontDestroyOnLoad(this.gameObject);
        }
    }
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        Debug.Log("Boutique is initialized");
        this.controller = controller;
        this.extensions = extensions;
        // A receipt already on the device marks the ad-free state and persists it in PlayerPrefs.
        Product product = controller.products.WithID("no.ads");
        if(product != null && product.hasReceipt)
        {
            PlayerPrefs.SetInt("NoAds", 1);
            hasNoAd = true;

        }
        // GetInt returns 0 for a missing key, so only a stored 1 turns ads off. This covers cases
        // where the receipt is absent but the flag was saved before.
        if (PlayerPrefs.GetInt("NoAds") == 1)
        {
            hasNoAd = true;
        }
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
    }

    private Boolean IsInitialized()
    {
        // Both are set only in OnInitialized, so this stays false until initialization completes.
        return controller != null && extensions != null;
    }

    /// <summary>
    /// Purchases only start once initialized and for a product the store reports as available;
    /// otherwise the method just logs.
    /// </summary>
    private void BuyProductID(string productId)
    {
        if (IsInitialized())
        {
            Product product = controller.products.WithID(productId);

            if (product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));

                controller.InitiatePurchase(product);
            }
            else
            {
                Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        else
        {
            Debug.Log("BuyProductID FAIL. Not initialized.");
        }
    }

    public void Restore()
    {
        // Restores through the Apple extension, and on success re-checks the "no.ads" receipt
        // exactly as OnInitialized does.
        extensions.GetExtension<IAppleExtensions>().RestoreTransactions((bool result) =>
        {
            if (result == true)
            {
                Product product = controller.products.WithID("no.ads");
                if (product != null && product.hasReceipt)
                {
                    PlayerPrefs.SetInt("NoAds", 1);
                    hasNoAd = true;
                }
            }
        });
    }
    public void BuyNoAds()
    {
        BuyProductID("no.ads");
    }



    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        // On a "no.ads" purchase the flag is saved first; the banner object tagged "Banniere" is
        // then hidden if one is present.
        if (e.purchasedProduct.definition.id.Equals("no.ads"))
        {
            PlayerPrefs.SetInt("NoAds", 1);
            GameObject banniere = GameObject.FindWithTag("Banniere");
            if (banniere != null)
            {
                banniere.GetComponent<banniere>().cacher();
                hasNoAd = true;
            }

        }
        else
        {
            Debug.Log("No products \"no.ads\"");
        }
        // Complete tells Unity IAP the purchase is handled, for both branches.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product i, PurchaseFailureReason p)
    {
    }

    public void OnPurchaseClicked(string productId)
    {
        controller.InitiatePurchase(productId);
    }
}
