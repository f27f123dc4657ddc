/*
 * Gives static wallet access for paying. BindWallet must be called first, or payment attempts log
 * an error and invoke neither callback.
 */
using UnityEngine;

public class UserRepository
{
    static GameUserInfo userInfo;
    static bool isInitialize;

    public static void BindWallet(GameUserInfo data)
    {
        isInitialize = true;
        userInfo = data;
    }

    public static void TryPaySync(int cost, IPayCallback callback)
    {
        if (!isInitialize)
        {
            Debug.LogError("[SyncManager] Not initialization");
            return;
        }
        // A balance equal to the cost succeeds, so 5 against 5 leaves 0. The deduction happens
        // before SuccessPay runs.
        if (userInfo.GetBalance() >= cost)
        {
            userInfo.AddBalance(-cost);
            callback.SuccessPay();
        }
        else
        {
            callback.FailPay();
        }
    }
}
