// Stand-in for the maker's MqUtilsNET.MqCenUtils helpers: only the members the parts call.
using System;
using System.Security.Cryptography;
using System.Text;

namespace MqUtilsNET
{
    public static partial class MqCenUtils
    {
        // The stand-in's own fixed key: AES-256 over UTF-8, Base64 out, a random IV in front.
        static readonly byte[] Key = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes("MqCenUtils stand-in key"));

        public static string Encrypt(string plain)
        {
            using (var aes = Aes.Create())
            {
                aes.Key = Key;
                aes.GenerateIV();
                byte[] data = Encoding.UTF8.GetBytes(plain);
                byte[] enc = aes.CreateEncryptor().TransformFinalBlock(data, 0, data.Length);
                byte[] all = new byte[aes.IV.Length + enc.Length];
                aes.IV.CopyTo(all, 0);
                enc.CopyTo(all, aes.IV.Length);
                return Convert.ToBase64String(all);
            }
        }

        public static string Decrypt(string cipher)
        {
            byte[] all = Convert.FromBase64String(cipher);
            using (var aes = Aes.Create())
            {
                aes.Key = Key;
                byte[] iv = new byte[16];
                Array.Copy(all, iv, 16);
                aes.IV = iv;
                return Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(all, 16, all.Length - 16));
            }
        }
    }
}
