/*
 * Shows the player's coin count and offers a buy button. A click requests a purchase of one coin
 * pack, and success publishes the bought item. The label refreshes whenever a coins-changed event
 * arrives. Call Initialization once before use, because it both sets the first value and
 * subscribes.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinsView : MonoBehaviour
{
    [SerializeField]
    private Text tf_coins;
    [SerializeField]
    private Button btn_buy;

    private void BuySuccess(PayItem result)
    {
        Debug.LogError("SuccesBuy");
        EventBus.Publish04(EventBus.BuySucceededEvent, result);
    }

    private void BuyFail()
    {
        Debug.LogError("fail bay");
    }

    private void BuyTestMethodCase()
    {
        PaymentManager.Instance.BuyCoins(1, BuySuccess, BuyFail);
    }

    public void Initialization(int coins)
    {
        ChangeCoins(coins);
        btn_buy.onClick.AddListener(BuyTestMethodCase);
        EventBus.AddSubscriber09(EventBus.CoinsChangedEvent, ChangeCoins);
    }

    /// <summary>
    /// The event payload must be a boxed int, as published by the user's coin setter.
    /// </summary>
    private void ChangeCoins(object coins)
    {
        int c = (int)coins;
        tf_coins.text = c.ToString();
    }

    private void OnDestroy()
    {
        btn_buy.onClick.RemoveListener(BuyTestMethodCase);
        EventBus.RemoveSubscriber10(EventBus.CoinsChangedEvent, ChangeCoins);
    }
}
