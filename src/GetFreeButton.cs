/*
 * Keeps the free-reward button only when an ad is ready, score is at least 40, a random roll from
 * 0 to 100 lands at 60 or above, and AdsCount is exactly 2. A click stores a reward of 33 to 70
 * and a multiplier of 3 to 5.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class GetFreeButton : MonoBehaviour
{
    void Start()
    {
        if (!Advertisement.IsReady() || GameControl.score < 40 || Random.Range(0.0f, 100.0f) < 60 || PlayerPrefs.GetInt("AdsCount") != 2)
        {
            Destroy(this.gameObject);
        }
    }

    void OnClick()
    {
        GameControl.randomGameOverReward = Random.Range(33, 71);
        GameControl.randomGameOverReward_x = Random.Range(3, 6);

        Destroy(this.gameObject);
    }
}
