/*
 * Copies the attack button's pressed state into GameControl.playerAttack every frame.
 */
using UnityEngine;

public class ButtonAttack : MonoBehaviour
{
    bool keepPress;

    void Update()
    {
        GameControl.playerAttack = keepPress;
    }

	void OnPress(bool press)
	{
        keepPress = press;
    }
}
