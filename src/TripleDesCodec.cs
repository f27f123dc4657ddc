/*
 * Encrypts UTF-8 text with Triple DES (ECB mode, PKCS7 padding) and returns Base64, and
 * DecryptUserProfile reverses this. The key is the password's raw UTF-8 bytes, so the password
 * must encode to 16 or 24 bytes or setting Key throws.
 */
using System;
using System.Security.Cryptography;
using System.Text;

public class TripleDesCodec
{
    public static string DecryptUserProfile(string text, string password)
    {
        UTF8Encoding uTF8Encoding = new UTF8Encoding();
        byte[] key = Encoding.UTF8.GetBytes(password);

        TripleDESCryptoServiceProvider cryptoService = new TripleDESCryptoServiceProvider();
        cryptoService.Key = key;
        cryptoService.Mode = CipherMode.ECB;
        cryptoService.Padding = PaddingMode.PKCS7;

        byte[] resultByteArray = DecodeBase64(text);
        byte[] array;
        try
        {
            using ICryptoTransform cryptoTransform = cryptoService.CreateDecryptor();
            array = cryptoTransform.TransformFinalBlock(resultByteArray, 0, resultByteArray.Length);
        }
        finally
        {
            // Runs even when the transform throws, clearing the provider's key material.
            cryptoService.Clear();
        }
        return uTF8Encoding.GetString(array);
    }

    private static byte[] DecodeBase64(string text)
    {
        // Turns spaces back into '+', so Base64 whose '+' characters arrived as spaces still
        // decodes.
        string bs = text.Trim().Replace(" ", "+");
        if (bs.Length % 4 > 0)
        {
            // Restores stripped '=' padding: a 10-character string gives 10 % 4 = 2 and is padded
            // to 12.
            bs = bs.PadRight(bs.Length + 4 - bs.Length % 4, '=');
        }
        return Convert.FromBase64String(bs);
    }

    public static string EncryptText(string text, string password)
    {
        UTF8Encoding uTF8Encoding = new UTF8Encoding();
        byte[] key = Encoding.UTF8.GetBytes(password);

        TripleDESCryptoServiceProvider cryptoService = new TripleDESCryptoServiceProvider();
        cryptoService.Key = key;
        cryptoService.Mode = CipherMode.ECB;
        cryptoService.Padding = PaddingMode.PKCS7;

        // DecryptUserProfile turns the decrypted bytes back into text with UTF-8.
        byte[] resultByteArray = uTF8Encoding.GetBytes(text);
        byte[] array;
        try
        {
            using ICryptoTransform cryptoTransform = cryptoService.CreateEncryptor();
            array = cryptoTransform.TransformFinalBlock(resultByteArray, 0, resultByteArray.Length);
        }
        finally
        {
            cryptoService.Clear();
        }
        return Convert.ToBase64String(array);
    }
}
