/// <summary>
/// Declared in the global namespace, so it wins over System.Net.HttpStatusCode where both are in
/// scope.
/// </summary>
public enum HttpStatusCode
{
    OK,
    ClientError,
    ServerError
}
