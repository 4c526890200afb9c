/*
 * Static helpers for signing: an MD5 hex digest of a string and the current Unix time in seconds.
 */
using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// MD5签名与时间戳
/// </summary>
public class MD5Hash
{
    /// <summary>
    /// 字符串的MD5（小写十六进制）
    /// </summary>
    public static string HashString(string str)
    {
        using (MD5 md5 = MD5.Create())
        {
            // Hashes the UTF-8 bytes. The 16-byte digest becomes 32 lowercase characters, with x2
            // padding each byte to two digits, so 10 becomes 0a.
            byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(str));
            StringBuilder hex = new StringBuilder(hash.Length * 2);
            foreach (byte b in hash)
            {
                hex.Append(b.ToString("x2"));
            }
            return hex.ToString();
        }
    }

    /// <summary>
    /// 当前Unix时间戳（秒）
    /// </summary>
    public static string GetTimeStamp()
    {
        return DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString();
    }
}
