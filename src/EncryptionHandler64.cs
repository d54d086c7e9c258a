/*
 * Stores numbers as the Base64 of their UTF-8 text: Encrypt encodes any string, and Decrypt
 * decodes one back and parses it as a long, so Decrypt(Encrypt("42")) gives 42.
 */
using System;
using System.Text;

public static class EncryptionHandler64
{
    public static string Encrypt(string value)
    {
        return Convert.ToBase64String(Encoding.UTF8.GetBytes(value));
    }

    /// <summary>
    /// An empty or unreadable value gives 0.
    /// </summary>
    public static long Decrypt(string value)
    {
        long result;
        try
        {
            long.TryParse(Encoding.UTF8.GetString(Convert.FromBase64String(value)), out result);
        }
        catch (FormatException)
        {
            result = 0;
        }
        return result;
    }
}
