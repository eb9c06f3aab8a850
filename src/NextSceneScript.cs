/*
 * Stores the chosen scene name, shows an interstitial ad for three named scenes, and loads that
 * scene 0.89 seconds later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class NextSceneScript : MonoBehaviour {

    string scenename;
	public void OnClickNextSceneButton(string scene)
    {
        scenename = scene;
        ShowInterstitialAd();
        // Invoke finds LoadScene by its name string.
        Invoke("LoadScene",0.89f);
    }

    void LoadScene()
    {
        SceneManager.LoadScene(scenename);
    }

    void ShowInterstitialAd()
    {
        if (scenename == "3So Happy" || scenename == "Patting_pet" || scenename == "AmbrosiaFoodMenu")
        {
            DMAD.Instance.ShowInterstitial("ads");
        }
    }
}
