/*
 * Plays one of two roles, chosen by isBodyFire. As a spawner, it creates count Skill09Call objects
 * at random points, interval seconds apart, then destroys itself. As body fire, a 0.1 s check
 * keeps the collider and both emitters on while combo holds, and it switches them off otherwise.
 */
using UnityEngine;
using System.Collections;

public class Skill09 : MonoBehaviour {
	public bool isBodyFire;
	public ParticleSystem bodyFire01;
	public ParticleSystem bodyFire02;
	public PlayerControl player;
	private CircleCollider2D collider;
	private float time;
	private bool fireOff;
	
	public int count;
	public float interval;
	private GameObject skill09;
	private int t;
	
	private IEnumerator Start(){
		if(isBodyFire == false){
			skill09 = Resources.Load<GameObject>("Player/Skill/Skill09Call");
			for(int i = 0; i < count; i++){
				// x ranges over -1.5 to 1.5 and y over -2.5 to 3.75.
				Instantiate(skill09, new Vector2(Random.Range(-1.5f, 1.5f), Random.Range(-2.5f, 3.75f)), Quaternion.identity);
				yield return new WaitForSeconds(interval);
			}	
			Destroy(gameObject);
		} else {
			collider = GetComponent<CircleCollider2D>();
			InvokeRepeating("BodyFireCheck" ,0.1f , 0.1f);
		}
	}
	
	private void BodyFireCheck(){
		if(isBodyFire){
			// Once off, the fire stays off until the combo reaches 15 again.
			if(fireOff){
				collider.enabled = false;
				bodyFire01.enableEmission = false;
				bodyFire02.enableEmission = false;
				if(PlayerCombo.combo >= 15){
					fireOff = false;
				}
			}else{
				collider.enabled = true;
				bodyFire01.enableEmission = true;
				bodyFire02.enableEmission = true;
				// Below 15 combo, t counts checks. 100 checks, about 10 s, switch the fire off,
				// and regaining 15 resets t.
				if(PlayerCombo.combo < 15){
					t ++;
					if(t >= 100){
						t = 0;
						fireOff = true;
					}
				}else{
					t = 0;
				}
				// Any freezing time switches the fire off on this check, whatever the combo.
				if(player.freezingTime > 0){
					fireOff = true;
				}
			}
		}
	}
}
