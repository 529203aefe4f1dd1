// Stand-in for SocialWorker, the phone's sharing to Twitter and LINE (SWorker.SocialWorker): it
// posts nothing, logs the post and answers with the first value of the game's SocialWorkerResult
// (Success). The result enum lives in the game's src/SWorker, so it is a type argument here.
using System;
using UnityEngine;

namespace SWorker
{
    public static class SocialWorker
    {
        public static void PostTwitter<TResult>(string message, string imagePath, Action<TResult> onResult) where TResult : Enum
        {
            Debug.Log("[share] twitter: " + message);
            onResult((TResult)Enum.ToObject(typeof(TResult), 0));
        }

        public static void PostLine<TResult>(string message, string imagePath, Action<TResult> onResult) where TResult : Enum
        {
            Debug.Log("[share] line: " + message);
            onResult((TResult)Enum.ToObject(typeof(TResult), 0));
        }
    }
}
