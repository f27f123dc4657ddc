/*
 * Holds one user's saved data and balance, and keeps the balance in step with events. The
 * constructor subscribes to purchase and game-unlock events, so each instance keeps receiving them
 * until ClearUser is called. Every write to Coins publishes the new total on the coins-changed
 * event, whether it comes from a purchase, from AddBalance or from a direct set.
 */
using System.Collections.Generic;
using UnityEngine;

public class UserInfo : GameUserInfo
{
    private string _installDate = string.Empty;
    private int _coins = 0;
    private List<int> _openGamesIds = new List<int>();
    private int _countLoginDemo = 0;
    private int _countLoginCasino = 0;
    private int _countLoginThisDay = 0;
    private string _registerURL = string.Empty;
    private int _currentDayOfYear = 0;

    public string InstallDate
    {
        get { return _installDate; }
        set { _installDate = value; }
    }

    public int Coins
    {
        get { return _coins; }
        set 
        { 
            _coins = value;
            // Publishing here is what lets coin displays refresh, and it fires even when the value
            // is unchanged.
            EventBus.Publish04(EventBus.CoinsChangedEvent, _coins);
        }
    }

    public List<int> OpenGamesIds
    {
        get { return _openGamesIds; }
        set { _openGamesIds = value; }
    }

    public int CountLoginDemo
    {
        get { return _countLoginDemo; }
        set { _countLoginDemo = value; }
    }

    public int CountLoginCasino
    {
        get { return _countLoginCasino; }
        set { _countLoginCasino = value; }
    }

    public int CountLoginThisDay
    {
        get { return _countLoginThisDay; }
        set { _countLoginThisDay = value; }
    }

    public int CurrentDayOfYear
    {
        get { return _currentDayOfYear; }
        set { _currentDayOfYear = value; }
    }

    public string RegisterURL
    {
        get { return _registerURL; }
        set { _registerURL = value; }
    }

    public UserInfo()
    {
        Debug.LogError("create user");
        EventBus.AddSubscriber09(EventBus.OpenGamesEvent, OpenGames);
        EventBus.AddSubscriber09(EventBus.BuySucceededEvent, AddCoins);        
    }

    public void ClearUser()
    {
        EventBus.RemoveSubscriber10(EventBus.BuySucceededEvent, AddCoins);
        EventBus.RemoveSubscriber10(EventBus.OpenGamesEvent, OpenGames);
    }

    public int GetBalance()
    {
        return Coins;
    }

    public void AddBalance(int count)
    {
        // Negative counts withdraw and no lower bound is checked here; UserRepository compares
        // against the balance before it passes a negative cost.
        Coins += count;
    }

    private void AddCoins(object data)
    {
        // A payload that is not a PayItem becomes null and is logged and ignored. For example, a
        // balance of 10 and an item worth 5 gives 15.
        PayItem item = data as PayItem;
        if (item == null)
        {
            Debug.LogError("[UserInfo] payitem not found");
            return;
        }
        Coins += item.Value;
    }

    private void OpenGames(object info)
    {
        int id = (int)info;
        // Keeps each id at most once.
        if (!OpenGamesIds.Contains(id))
        {
            OpenGamesIds.Add(id);
        }
    }    
}
