/*
 * Downloads text from URL at start and stores it in _Interstitial, which other scripts reach
 * through the static instance.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ReadFromTxt : MonoBehaviour
{

    public static ReadFromTxt instance;

    public string URL;
    public string URL_IOS;

    [HideInInspector]
    public string _Interstitial = "";
     
    [HideInInspector]    
    public string _BundleIDForAd = "";

    void Awake()
    {
        instance = this;

    }

    public void Start()
    {
        StartCoroutine(Check());
    }

    IEnumerator Check()
    {
        WWW w = new WWW(URL);
        yield return w;
        // An empty response starts the coroutine again at once, so requests repeat until non-empty
        // text arrives.
        if (w.text != null && w.text.Length > 0)
        {
            _Interstitial = w.text;
            Debug.Log("TOMAS " + _Interstitial);
        }
        else
        {
            StartCoroutine(Check());
        }
    }
}
