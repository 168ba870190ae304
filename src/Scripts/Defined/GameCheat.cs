/*
 * Each click adds 1000 to the saved CurrentDiamond count, starting from 0 if the key is unset.
 */
using UnityEngine;

public class GameCheat : MonoBehaviour
{
    private void OnClick()
    {
        PlayerPrefs.SetInt("CurrentDiamond", PlayerPrefs.GetInt("CurrentDiamond") + 1000);
    }
}
