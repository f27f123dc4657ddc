using Xunit;

public class LobbyTests
{
    [Fact]
    public void StartUpLaysOutTheLobbyWithTheSavedBalance()
    {
        string prefs = Support.NewPrefs("{\"Coins\":300,\"OpenGamesIds\":[3]}");
        string output = Support.Host("lobby", prefs, Support.Offline, "wait 0.5", "show", "quit");
        string shown = Support.LastShow(output);
        Assert.Contains("tf_coins [text \"300\"]", shown);
    }
}
