/*
 * Charges a skill from collections the player makes. Every 0.1 s it consumes
 * PlayerControl.skillCollection. It counts the collections toward a threshold that falls as the
 * saved level rises. The UI fill and a small particle track progress, and reaching the threshold
 * spawns the skill and starts over.
 */
using UnityEngine;

public class Skill03 : MonoBehaviour {
	private PlayerControl player;
	private GameObject skill03Particle;
	private GameObject skill03ReadyParticle;
	private UISprite skill03UI;
	
	private int skillCount;
	private int setSkill03Lv1Count;

	private void Start(){
		player = GetComponent<PlayerControl>();
		skill03UI = GameObject.Find("/UI Root/UI Game(Clone)/Skill Ice Demon").GetComponent<UISprite>();
		skill03Particle = Resources.Load<GameObject>("Player/Skill/Skill03");
		skill03ReadyParticle = Resources.Load<GameObject>("Player/Skill/Skill03Ready");
		skill03UI.fillAmount = 0;
		// The saved level is capped at 9, and the cap is written back.
		if(PlayerPrefs.GetInt("Skill_3") > 9){
			PlayerPrefs.SetInt("Skill_3", 9);
		}
		// The threshold goes from 13 at level 0 down to 4 at level 9.
		setSkill03Lv1Count = 13 - PlayerPrefs.GetInt("Skill_3");
		InvokeRepeating("CheckCollection", 0.1f , 0.1f);
	}
	
	private void CheckCollection(){
		// The flag is polled, so several collections inside one 0.1 s window count as one.
		if(player.skillCollection){
			player.skillCollection = false;
			skillCount ++;
			if(skillCount >= setSkill03Lv1Count){
				skillCount = 0;
				skill03UI.fillAmount = 0;
				Instantiate(skill03Particle, transform.position, Quaternion.identity);
				FeedbackControl.shakeCamera = 3;
				MusicControl.seCall = 8;
			} else {
				// At level 9 the threshold is 4. Counts 1 and 2 show 1/3 and 2/3, count 3 shows
				// full, and count 4 fires and resets.
				if(skillCount == setSkill03Lv1Count - 1){
					skill03UI.fillAmount = 1;
				} else {
					skill03UI.fillAmount = skillCount/(setSkill03Lv1Count - 1f);
				}
				Instantiate(skill03ReadyParticle, transform.position, Quaternion.identity);
			}
		}
	}
}
