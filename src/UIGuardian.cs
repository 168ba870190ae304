/*
 * Shows one guardian's details on the selection screen: preview model, description, skill icon,
 * level text, and the unlock and upgrade buttons. Other scripts request a guardian by writing its
 * number to introductionChange. Update handles a nonzero request once, copies it into select
 * (which SkillLevelUpButton reads) and resets the request to 0. Start seeds the request from the
 * stored CurrentPlayer, so the screen opens on the current guardian; a stored 0 shows nothing
 * until another request comes in.
 */
using UnityEngine;

public class UIGuardian : MonoBehaviour
{
    /// <summary>
    /// Write-only request slot where 0 means nothing is pending, so writing 0 does nothing.
    /// </summary>
    public int introductionChange { private get; set; }

    /// <summary>
    /// Changes only when a request is handled, so it keeps the last shown guardian between
    /// requests.
    /// </summary>
    public int select { get; private set; }

    [SerializeField]
    GameObject skillInfo; //技能要顯示的部分 (只顯示是或否，名稱跟數值部分)

    [SerializeField]
    GameObject noSkill;

    [SerializeField]
    UISprite uiSkill; //顯示拯救者的技能圖檔

    [SerializeField]
    UILabel uiSkillLevel; //把選到人物的技能等級名稱貼在上面

    [SerializeField]
    BoxCollider2D buttonTrophy; //解鎖拯救者的按鈕
    [SerializeField]
    UISprite spriteTrophy; //解鎖按鈕

    [SerializeField]
    UISprite uiSkillLevelButton; //技能升級按鈕
    [SerializeField]
    BoxCollider2D uiSkillLevelButtonTrigger;

    [SerializeField]
    UILabel introductionLabel; //顯示說明文字

    [SerializeField]
    GameObject player02;

    [SerializeField]
    GameObject player03;

    [SerializeField]
    GameObject player04;

    [SerializeField]
    GameObject player05;

    [SerializeField]
    GameObject player06;

    [SerializeField]
    GameObject player07;

    [SerializeField]
    GameObject player08;

    [SerializeField]
    GameObject player09;

    [SerializeField]
    GameObject player10;

    [SerializeField]
    GameObject player11;

    [SerializeField]
    GameObject player12;

    void Start()
    {
        introductionChange = PlayerPrefs.GetInt("CurrentPlayer");
    }

    void Update()
    {
        if (introductionChange != 0)
        {
            GuardianPreview(); //顯示上頭的英雄形象

            // Must be set before PlayerSkill runs, because PlayerSkill reads select rather than
            // the request.
            select = introductionChange;

            // For example, a request for 7 looks up Guardian_Description_7.
            introductionLabel.text = LocalizationInit.TextData("Guardian_Description_" + introductionChange); //將資料庫塞進去label

            if (introductionChange == 1) //預設英雄
            {
                uiSkill.spriteName = "skill01";
                skillInfo.SetActive(false);
                noSkill.SetActive(true);
            }
            else
            {
                // Icon names always use two digits: 4 gives "skill04" and 12 gives "skill12".
                if (introductionChange > 1 && introductionChange < 10) //2~9改zero fill顯示
                {
                    uiSkill.spriteName = "skill0" + introductionChange;
                }
                else
                {
                    uiSkill.spriteName = "skill" + introductionChange;
                }

                PlayerSkill();
            }

            // A guardian counts as owned if its GetPlayer_ value or IAPItem_2 is 1. This block
            // runs after PlayerSkill and overwrites the upgrade button state it set, adding the
            // 350 diamond condition, so with 200 diamonds the button stays off even below level 9.
            if (PlayerPrefs.GetInt("GetPlayer_" + select) == 1 || PlayerPrefs.GetInt("IAPItem_2") == 1)
            {
                buttonTrophy.enabled = true;
                spriteTrophy.color = new Color(1f, 0.51f, 0f, 1f);

                if (PlayerPrefs.GetInt("CurrentDiamond") >= 350 && PlayerPrefs.GetInt("Skill_" + select) < 9)
                {
                    uiSkillLevelButtonTrigger.enabled = true;
                    uiSkillLevelButton.color = new Color(1f, 0.51f, 0f, 1f);
                }
                else
                {
                    uiSkillLevelButtonTrigger.enabled = false;
                    uiSkillLevelButton.color = new Color(0.55f, 0.27f, 0f, 1f);

                    // A stored level above 9 is clamped back to 9 here, but only for an owned
                    // guardian whose upgrade button is off.
                    if (PlayerPrefs.GetInt("Skill_" + select) > 9)
                    {
                        PlayerPrefs.SetInt("Skill_" + select, 9);
                    }
                }
            }
            else
            {
                buttonTrophy.enabled = false;
                spriteTrophy.color = new Color(0.55f, 0.27f, 0f, 1f);

                uiSkillLevelButtonTrigger.enabled = false;
                uiSkillLevelButton.color = new Color(0.55f, 0.27f, 0f, 1f);
            }

            // Clearing the request makes each selection run once instead of every frame.
            introductionChange = 0;
        }
    }

