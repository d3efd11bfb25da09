// Stand-in for the ad service's AdManager, which is not rebuilt here: it only says that an interstitial was asked for.
using System;
using UnityEngine;

public class AdManager : MonoBehaviour
{
	public void ActivateInterstitial() { Console.WriteLine("ad: interstitial asked for"); }
}
