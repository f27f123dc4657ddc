/*
 * Describes the store contents for Soomla: one virtual currency and one currency pack for each id
 * passed to the constructor, with no goods and no categories.
 */
using System.Collections.Generic;
using Soomla.Store;

public class AndroidPurchase : IStoreAssets
{
    private VirtualCurrency key;
    private List<VirtualCurrencyPack> keyPacks = new List<VirtualCurrencyPack>();

    public AndroidPurchase(string[] data)
    {
        key = new VirtualCurrency("Ruby", string.Empty, "com.iapobeda");
        for (var i = 0; i < data.Length; i++)
        {
            // Each id is lowercased and used as the pack's name, item id and market product id; a
            // pack grants 1 unit of the currency above and has market price 20.
            VirtualCurrencyPack crystal = new VirtualCurrencyPack(data[i].ToLower(), "Test", data[i].ToLower(),
                                                                  1, "com.iapobeda",
                                                                  new PurchaseWithMarket(data[i].ToLower(), 20));

            keyPacks.Add(crystal);
        }
    }

    public int GetVersion()
    {
        return 1;
    }

    public VirtualCurrency[] GetCurrencies()
    {
        return new VirtualCurrency[] {key};
    }

    public VirtualGood[] GetGoods()
    {
        return new VirtualGood[0];
    }

    public VirtualCurrencyPack[] GetCurrencyPacks()
    {
        return keyPacks.ToArray();
    }

    public VirtualCategory[] GetCategories()
    {
        return new VirtualCategory[0];
    }
}
