/*
 * MonoBehaviour whose Awake, StartCounting and slide-in hook have no effect.
 */
using UnityEngine;

public class CurrencyTicker : MonoBehaviour
{

	public CurrencyTicker ()
	{
	}

	void Awake ()
	{

	}

	public void StartCounting ()
	{

	}

    void OnSlideInFinish ()
    {

    }
}
