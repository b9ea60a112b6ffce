// Stand-in for the Flurry analytics SDK for Android (FlurryAndroid): there is no Flurry service
// here, so the calls are kept in order, with the open session, for the host to read.
using System.Collections.Generic;

public class FlurryAndroid
{
    public class Entry
    {
        public string m_strCall;
        public string m_strName;
        public Dictionary<string, string> m_dictParameters;

        public override string ToString()
        {
            string strText = m_strCall + " " + m_strName;
            if (m_dictParameters != null)
            {
                foreach (KeyValuePair<string, string> rPair in m_dictParameters)
                    strText += " " + rPair.Key + "=" + rPair.Value;
            }
            return (strText);
        }
    }

    public static readonly List<Entry> m_slEntries = new List<Entry>();
    /// <summary>
    /// The API key of the open session; null while none is open.
    /// </summary>
    public static string m_sstrSessionKey = null;

    public static void onStartSession(string strApiKey, bool bTestAds, bool bLogging)
    {
        m_sstrSessionKey = strApiKey;
        Add("startSession", strApiKey, null);
    }

    public static void onEndSession()
    {
        Add("endSession", m_sstrSessionKey, null);
        m_sstrSessionKey = null;
    }

    public static void logEvent(string strEventName, Dictionary<string, string> dictParameters)
    {
        logEvent(strEventName, dictParameters, false);
    }

    public static void logEvent(string strEventName, Dictionary<string, string> dictParameters, bool bTimed)
    {
        Add(bTimed ? "timedEvent" : "event", strEventName, new Dictionary<string, string>(dictParameters));
    }

    public static void endTimedEvent(string strEventName)
    {
        Add("endTimedEvent", strEventName, null);
    }

    private static void Add(string strCall, string strName, Dictionary<string, string> dictParameters)
    {
        Entry rEntry = new Entry();
        rEntry.m_strCall = strCall;
        rEntry.m_strName = strName;
        rEntry.m_dictParameters = dictParameters;
        m_slEntries.Add(rEntry);
        System.Console.WriteLine("Flurry -> " + rEntry);
    }
}
