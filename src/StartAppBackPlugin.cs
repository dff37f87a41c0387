/*
 * Loads a StartApp ad on start and, when Escape is released, shows it through showAd(true).
 */
using UnityEngine;

public class StartAppBackPlugin : MonoBehaviour
{
    void Start()
    {
        StartApp.StartAppWrapper.loadAd();
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            showAdAndExit();
        }
    }

    private void showAdAndExit()
    {
        StartApp.StartAppWrapper.showAd(true);
    }
}
