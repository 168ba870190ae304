/*
 * Each click waits wait scaled seconds, then starts loading sceneName asynchronously. Repeated
 * clicks start repeated loads.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadScene : MonoBehaviour
{
    public string sceneName;
    public float wait;

    void OnClick()
    {
        StartCoroutine(Load());
    }

    IEnumerator Load()
    {
        yield return new WaitForSeconds(wait);
        SceneManager.LoadSceneAsync(sceneName);
    }
}
