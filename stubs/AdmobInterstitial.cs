// Stand-in for the AdMob interstitial ad service: it only says that an interstitial was asked for.
using System;
using UnityEngine;

[Serializable]
public class AdmobInterstitial : MonoBehaviour
{
    public virtual void show_interstitial()
    {
        Console.WriteLine("ad: interstitial asked for");
    }
}
