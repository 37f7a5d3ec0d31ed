using UnityEngine;

public class SingletonForScripts<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T instance;

    // The live T of the scene, else a new object holding one; a destroyed instance is looked up again.
    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<T>();
                if (instance == null)
                {
                    instance = new GameObject(typeof(T).Name).AddComponent<T>();
                }
            }
            return instance;
        }
    }
}
