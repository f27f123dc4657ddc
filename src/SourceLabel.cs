/*
 * Pairs an HTTP status code with a text label.
 */
using System.Net;

public class SourceLabel
{
    public HttpStatusCode Status;
    public string Label;

    public SourceLabel(HttpStatusCode status, string label)
    {
        Status = status;
        Label = label;
    }
}
