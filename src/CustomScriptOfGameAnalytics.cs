/*
 * Holds the analytics hooks as a singleton that keeps the first instance. The start, end and init
 * members have empty bodies, so calling them does nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CustomScriptOfGameAnalytics : MonoBehaviour
{

    public static CustomScriptOfGameAnalytics instance;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    void Start()
    {

    }

    IEnumerator initGameAnalytics()
    {
        yield return null;
    }

    public void gameStartsEvent()
    {
        
    }

    public void gameEndsEvent()
    {
        
    }
}
