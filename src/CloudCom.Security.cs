using System;
using System.Configuration;
using System.Security.Cryptography;
using System.Text;

namespace TelriVex.Cloud
{
    static partial class CloudCom
    {
        /// <summary>
        /// Encrypts user names and passwords the way the cloud reads them: AES (CBC, PKCS7) with
        /// the shared key and a zero IV, so the same text always gives the same Base64 result.
        /// </summary>
        public class AES_ALGORITHM
        {
            public string encryptMessage(string message, string key)
            {
                using (Aes aes = Aes.Create())
                {
                    aes.Key = Convert.FromBase64String(key);
                    aes.IV = new byte[16];
                    using (ICryptoTransform encryptor = aes.CreateEncryptor())
                    {
                        byte[] plain = Encoding.UTF8.GetBytes(message);
                        return Convert.ToBase64String(encryptor.TransformFinalBlock(plain, 0, plain.Length));
                    }
                }
            }
        }

        public static class DataSecurity
        {
            /// <summary>
            /// The key shared with the cloud, Base64 of 32 bytes, from App.config's AesKey.
            /// </summary>
            public static string AES_Key { get; } = ConfigurationManager.AppSettings["AesKey"];
        }
    }
}
