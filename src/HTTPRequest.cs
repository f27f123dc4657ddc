/*
 * Sends web requests through Unity's WWW, one per GameObject made by CreateRequest. Get and the
 * POST overloads all go to the four-argument POST, which starts a coroutine that polls until the
 * download ends or TIME_OUT seconds pass, hands a SourceLabel to the callback, then destroys the
 * GameObject.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HTTPRequest : MonoBehaviour
{
    public static HTTPRequest CreateRequest()
    {
        GameObject obj = new GameObject("HTTPRequest");
        return obj.AddComponent<HTTPRequest>();
    }

    /// <summary>
    /// When true, no coroutine runs, so the callback never fires and the GameObject is not
    /// destroyed.
    /// </summary>
    public bool TEST = false;

    public int TIME_OUT = 10;

    public Action FailAction = null;

    private HttpStatusCode CheckResult(string str)
    {

        // Takes the second space-separated token as the code, so "HTTP/1.1 404 Not Found" gives
        // 404 and ClientError.
        int state = int.Parse(str.Split(' ')[1]);

        if(state >= 500)
        {
            return HttpStatusCode.ServerError;
        }
        if (state >= 400)
        {
            return HttpStatusCode.ClientError;
        }
        return HttpStatusCode.OK;
    }

    public WWW Get(string url, Action<SourceLabel> callback = null)
    {
        return POST(url, null, null, callback);
    }

    public WWW POST(string url, byte[] content, Action<SourceLabel> callback = null)
    {
        return POST(url, content, null, callback);
    }

    public WWW POST(string url, byte[] content, Dictionary<string,string> head, Action<SourceLabel> callback = null)
    {

        WWW www = null;
        if (content != null)
        {
            if (head != null)
            {
                www = new WWW(url, content, head);
            }
            else
            {
                www = new WWW(url, content);
            }
        }
        else
        {
            www = new WWW(url);
        }
        if (!TEST) StartCoroutine(WaitForRequset(www, callback));
        return www;
    }

    public IEnumerator WaitForRequset(WWW www, Action<SourceLabel> callback = null)
    {
        float time = 0;
        bool istimeout = false;
        while (!www.isDone)
        {
            if (time > TIME_OUT)
            {
                istimeout = true;
                break;
            }
            // Sums frame deltas, so with TIME_OUT 10 the loop quits on the first frame checked
            // after more than ten seconds.
            time += Time.deltaTime;
            yield return null;
        }

        SourceLabel response;
        if (!istimeout && www.error == null)
        {
            response = new SourceLabel(HttpStatusCode.OK,www.text);
        }
        else
        {
            response = new SourceLabel(HttpStatusCode.ClientError,www.error);
        }
        if (callback != null)
        {
            callback(response);
        }
        Destroy(gameObject);
    }
}
