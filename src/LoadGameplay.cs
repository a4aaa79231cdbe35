/*
 * Shows the loading object, stores Coins as AllScoreTemp, then loads the selected level scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Loadgameplay : MonoBehaviour
{
    public GameObject Loading;
    
    public void StartGame()
    {
        Loading.SetActive(true);
        PlayerPrefs.SetInt("AllScoreTemp", PlayerPrefs.GetInt("Coins"));
        // SelectedLevel 3 loads scene Level3.
        SceneManager.LoadSceneAsync("Level" + PlayerPrefs.GetInt("SelectedLevel").ToString());
    }
}
