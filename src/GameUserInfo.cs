/// <summary>
/// Balance is an int count; implementers decide how AddBalance treats negative counts.
/// </summary>
public interface GameUserInfo
{
    int GetBalance();

    void AddBalance(int count);
}
