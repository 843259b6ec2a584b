/*
 * Connects the shop to the store: Awake registers every id of C_PRODUCTS as consumable and every
 * id of NC_PRODUCTS as non-consumable, then starts purchasing with this object as listener. The
 * controller handed back in OnInitialized is what the Buy methods use, and each completed purchase
 * is passed on through one of the two static events, chosen by the list its id is in.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Sells the shop's packs through the store. The inspector lists hold the store's product ids; Shop
/// handles the two events and credits the purchase.
/// </summary>
public class PurchaseManager : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// Static, so every instance shares it; the last initialization sets it.
    /// </summary>
    private static IStoreController m_StoreController;

    public string[] C_PRODUCTS;
    public string[] NC_PRODUCTS;

    public static event Action<PurchaseEventArgs> OnPurchaseConsumable;
    public static event Action<PurchaseEventArgs> OnPurchaseNonConsumable;

    private void Awake()
    {
        ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        foreach (string product in C_PRODUCTS)
        {
            builder.AddProduct(product, ProductType.Consumable);
        }
        foreach (string product in NC_PRODUCTS)
        {
            builder.AddProduct(product, ProductType.NonConsumable);
        }
        UnityPurchasing.Initialize(this, builder);
    }

    /// <summary>
    /// The index is into C_PRODUCTS, so 0 buys its first id.
    /// </summary>
    public void BuyConsumable(int index)
    {
        m_StoreController.InitiatePurchase(C_PRODUCTS[index]);
    }

    public void BuyNonConsumable(int index)
    {
        m_StoreController.InitiatePurchase(NC_PRODUCTS[index]);
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        m_StoreController = controller;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("Store not initialized: " + error);
    }

    /// <summary>
    /// A product of the consumable list raises OnPurchaseConsumable, any other OnPurchaseNonConsumable.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        if (Array.IndexOf(C_PRODUCTS, args.purchasedProduct.definition.id) >= 0)
        {
            OnPurchaseConsumable?.Invoke(args);
        }
        else
        {
            OnPurchaseNonConsumable?.Invoke(args);
        }
        // Complete is returned in both branches, even when no one has subscribed to the event.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        Debug.Log("Purchase failed: " + product.definition.id + ", " + failureReason);
    }
}
