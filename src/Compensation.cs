/*
 * One script serves three roles, picked by inspector flags. With isSelectCheck it only shows the
 * common or the festival panel. With isCallButton it waits 3.5 seconds, then removes itself if the
 * matching reward is already claimed or, outside festivals, the claim window has passed. Otherwise
 * it is the claim button: it shows the amount, and a click adds diamonds, records the claimed
 * version and removes the gift panel.
 */
using System.Collections;
using UnityEngine;

public class Compensation : MonoBehaviour
{
    public bool isCallButton;
    public UILabel uiLabel;
    public bool isSelectCheck;
    public GameObject common;
    public GameObject festival;

    /// <summary>
    /// Claims are tracked by version. A stored CompensationVersion below ver means the current
    /// reward is still unclaimed, so raising ver offers it again.
    /// </summary>
    int ver = 5;
    int diamonds = 25252525;
    int month = 12;
    int day = 31;

    int verFestival = 1;
    int diamondsFestival = 1000;

    IEnumerator Start()
    {
        if (isSelectCheck)
        {
            if (!GameControl.nowIsFestival)
            {
                common.SetActive(true);
            }
            else
            {
                festival.SetActive(true);
            }

            yield break;
        }

        if (isCallButton)
        {
            yield return new WaitForSeconds(3.5f);

            if (!GameControl.nowIsFestival)
            {
                if (PlayerPrefs.GetInt("CompensationVersion") < ver)
                {
                    // Only month and day are compared. An earlier month keeps the button, a later
                    // month removes it, and in the same month the button is removed once the
                    // current day is past day.
                    if (System.DateTime.Now.Month <= month)
                    {
                        if (System.DateTime.Now.Month == month)
                        {
                            if (System.DateTime.Now.Day > day)
                            {
                                Destroy(this.gameObject);
                            }
                        }
                    }
                    else
                    {
                        Destroy(this.gameObject);
                    }
                }
                else
                {
                    Destroy(this.gameObject);
                }
            }
            else
            {
                if (PlayerPrefs.GetInt("FestivalVersion") >= verFestival)
                {
                    Destroy(this.gameObject);
                }
            }
        }
        else
        {
            if (uiLabel != null)
            {
                uiLabel.text = "" + diamonds;
            }
        }
    }

    void OnClick()
    {
        if (!isCallButton)
        {
            if (!GameControl.nowIsFestival)
            {
                PlayerPrefs.SetInt("CurrentDiamond", PlayerPrefs.GetInt("CurrentDiamond") + diamonds);
                PlayerPrefs.SetInt("CompensationVersion", ver);
            }
            else
            {
                PlayerPrefs.SetInt("CurrentDiamond", PlayerPrefs.GetInt("CurrentDiamond") + diamondsFestival);
                PlayerPrefs.SetInt("FestivalVersion", verFestival);
            }

            if (PlayerPrefs.GetInt("CurrentDiamond") >= 50000)
            {
                GPSManager.Instance.UnlockAchievement("YOUR_ACHIEVEMENT_ID_DIAMONDS");
            }

            // Removes the gift panel, found by its full scene path, after the claim is recorded.
            Destroy(GameObject.Find("/UI Root/UI Main(Clone)/Gift"));
        }
    }
}
