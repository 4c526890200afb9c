/*
 * Renders a string as a QR code texture: ZXing encodes it into a width-by-height bit matrix, set
 * modules become black and clear ones white, and the pixels are written row by row into a new
 * opaque texture.
 */
using UnityEngine;
using ZXing;
using ZXing.Common;

/// <summary>
/// 生成二维码贴图
/// </summary>
public class ZXingQRCodeTool
{
    public static Texture2D CreateQRCode(string str, int width, int height)
    {
        BitMatrix matrix = new MultiFormatWriter().encode(str, BarcodeFormat.QR_CODE, width, height);
        Color32[] pixels = new Color32[width * height];
        for (int y = 0; y < height; y++)
        {
            for (int x = 0; x < width; x++)
            {
                // 贴图的第一行在底部
                byte c = matrix[x, height - 1 - y] ? (byte)0 : (byte)255;
                pixels[y * width + x] = new Color32(c, c, c, 255);
            }
        }
        Texture2D texture = new Texture2D(width, height);
        texture.SetPixels32(pixels);
        texture.Apply();
        return texture;
    }
}
