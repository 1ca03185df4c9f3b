using System;
using System.Collections;
using UnityEngine;

namespace zbUtil
{
    public static class MonoBeahaviorUtil
    {
        // Runs the request on owner and calls onDone(true) when it finished without an error.
        public static Coroutine DoHttpRequest(MonoBehaviour owner, WWW www, Action<bool> onDone)
        {
            return owner.StartCoroutine(Request(www, onDone));
        }

        private static IEnumerator Request(WWW www, Action<bool> onDone)
        {
            yield return www;
            onDone(string.IsNullOrEmpty(www.error));
        }
    }
}
