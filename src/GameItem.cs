/// <summary>
/// Plain data; nothing here enforces a unique Id or a non-negative Cost.
/// </summary>
public class GameItem
{
    public int Id;
    public string NameIco;
    public string UrlGame;
    public bool Locked;
    public int Cost;
}
