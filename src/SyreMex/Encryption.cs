using System;
using System.Security.Cryptography;
using System.Text;

namespace SyreMex
{
    public static class Encryption
    {
		//
		// This class uses the 3DES (triple DES) security encryption provider to add a layer of
		// encryption/decryption to text.  This class (Encryption) has two very
		// simple static functions to encrypt (Encrypt) and decrypt (Decrypt) assuming that a valid key
		// has been provided.
		//
        public static string Encrypt(string input, string key)
        {
            //Declarations
            byte[] input_as_bytes = System.Text.UTF8Encoding.UTF8.GetBytes(input);
            TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
            // The UTF-8 byte length of key must be 16 or 24, or setting Key throws. Non-ASCII
            // characters take more than one byte each.
            tdes.Key = UTF8Encoding.UTF8.GetBytes(key);
            // Mode and padding must match Decrypt exactly, or decryption fails or returns wrong
            // text.
            tdes.Mode = CipherMode.ECB;
            tdes.Padding = PaddingMode.PKCS7;
            byte[] input_encrypted = tdes.CreateEncryptor().TransformFinalBlock(input_as_bytes, 0, input_as_bytes.Length);
            tdes.Clear();
            return Convert.ToBase64String(input_encrypted, 0, input_encrypted.Length);
        }

        public static string Decrypt(string input, string key)
        {
            //Declarations
            byte[] input_as_bytes = Convert.FromBase64String(input);
            TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
            tdes.Key = UTF8Encoding.UTF8.GetBytes(key);
            tdes.Mode = CipherMode.ECB;
            tdes.Padding = PaddingMode.PKCS7;
            // A wrong key or altered text usually fails the PKCS7 padding check here and throws.
            byte[] input_decrypted = tdes.CreateDecryptor().TransformFinalBlock(input_as_bytes, 0, input_as_bytes.Length);
            tdes.Clear();
            return UTF8Encoding.UTF8.GetString(input_decrypted);
        }
    }
}
