/*
 * Shows the level's ring pattern half a second after it is asked for, and hides the two rings on
 * demand.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PatternManager : MonoBehaviour
{
    public static PatternManager instance;
    public GameObject innerRing, outerRing,innerCollider,innerRingGapCollider; 
    void Awake()
    {
        instance = this;
    }

    public void DisplayPattern()
    {
        // Runs as a coroutine, so this component's GameObject must be active.
        StartCoroutine(DisplayPatternenum());
    }

    public IEnumerator DisplayPatternenum()
    {
        yield return new WaitForSeconds(0.5f);
        innerRing.SetActive(true);
        outerRing.SetActive(true);
        innerRingGapCollider.SetActive(true);
    }

    /// <summary>
    /// Turns off only the two rings; both colliders keep their state.
    /// </summary>
    public void  HidePattern()
    {
        innerRing.SetActive(false);
        outerRing.SetActive(false);
    }
    
}
