/*
 * Shows the gift button as either ready or counting down, based on GameControl.youHaveGift, which
 * is polled once a second. A click clears the flag, picks the next wait and adds setGift diamonds
 * after a short delay.
 */
using System.Collections;
using UnityEngine;

public class ButtonGift : MonoBehaviour
{
    public ChangePanel changePanel;
    public GameObject icon;
    public GameObject remainingTime;
    public int setGift = 120;

    UISprite uiSprite;
    BoxCollider2D buttonTrigger;

    void Start()
    {
        uiSprite = GetComponent<UISprite>();
        buttonTrigger = GetComponent<BoxCollider2D>();

        // A first delay of 0 runs Check at once, so the button shows the right state from its
        // first frame.
        InvokeRepeating("Check", 0, 1);
    }

    void Check()
    {
        if (GameControl.youHaveGift)
        {
            icon.SetActive(true);
            remainingTime.SetActive(false);

            uiSprite.color = new Color(1f, 0.51f, 0f, 1f);
            buttonTrigger.enabled = true;
        }
        else
        {
            icon.SetActive(false);
            remainingTime.SetActive(true);

            uiSprite.color = new Color(0.55f, 0.27f, 0f, 1f);
            buttonTrigger.enabled = false;
        }
    }

    void OnClick()
    {
        StartCoroutine(GetDiamonds());

        // The flag is cleared at click time, not when the diamonds arrive. The immediate Check
        // call disables the collider, so a second click cannot start another grant during the 1.45
        // second wait.
        GameControl.youHaveGift = false;
        // Random.Range with ints leaves out the top bound, so the stored value is 20 to 29.
        PlayerPrefs.SetInt("GiftMinNeed", Random.Range(20, 30));
        GameControl.TimerSave();
        Check();
    }

    IEnumerator GetDiamonds()
    {
        yield return new WaitForSeconds(1.45f);

        PlayerPrefs.SetInt("CurrentDiamond", PlayerPrefs.GetInt("CurrentDiamond") + setGift);

        if (PlayerPrefs.GetInt("CurrentDiamond") >= 50000)
        {
            GPSManager.Instance.UnlockAchievement("YOUR_ACHIEVEMENT_ID_DIAMONDS");
        }
    }
}
