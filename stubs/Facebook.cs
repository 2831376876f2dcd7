// Stand-in for the social-network plug-in. It signs in to nothing, opens no dialog and sends
// nothing: a post is written to the log and answered with the table it carried.
using System;
using System.Collections;
using UnityEngine;

public static class FacebookBinding
{
    static string appId;

    public static void init(string applicationId)
    {
        appId = applicationId;
    }

    public static void showPostMessageDialogWithOptions(Hashtable options)
    {
        Debug.Log("Post for app " + appId + ": " + ResultLogger.describe(options));
        SocialNetworkingManager.receive(options);
    }
}

public static class SocialNetworkingManager
{
    public static event Action<object> facebookReceivedCustomRequest;

    internal static void receive(object reply)
    {
        if(facebookReceivedCustomRequest != null)
            facebookReceivedCustomRequest(reply);
    }
}

public static class ResultLogger
{
    public static void logObject(object obj)
    {
        Debug.Log("Result: " + describe(obj));
    }

    /// <summary>
    /// A table as its key=value pairs, anything else as its own text.
    /// </summary>
    internal static string describe(object obj)
    {
        Hashtable table = obj as Hashtable;
        if(table == null)
            return obj.ToString();
        string text = "";
        foreach(DictionaryEntry entry in table)
            text += entry.Key + "=" + entry.Value + "; ";
        return text;
    }
}
