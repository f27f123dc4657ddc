public class PayItem
{
    public int Id;
    public string PackName;
    /// <summary>
    /// Cost is a float, so compare prices with a tolerance rather than ==.
    /// </summary>
    public float Cost;
    public int Value;
}
