/// <summary>
/// Const strings are copied into callers when they are compiled.
/// </summary>
public class ProductCategories
{
    public const string CasinoCategory = "CASINO";
    public const string GameCategory = "GAME";
    public const string PushCategory = "PUSH";
}
