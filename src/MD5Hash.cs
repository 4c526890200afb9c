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
        byte[] hash = MD5.HashData(Encoding.UTF8.GetBytes(str));
        return Convert.ToHexString(hash).ToLowerInvariant();
    }

    /// <summary>
    /// 当前Unix时间戳（秒）
    /// </summary>
    public static string GetTimeStamp()
    {
        return DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString();
    }
}
