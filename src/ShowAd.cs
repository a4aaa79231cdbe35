/*
 * Three seconds after starting, calls displayAdMob_Inter on the static SDK handler if it exists,
 * else logs.
 */
using UnityEngine;
using System.Collections;
public class ShowAd : MonoBehaviour {

	void Start ()
    {

        StartCoroutine(callAd());


    }

    IEnumerator callAd()
    {
        // Scaled time: the wait stalls while Time.timeScale is zero.
        yield return new WaitForSeconds(3f);
        ShowAds();
    }
	
    void ShowAds()
    {
        if(AD_SDK_Requirments_Handler.adSdk!=null)
        {
            print("Showing ads");
            AD_SDK_Requirments_Handler.adSdk.displayAdMob_Inter();
        }
        else
        {
            print("AdsSdk is null");
        }
    }
}
