// Stand-in for Prime31's Facebook plug-in for Android and the Facebook sign-in service behind it
// (namespace Prime31): there is no Facebook here, so a login opens a session with the read
// permissions asked, unless the host says the user cancels it; a reauthorisation adds the publish
// permissions; a graph request on a session keeps the post and answers its id, and without one
// answers an error.
using System;
using System.Collections.Generic;

namespace Prime31
{
    public class P31Error
    {
        public string message;

        public P31Error(string strMessage) { message = strMessage; }

        public override string ToString() { return (message); }
    }

    public class FacebookManager
    {
        public static Action sessionOpenedEvent;
        public static Action<P31Error> loginFailedEvent;
        public static Action<string> dialogCompletedWithUrlEvent;
        public static Action<P31Error> dialogFailedEvent;
        public static Action<object> graphRequestCompletedEvent;
        public static Action<P31Error> graphRequestFailedEvent;
        public static Action<bool> facebookComposerCompletedEvent;
        public static Action reauthorizationSucceededEvent;
        public static Action<P31Error> reauthorizationFailedEvent;
    }

    public class FacebookAndroid
    {
        /// <summary>
        /// Set by the host: the user cancels the logins asked while it is true.
        /// </summary>
        public static bool m_sbUserCancels = false;

        private static bool m_sbInitialized = false;
        private static bool m_sbSessionOpen = false;
        private static readonly List<object> m_slPermissions = new List<object>();

        public static void init()
        {
            m_sbInitialized = true;
        }

        public static void loginWithReadPermissions(string[] arrPermissions)
        {
            if (!m_sbInitialized || m_sbUserCancels)
            {
                if (FacebookManager.loginFailedEvent != null)
                    FacebookManager.loginFailedEvent(new P31Error(m_sbInitialized ? "The user cancelled the login" : "Facebook is not initialised"));
                return;
            }
            m_sbSessionOpen = true;
            m_slPermissions.Clear();
            m_slPermissions.AddRange(arrPermissions);
            if (FacebookManager.sessionOpenedEvent != null)
                FacebookManager.sessionOpenedEvent();
        }

        public static void logout()
        {
            m_sbSessionOpen = false;
            m_slPermissions.Clear();
        }

        public static bool isSessionValid()
        {
            return (m_sbSessionOpen);
        }

        public static List<object> getSessionPermissions()
        {
            return (new List<object>(m_slPermissions));
        }

        public static void reauthorizeWithPublishPermissions(string[] arrPermissions)
        {
            if (!m_sbSessionOpen)
            {
                if (FacebookManager.reauthorizationFailedEvent != null)
                    FacebookManager.reauthorizationFailedEvent(new P31Error("No session is open"));
                return;
            }
            m_slPermissions.AddRange(arrPermissions);
            if (FacebookManager.reauthorizationSucceededEvent != null)
                FacebookManager.reauthorizationSucceededEvent();
        }
    }

    public class Facebook
    {
        public class Post
        {
            public string m_strPath;
            public Dictionary<string, object> m_dictParameters;
        }

        /// <summary>
        /// Every post the service accepted, in order.
        /// </summary>
        public static readonly List<Post> m_slPosts = new List<Post>();

        public static void graphRequest(string strPath, string strHttpMethod, Dictionary<string, object> dictParameters, Action<string, object> evtCompletionHandler)
        {
            if (!FacebookAndroid.isSessionValid())
            {
                evtCompletionHandler("No session is open", null);
                return;
            }
            Post rPost = new Post();
            rPost.m_strPath = strPath;
            rPost.m_dictParameters = new Dictionary<string, object>(dictParameters);
            m_slPosts.Add(rPost);
            Dictionary<string, object> dictResult = new Dictionary<string, object>();
            dictResult.Add("id", "post_" + m_slPosts.Count);
            evtCompletionHandler(null, dictResult);
        }
    }
}
