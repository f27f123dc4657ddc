public enum SceneKind
{
    /// <summary>
    /// Lobby comes first, so it is the default value of a SceneKind field.
    /// </summary>
    Lobby,
    Slots,
    Game,
    NoInternet
}