    /// <summary>
    /// Hides all eleven preview models, then shows the one for guardian 2 to 12. Guardian 1, or any
    /// other number, leaves all of them hidden.
    /// </summary>
    void GuardianPreview()
    {
        player02.SetActive(false);
        player03.SetActive(false);
        player04.SetActive(false);
        player05.SetActive(false);
        player06.SetActive(false);
        player07.SetActive(false);
        player08.SetActive(false);
        player09.SetActive(false);
        player10.SetActive(false);
        player11.SetActive(false);
        player12.SetActive(false);

        if (introductionChange == 2)
        {
            player02.SetActive(true);
        }
        else if (introductionChange == 3)
        {
            player03.SetActive(true);
        }
        else if (introductionChange == 4)
        {
            player04.SetActive(true);
        }
        else if (introductionChange == 5)
        {
            player05.SetActive(true);
        }
        else if (introductionChange == 6)
        {
            player06.SetActive(true);
        }
        else if (introductionChange == 7)
        {
            player07.SetActive(true);
        }
        else if (introductionChange == 8)
        {
            player08.SetActive(true);
        }
        else if (introductionChange == 9)
        {
            player09.SetActive(true);
        }
        else if (introductionChange == 10)
        {
            player10.SetActive(true);
        }
        else if (introductionChange == 11)
        {
            player11.SetActive(true);
        }
        else if (introductionChange == 12)
        {
            player12.SetActive(true);
        }
    }

    /// <summary>
    /// The stored Skill_ value is the number of upgrades bought. A value of 0 reads Lv. 1, or Lock
    /// when the guardian is not owned; 1 to 8 read one higher (5 shows Lv. 6); 9 or more read Lv.
    /// Max.
    /// </summary>
    void PlayerSkill()
    {
        skillInfo.SetActive(true);
        noSkill.SetActive(false);

        //套用技能或解鎖技能至從資料庫抓下來的文字內 Lv.1 / Lv.2 ~ / Max
        if (PlayerPrefs.GetInt("Skill_" + select) == 0)
        {
            if (PlayerPrefs.GetInt("GetPlayer_" + select) == 0 && PlayerPrefs.GetInt("IAPItem_2") == 0) //需解鎖
            {
                uiSkillLevel.text = LocalizationInit.TextData("Lock");
            }
            else //解鎖過了 -> 顯示Lv.1
            {
                uiSkillLevel.text = "Lv. 1";
            }
        }
        else if (PlayerPrefs.GetInt("Skill_" + select) >= 1 && PlayerPrefs.GetInt("Skill_" + select) <= 8) // ->顯示Lv.2~Lv.9
        {
            uiSkillLevel.text = "Lv. " + (PlayerPrefs.GetInt("Skill_" + select) + 1);
        }
        else if (PlayerPrefs.GetInt("Skill_" + select) >= 9)
        {
            uiSkillLevel.text = "Lv. Max";
        }

        // Enables the upgrade button for any owned guardian below 9 regardless of diamonds; Update
        // then applies the diamond condition.
        if (PlayerPrefs.GetInt("GetPlayer_" + select) == 1 || PlayerPrefs.GetInt("IAPItem_2") == 1)
        {
            if (PlayerPrefs.GetInt("Skill_" + select) < 9)
            {
                uiSkillLevelButtonTrigger.enabled = true;
                uiSkillLevelButton.color = new Color(1f, 0.51f, 0f, 1f);
            }
            else
            {
                uiSkillLevelButtonTrigger.enabled = false;
                uiSkillLevelButton.color = new Color(0.55f, 0.27f, 0f, 1f);
            }
        }
        else
        {
            uiSkillLevelButtonTrigger.enabled = false;
            uiSkillLevelButton.color = new Color(0.55f, 0.27f, 0f, 1f);
        }
    }
}
