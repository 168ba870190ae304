/*
 * On click, waits until the frame has finished rendering so ReadPixels sees it. It then shares
 * either a centred square crop of the screen through MobileNative.ShareImage or the full
 * screenshot through MobileNative.ShareScreenshot, with a fixed message.
 */
using UnityEngine;
using System.Collections;

public class NativeShare : MonoBehaviour
{
	public bool justSquare;
	Texture2D texture;
	string message = "iOS:\nhttps://itunes.apple.com/app/example-game/id0000000000\nAndroid:\nhttps://play.google.com/store/apps/details?id=com.example.game";
	
	void OnClick()
    {
        StartCoroutine(ShareScreenshot());
    }

    IEnumerator ShareScreenshot()
	{
		yield return new WaitForEndOfFrame();

        if (justSquare)
        {
            if (texture != null) Destroy(texture); // the last share's screenshot
            texture = new Texture2D(Screen.width, Screen.width);
            // Reads a centred crop: on a 1080 × 1920 screen, the read starts at y = 960 - 540 =
            // 420 and covers 1080 × 1080.
            texture.ReadPixels(new Rect(0, (int)(Screen.height * 0.5f - Screen.width * 0.5f), Screen.width, Screen.width), 0, 0);
            texture.Apply();

            MobileNative.ShareImage(texture, message);
        }
        else
        {
            MobileNative.ShareScreenshot(message);
        }
    }
}
