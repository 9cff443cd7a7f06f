using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Scrambles the keys and values PlayerProfile keeps in PlayerPrefs: AES with a fixed key and IV,
/// Base64 text. The same text always gives the same result, so an encrypted key can be looked up,
/// and DecryptString gives back what EncryptString was given.
/// </summary>
public static class SecurityTool
{
    private static readonly byte[] mKey = SHA256.HashData(Encoding.UTF8.GetBytes("Farm.PlayerProfile.Key"));
    private static readonly byte[] mIV = MD5.HashData(Encoding.UTF8.GetBytes("Farm.PlayerProfile.IV"));

    public static string EncryptString(string text)
    {
        using (Aes aes = Aes.Create())
        {
            aes.Key = mKey;
            byte[] data = Encoding.UTF8.GetBytes(text);
            return Convert.ToBase64String(aes.EncryptCbc(data, mIV));
        }
    }

    /// <summary>
    /// Text that is not an EncryptString result gives an empty string.
    /// </summary>
    public static string DecryptString(string text)
    {
        try
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = mKey;
                return Encoding.UTF8.GetString(aes.DecryptCbc(Convert.FromBase64String(text), mIV));
            }
        }
        catch (Exception)
        {
            return string.Empty;
        }
    }
}
