/*
 * Gives a MonoBehaviour subclass one shared instance, reachable through Instance and kept across
 * scene loads. On first use, Instance looks for an existing T in the scene, and if there is none
 * it creates a hidden GameObject with T added. Awake registers the first instance and destroys
 * later duplicates.
 */
using UnityEngine;

public class SingeltonBase<T> : MonoBehaviour where T : Component
{
    private static T _instance;  //Singleton instance

    public static T Instance    //Returns the singleton instance
    {
        get
        {
            if (_instance == null)
            {

                _instance = FindObjectOfType(typeof(T)) as T;
                if (_instance == null)
                {
                    // HideAndDontSave keeps the created object out of the hierarchy and out of
                    // saved scenes.
                    _instance = new GameObject { hideFlags = HideFlags.HideAndDontSave }.AddComponent(typeof(T)) as T;
                }
            }
            return _instance;
        }
    }
    /// <summary>
    /// Subclasses that override Awake must call base.Awake to keep this registration and duplicate
    /// removal.
    /// </summary>
    public virtual void Awake()
    {
        // Runs before the duplicate check, so a duplicate is marked persistent and then destroyed.
        DontDestroyOnLoad(gameObject); // Keeps the object alive across scene loads
        if (_instance == null)
        {
            _instance = this as T;
        }
        else if (_instance != this)
        {
            Destroy(gameObject);
        }
    }
}
