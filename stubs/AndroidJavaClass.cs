// Stand-in for the game's Android plug-in, reached through UnityEngine.AndroidJavaClass: there is no
// device or plug-in here. A call is logged with its arguments; a call that wants an answer gets it
// from answers, a table that the host fills (method name to answer), and null for a method not in it.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaClass
    {
        public static Dictionary<string, object> answers = new Dictionary<string, object>();

        public AndroidJavaClass(string className) { }

        public void CallStatic(string methodName, params object[] args) =>
            Debug.Log("Plug-in " + methodName + "(" + string.Join(", ", args) + ")");

        public T CallStatic<T>(string methodName, params object[] args)
        {
            CallStatic(methodName, args);
            return answers.TryGetValue(methodName, out var answer) ? (T)answer : default;
        }
    }
}
