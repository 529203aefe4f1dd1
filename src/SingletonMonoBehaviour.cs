/*
 * Gives a subclass T a shared instance that is found on first use. The first read of Instance
 * searches the scene for an object of type T and caches it.
 */
using UnityEngine;

public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                // インスタンスが無いかどうかを調べる
                instance = (T)FindObjectOfType(typeof(T));
                // 無ければエラーの返答
                if (instance == null)
                {
                    // Only logs the error; Instance still returns null, so callers must handle a
                    // missing object.
                    Debug.LogError(typeof(T) + "is nothing");
                }
            }
            return instance;
        }
    }
}
