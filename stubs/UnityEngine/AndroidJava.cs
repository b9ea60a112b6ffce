// Stand-in for Unity's Java bridge (UnityEngine.AndroidJavaClass and AndroidJavaObject): there is
// no Java VM here, so a Java class is the C# class of the same full name (see stubs/Android/), and
// its static fields and methods are reached by name, as the bridge does through JNI.
using System.Reflection;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        private readonly object m_rJavaObject;

        public AndroidJavaObject(object rJavaObject)
        {
            m_rJavaObject = rJavaObject;
        }

        public T Call<T>(string strMethodName, params object[] args)
        {
            return ((T)Invoke(strMethodName, args));
        }

        public void Call(string strMethodName, params object[] args)
        {
            Invoke(strMethodName, args);
        }

        private object Invoke(string strMethodName, object[] args)
        {
            return (m_rJavaObject.GetType().GetMethod(strMethodName).Invoke(m_rJavaObject, args));
        }
    }

    public class AndroidJavaClass
    {
        private readonly System.Type m_rClass;

        public AndroidJavaClass(string strClassName)
        {
            m_rClass = typeof(AndroidJavaClass).Assembly.GetType(strClassName, true);
        }

        public T GetStatic<T>(string strFieldName)
        {
            return ((T)m_rClass.GetField(strFieldName, BindingFlags.Public | BindingFlags.Static).GetValue(null));
        }
    }
}
