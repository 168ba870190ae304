/*
 * Drives the skill upgrade confirm panel. Start finds the guardian screen and this panel by scene
 * path, closes both at once if fewer than 350 diamonds are stored, and otherwise picks the prompt
 * text from the guardian's select value. A click spends 350 diamonds to raise Skill_ plus select
 * by one while it is below 9, saves locally and to the cloud, and checks the maxed-skill
 * achievements. Both panels close whether or not the upgrade happened.
 */
using UnityEngine;

public class SkillLevelUpButton : MonoBehaviour
{
    UIGuardian uiGuardian;
    UILabel label;

    GameObject uiCheckPanel;

    void Start()
    {
        // Both clones must exist under these exact paths when Start runs. If either is missing,
        // GetComponent is called on null and Start stops here.
        uiGuardian = GameObject.Find("/UI Root/UI Store(Clone)/UI Guardian(Clone)").GetComponent<UIGuardian>();
        label = GameObject.Find("/UI Root/UI Check Player Skill(Clone)/panel/Label").GetComponent<UILabel>();

        uiCheckPanel = GameObject.Find("/UI Root/UI Check Player Skill(Clone)");

        if (PlayerPrefs.GetInt("CurrentDiamond") < 350) //不夠錢就關閉介面
        {
            Destroy(uiGuardian.gameObject);
            Destroy(uiCheckPanel);

            return;
        }

        //根據英雄顯示不同的升級提示訊息
        if (uiGuardian.select == 3)
        {
            label.text = LocalizationInit.TextData("Guardian_SkillUpgrade_3");
        }
        else if (uiGuardian.select == 10 || uiGuardian.select == 11)
        {
            label.text = LocalizationInit.TextData("Guardian_SkillUpgrade_Activation");
        }
        else
        {
            label.text = LocalizationInit.TextData("Guardian_SkillUpgrade_Active");
        }
    }

    void OnClick()
    {
        // The cost is checked again because the count may have changed since Start. The stored
        // value counts upgrades, with 9 as the cap. For example, 400 diamonds and Skill_4 at 8
        // leaves 50 diamonds and Skill_4 at 9.
        if (PlayerPrefs.GetInt("CurrentDiamond") >= 350 && PlayerPrefs.GetInt("Skill_" + uiGuardian.select) < 9)
        {
            PlayerPrefs.SetInt("CurrentDiamond", PlayerPrefs.GetInt("CurrentDiamond") - 350);

            PlayerPrefs.SetInt("Skill_" + uiGuardian.select, PlayerPrefs.GetInt("Skill_" + uiGuardian.select) + 1); //記錄Skill_(英雄號碼)
            Debug.Log("Skill_" + uiGuardian.select + " 紀錄為 " + PlayerPrefs.GetInt("Skill_" + uiGuardian.select));

            PlayerPrefs.Save();

            PlayerPrefs.SetInt("CurrentPlayer", uiGuardian.select);

            GameControl.TimerSave();

            GPSManager.Instance.SaveToCloud();

            // Every skill from 2 to 11 is checked on each upgrade, not only the one just raised,
            // so an achievement reached earlier is reported again.
            if (PlayerPrefs.GetInt("Skill_2") >= 9)
            {
                GPSManager.Instance.UnlockAchievement("YOUR_ACHIEVEMENT_ID_SKILL_2");
            }

            if (PlayerPrefs.GetInt("Skill_3") >= 9)
            {
                GPSManager.Instance.UnlockAchievement("YOUR_ACHIEVEMENT_ID_SKILL_3");
            }

            if (PlayerPrefs.GetInt("Skill_4") >= 9)
            {
                GPSManager.Instance.UnlockAchievement("YOUR_ACHIEVEMENT_ID_SKILL_4");
            }

            if (PlayerPrefs.GetInt("Skill_5") >= 9)
            {
                GPSManager.Instance.UnlockAchievement("YOUR_ACHIEVEMENT_ID_SKILL_5");
            }

            if (PlayerPrefs.GetInt("Skill_6") >= 9)
            {
                GPSManager.Instance.UnlockAchievement("YOUR_ACHIEVEMENT_ID_SKILL_6");
            }

            if (PlayerPrefs.GetInt("Skill_7") >= 9)
            {
                GPSManager.Instance.UnlockAchievement("YOUR_ACHIEVEMENT_ID_SKILL_7");
            }

            if (PlayerPrefs.GetInt("Skill_8") >= 9)
            {
                GPSManager.Instance.UnlockAchievement("YOUR_ACHIEVEMENT_ID_SKILL_8");
            }

            if (PlayerPrefs.GetInt("Skill_9") >= 9)
            {
                GPSManager.Instance.UnlockAchievement("YOUR_ACHIEVEMENT_ID_SKILL_9");
            }

            if (PlayerPrefs.GetInt("Skill_10") >= 9)
            {
                GPSManager.Instance.UnlockAchievement("YOUR_ACHIEVEMENT_ID_SKILL_10");
            }

            if (PlayerPrefs.GetInt("Skill_11") >= 9)
            {
                GPSManager.Instance.UnlockAchievement("YOUR_ACHIEVEMENT_ID_SKILL_11");
            }

            Destroy(uiGuardian.gameObject);
            Destroy(uiCheckPanel);
        }
        else
        {
            Destroy(uiGuardian.gameObject);
            Destroy(uiCheckPanel);
        }
    }
}
