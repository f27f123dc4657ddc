// Stand-in for the Soomla Store billing library: packs are kept and purchases answer unpaid unless a test asks otherwise.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Soomla.Store
{
    public interface IStoreAssets
    {
        int GetVersion();
        VirtualCurrency[] GetCurrencies();
        VirtualGood[] GetGoods();
        VirtualCurrencyPack[] GetCurrencyPacks();
        VirtualCategory[] GetCategories();
    }

    public class VirtualCurrency
    {
        public string Name;
        public string Description;
        public string ItemId;

        public VirtualCurrency(string name, string description, string itemId)
        {
            Name = name;
            Description = description;
            ItemId = itemId;
        }
    }

    public class PurchaseWithMarket
    {
        public string ProductId;
        public double Price;

        public PurchaseWithMarket(string productId, double price)
        {
            ProductId = productId;
            Price = price;
        }
    }

    public abstract class PurchasableVirtualItem
    {
        public string Name;
        public string Description;
        public string ItemId;
        public PurchaseWithMarket PurchaseType;

        protected PurchasableVirtualItem(string name, string description, string itemId, PurchaseWithMarket purchaseType)
        {
            Name = name;
            Description = description;
            ItemId = itemId;
            PurchaseType = purchaseType;
        }
    }

    public class VirtualCurrencyPack : PurchasableVirtualItem
    {
        public int CurrencyAmount;
        public string CurrencyItemId;

        public VirtualCurrencyPack(string name, string description, string itemId, int currencyAmount, string currencyItemId, PurchaseWithMarket purchaseType)
            : base(name, description, itemId, purchaseType)
        {
            CurrencyAmount = currencyAmount;
            CurrencyItemId = currencyItemId;
        }
    }

    public class VirtualGood
    {
    }

    public class VirtualCategory
    {
    }

    public static class StoreEvents
    {
        public static event Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase;
        public static event Action OnSoomlaStoreInitialized;
        public static event Action<PurchasableVirtualItem> OnMarketPurchaseCancelled;

        internal static void RaiseInitialized()
        {
            if (OnSoomlaStoreInitialized != null)
            {
                OnSoomlaStoreInitialized();
            }
        }

        internal static void RaisePurchase(PurchasableVirtualItem item, bool paid)
        {
            if (paid && OnMarketPurchase != null)
            {
                // The payload given to BuyMarketItem is dropped and an empty string sent; Soomla
                // passes the payload back here.
                OnMarketPurchase(item, string.Empty, new Dictionary<string, string>());
            }
            else if (!paid && OnMarketPurchaseCancelled != null)
            {
                OnMarketPurchaseCancelled(item);
            }
        }
    }

    public static class SoomlaStore
    {
        private static IStoreAssets assets;
        private static bool answerPaid;

        public static void Initialize(IStoreAssets storeAssets)
        {
            assets = storeAssets;
            StoreEvents.RaiseInitialized();
        }

        public static void AnswerPaidForTest(bool paid)
        {
            answerPaid = paid;
        }

        public static void BuyMarketItem(string productId, string payload)
        {
            VirtualCurrencyPack pack = null;
            foreach (VirtualCurrencyPack candidate in assets == null ? new VirtualCurrencyPack[0] : assets.GetCurrencyPacks())
            {
                if (candidate.PurchaseType != null && candidate.PurchaseType.ProductId == productId)
                {
                    pack = candidate;
                    break;
                }
            }
            if (pack == null)
            {
                Debug.LogError("[Soomla] unknown product id " + productId);
                return;
            }
            Debug.Log("[Soomla] purchase of " + productId + (answerPaid ? " paid" : " cancelled"));
            // Purchase events fire before BuyMarketItem returns in this stub; with Soomla they
            // come later, once the market answers.
            StoreEvents.RaisePurchase(pack, answerPaid);
        }
    }
}
