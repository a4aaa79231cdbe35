/*
 * Stores the player's ad-personalization choice under the "Personal" PlayerPrefs key, which the ad
 * handler reads in Awake, and then moves on to another scene. Two buttons save the choice and load
 * build index 1 asynchronously; two others set Chartboost's data restriction directly, without
 * saving, and load the scene after the active one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using ChartboostSDK;
public class DataCollectionControl : MonoBehaviour {

	public static string personal;
	// Use this for initialization
	void Start () {
		personal = PlayerPrefs.GetString ("Personal", "No");

	}

	public void PersonalAdsPressed()
	{
		PlayerPrefs.SetString ("Personal", "Yes");
		StartCoroutine( LoadScene (1));
	}

	public void NonPersonalAdsPressed()
	{

		PlayerPrefs.SetString ("Personal", "No");
		StartCoroutine( LoadScene (1));
	}
	public void personalAds()
	{
		Chartboost.restrictDataCollection (false);

		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex+1);
	}

	public void NonpersonalAds()
	{
		Chartboost.restrictDataCollection (true);

		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
	}
	public void PrivacyPolicy()
	{
		Application.OpenURL ("https://privacy-policy.example/");
		StartCoroutine (LoadScene (1));

	}
	/// <summary>
	/// Yields once per frame until the asynchronous load of the given build index finishes.
	/// </summary>
	IEnumerator LoadScene(int sceneNumber)
	{
		AsyncOperation operation = SceneManager.LoadSceneAsync (sceneNumber);
		while(!operation.isDone)
		{
			yield return null;
		}
	}
}
