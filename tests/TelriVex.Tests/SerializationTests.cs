using System;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using TelriVex.Cloud;
using Xunit;

namespace TelriVex.Tests
{
    /// <summary>
    /// The forms the model takes outside the program: the cloud's JSON and the encrypted user
    /// names.
    /// </summary>
    public class SerializationTests
    {
        [Fact]
        public void SurplusLoad_EnumsTravelInThePythonForm()
        {
            string json = JsonConvert.SerializeObject(new CloudSurplusLoad());
            Assert.Contains("\"Type\":\"SurplusLoadType.OnOff\"", json);
            Assert.Contains("\"Phases\":\"SurplusPhase.NA\"", json);

            var load = JsonConvert.DeserializeObject<CloudSurplusLoad>("{\"Type\":\"SurplusLoadType.Variable\",\"Phases\":2}");
            Assert.Equal((SurplusLoadType.Variable, SurplusPhase.L2), (load.Type, load.Phases));
        }

        [Fact]
        public void UserNames_AreEncryptedWithTheKeyOfAppConfig()
        {
            string key = CloudCom.DataSecurity.AES_Key;

            string encrypted = new CloudCom.AES_ALGORITHM().encryptMessage("installer", key);

            // The same text always gives the same ciphertext, which the cloud decrypts with the key.
            Assert.Equal(encrypted, new CloudCom.AES_ALGORITHM().encryptMessage("installer", key));
            using (Aes aes = Aes.Create())
            {
                aes.Key = Convert.FromBase64String(key);
                aes.IV = new byte[16];
                byte[] cipher = Convert.FromBase64String(encrypted);
                byte[] plain = aes.CreateDecryptor().TransformFinalBlock(cipher, 0, cipher.Length);
                Assert.Equal("installer", Encoding.UTF8.GetString(plain));
            }
        }
    }
}
