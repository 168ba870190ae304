/*
 * Asks the player to confirm a restore when this button is clicked. On Yes, it asks the camera's
 * UnityIAP to restore purchases and shows a loading indicator for five seconds. It then closes the
 * diamond store panel it found at start; No does nothing.
 */
using UnityEngine;
using System.Collections;

public class RestoreIAP : MonoBehaviour {
	
	private UnityIAP unityIAP;
    private GameObject destroyObj;

	void Start () {
        unityIAP = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<UnityIAP>();
        destroyObj = GameObject.Find("/UI Root/UI Store(Clone)/UI Diamond(Clone)");
	}
	
	void OnClick () {
        MobileNative.Alert("Restore Purchases", "Do you want to restore your purchases?", "Yes", () =>
        {	unityIAP.RestorePurchases();
			StartCoroutine(MobileNativeNotice());
		}, "No", () =>{
			return;
		});
    }

    private IEnumerator MobileNativeNotice()
    {
        MobileNative.ShowLoading();

        yield return new WaitForSeconds(5);

        MobileNative.HideLoading();
        Destroy(destroyObj);
	}
}
