/*
 * Base behaviour: Log formats its arguments with string.Format before logging, Find gives the
 * first object of a type or null, and FindSingle throws unless exactly one exists.
 */
using System.Linq;
using UnityEngine;

namespace Assets.Scripts.Common
{
    public class Script : MonoBehaviour
    {
        public void Log(string format, params object[] args)
        {
            Debug.Log(string.Format(format, args));
        }

        public static T Find<T>() where T : Object
        {
            return FindObjectOfType<T>();
        }

        public static T FindSingle<T>() where T : Object
        {
            return FindObjectsOfType<T>().Single();
        }
    }
}
