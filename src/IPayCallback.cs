/// <summary>
/// Purchase outcome callbacks; neither method carries the item or a reason.
/// </summary>
public interface IPayCallback
{
    void SuccessPay();

    void FailPay();
}
