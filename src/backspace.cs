/*
 * On Escape, shows AppLovin's interstitial if preloaded, else ReklamScript's, then loads the
 * Levels scene.
 */
using UnityEngine;
public class backspace: MonoBehaviour
{



    void Start()
    {

    }



    void Update()
    {
            if (Input.GetKeyDown(KeyCode.Escape))
                {
				if (AppLovin.HasPreloadedInterstitial())
			{
				AppLovin.ShowInterstitial();
			}else{
				ReklamScript.InsterstitialGoster();
			}
                    Application.LoadLevel("Levels");
                }
    }
    }
