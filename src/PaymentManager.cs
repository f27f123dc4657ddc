/*
 * A singleton that passes the game's purchase requests to the Soomla store. Initialization must
 * run before Start: it loads PayItems and builds AndroidPurchase from their pack names, and Start
 * hands that to SoomlaStore.Initialize after subscribing to store events. BuyCoins keeps one pair
 * of callbacks, and the purchase or cancel event calls the matching one and then clears both. Only
 * one purchase can be pending, because a second call replaces the first's callbacks.
 */
using UnityEngine;
using System.Collections.Generic;
using Soomla.Store;
using System;

public class PaymentManager : MonoBehaviour
{
    static PaymentManager _instance;

    AndroidPurchase androidPurch;
    Action<PayItem> successPay;
    Action failPay;
    List<PayItem> packs;

    public static PaymentManager Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject go = new GameObject();
                _instance = go.AddComponent<PaymentManager>();
                go.name = "PaymentManager";
            }
            return _instance;
        }
    }
    public void Initialization()
    {
        packs = GameDataLoader.LoadPayItemsThree();
        string[] ids = new string[packs.Count];
        for (int i = 0; i < packs.Count; i++)
        {
            ids[i] = packs[i].PackName;
        }

        androidPurch = new AndroidPurchase(ids);
    }

    void Start()
    {
        _instance = this;

        StoreEvents.OnMarketPurchase += FinishBuy;
        StoreEvents.OnSoomlaStoreInitialized += InitizalizationSuccess;
        StoreEvents.OnMarketPurchaseCancelled += CanselPurchase;

        SoomlaStore.Initialize(androidPurch);
    }

    public void BuyCoins(int id,Action<PayItem> success, Action fail)
    {
        successPay = success;
        failPay = fail;

        // Find gives null when no pack has this id, and the method then returns without calling
        // either callback.
        PayItem item = packs.Find(x => x.Id == id);
        if (item == null)
        {
            Debug.LogError("[PaymentManager] item not found " + id); return;
        }
        
        Debug.LogError(item.PackName);

        SoomlaStore.BuyMarketItem(item.PackName, "access");

    }

    void InitizalizationSuccess()
    {
        Debug.LogError("[Soomla] Init success");
    }

    void FinishBuy(PurchasableVirtualItem pvi, string payload, Dictionary<string, string> extra)
    {
        PayItem item = packs.Find(x => x.PackName == pvi.Name);
        if (successPay != null)
            successPay(item);
        
        // Clearing both callbacks makes a later store event, with no new BuyCoins call, invoke
        // nothing.
        successPay = null;
        failPay = null;
    }

    void CanselPurchase(PurchasableVirtualItem pvi)
    {
        if (failPay != null)
            failPay();

        successPay = null;
        failPay = null;
    }
}
