/*
 * Coroutine that deletes any earlier Screenshot.png in persistentDataPath, asks Unity to capture a
 * new one, then yields one frame at a time until the file exists and passes its bytes to the
 * callback.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO;

namespace BranoVex.Util
{
	public class ScreenShot
	{
		public static IEnumerator TakeFastPngScreenShot(Action<byte[]> onGetScreenshot)
		{
			var screenshotFullPath = Application.persistentDataPath + "/Screenshot.png";
			File.Delete(screenshotFullPath);
			Application.CaptureScreenshot("Screenshot.png");
			var foundScreenshot = false;

			while (!foundScreenshot) {
				// The assignment both records and tests whether the file exists; once it does, the
				// bytes are read and the loop ends without another yield. The earlier File.Delete
				// keeps an old file from being mistaken for the new capture.
				if (foundScreenshot = File.Exists(screenshotFullPath)) {
					onGetScreenshot(File.ReadAllBytes(screenshotFullPath));
				} else {
					yield return 0;
				}
			}
		}
	}
}
