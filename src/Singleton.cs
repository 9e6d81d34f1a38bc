/*
 * Base for components with one shared instance. Reading instance while _instance is null adds T to
 * the SingletonManager object, and the constructor makes every newly built component the current
 * one.
 */
using System;
using UnityEngine;
using System.Collections;


public class Singleton<T> : MonoBehaviour where T : class
{
    protected static T _instance;
    public static T instance { get {

        if (_instance == null) {

            _instance = SingletonManager.gameObject.AddComponent(typeof(T)) as T;
            
        }
        return _instance;
    }}

    public Singleton()
    {
        _instance = this as T ;
    }

    public static void Instantiate()
    {
        _instance = instance;
    }

    // Coroutines

    public void ExecuteAfterCoroutine(IEnumerator coroutine, Action action)
    {
        StartCoroutine(ExecuteAfterCoroutineActual(coroutine, action));
    }

    /// <summary>
    /// action runs only after the inner coroutine finishes, because yielding a started coroutine
    /// waits for it to end.
    /// </summary>
    public IEnumerator ExecuteAfterCoroutineActual(IEnumerator coroutine, Action action)
    {
        yield return StartCoroutine(coroutine);
        action();
    }

}
