/*
 * Creates, on first use, one GameObject that is kept across scene loads to host singleton
 * components, and creates it again if it has been destroyed.
 */
using System;
using UnityEngine;

public class SingletonManager
{
    private static GameObject _gameObject = null;
    public static GameObject  gameObject  {get{
	    if (_gameObject == null)
		{
		    _gameObject = new GameObject("-SingletonManager");
		    UnityEngine.Object.DontDestroyOnLoad(_gameObject);
		}
        return _gameObject;
	
    }}
}
