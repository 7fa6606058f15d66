/*
 * Captures the main camera into a Texture2D at its pixel size through a temporary RenderTexture.
 * The file variant writes that capture as PNG to the given path. Pressing G also saves a
 * full-screen capture at four times resolution under a random name.
 */
using UnityEngine;
using System.IO;

public class ScreenShoot : MonoBehaviour {
    public static Texture2D TakeScreenShot() {
        return Screenshot();
    }
    private static Texture2D Screenshot() {
        int width = Camera.main.pixelWidth;
        int height = Camera.main.pixelHeight;
        Camera myCamera = Camera.main;
        RenderTexture rTex = new RenderTexture(width, height, 32);
        // The camera draws into the render texture only while it is set as the target.
        myCamera.targetTexture = rTex;

        Texture2D tex = new Texture2D(width, height, TextureFormat.ARGB32, false);
        myCamera.Render();

        // ReadPixels copies from the active render texture, so it must be set before reading.
        RenderTexture.active = rTex;
        tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        tex.Apply();

        // Targets are cleared before the render texture is destroyed, leaving the camera drawing
        // to screen again.
        myCamera.targetTexture = null;
        RenderTexture.active = null;
        Destroy(rTex);
        return tex;
    }

    public static Texture2D SaveScreenshotToFile(string fileName) {
        Texture2D tex = Screenshot();
        byte[] bytes = tex.EncodeToPNG();
        System.IO.File.WriteAllBytes(fileName, bytes);
        return tex;
    }

    public void Update() {
        if (Input.GetKeyDown(KeyCode.G)) {
            // Names use a number in 0..999999, so a repeated number overwrites an earlier file.
            Application.CaptureScreenshot("Test" + Random.Range(0, 1000000) + ".png", 4);
        }
    }
}
