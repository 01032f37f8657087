/*
 * Gives each MonoBehaviour subclass a single shared instance that survives scene loads. Instance
 * returns the cached object, or else finds one in the scene, or else creates a GameObject named
 * after the type with the component attached. Awake keeps the first instance and destroys the
 * GameObject of any later duplicate. Once the kept instance is destroyed, Instance logs an error
 * and returns null from then on.
 */
using UnityEngine;

/// <summary>  
/// Be aware this will not prevent a non singleton constructor   
///   such as `T myT = new T();`  
/// To prevent that, add `protected T () {}` to your singleton class.  
/// </summary>  
namespace ObvaTro
{
    public abstract class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>
    {
        static T singleInstance = null;
        protected MonoSingleton() { }

        static bool onQuit = false;
        public static T Instance
        {
            get
            {
                if (onQuit)
                {
                    Debug.LogError("MonoSingleton<" + typeof(T).ToString() + "> - can't not created on application quit");
                    return null;
                }

                // Creating the GameObject runs Awake at once, so Awake has already registered the
                // instance before this assignment.
                if (singleInstance == null)
                {
                    singleInstance = FindObjectOfType<T>();
                    if (singleInstance == null)
                    {
                        singleInstance 
                            =  new GameObject(typeof( T ).ToString(), typeof (T) ).GetComponent<T>();
                    }
                }

                return singleInstance;

            }
        }

        public static bool IsInstantiated
        {
            get { return (singleInstance == null) ? false : true; }
        }

        void Awake()
        {
            if (singleInstance == null)
            {
                DontDestroyOnLoad(gameObject);

                singleInstance = this as T;

                // Subclasses do their setup in OnAwake, which only the surviving instance
                // receives.
                singleInstance.OnAwake();
            }
            else
            {
                Destroy(gameObject);
            }
        }

        void OnDestroy()
        {
            if(singleInstance == this)
            {
                // This is set when the registered instance is destroyed for any reason, not only
                // when the application quits, and nothing here clears it.
                onQuit = true;
                singleInstance.OnQuit();

                singleInstance = null;
            }
        }

        protected virtual void OnAwake() { }
        protected virtual void OnQuit() { }
    }
}
