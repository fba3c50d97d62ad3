using System;
using System.Security.Cryptography;
using System.Text;

namespace RalreNo
{
    /// <summary>
    /// AES 加解密（Base64 文本）。调用者传入任意长度的密钥和向量字符串，
    /// 这里由字符串导出定长的 256 位密钥和 128 位向量。任何失败都返回 null。
    /// </summary>
    public class AesCrypto
    {
        /// <summary>
        /// The key is the SHA-256 of the UTF-8 key string (32 bytes, AES-256), and the IV is the
        /// MD5 of the iv string (16 bytes, one block). Any string length works, and the same two
        /// strings always give the same key and IV.
        /// </summary>
        private static Aes Create(string key, string iv)
        {
            Aes aes = Aes.Create();
            using (SHA256 sha = SHA256.Create())
                aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(key));
            using (MD5 md5 = MD5.Create())
                aes.IV = md5.ComputeHash(Encoding.UTF8.GetBytes(iv));
            aes.Mode = CipherMode.CBC;
            aes.Padding = PaddingMode.PKCS7;
            return aes;
        }

        //加密
        public static string Encrypt(string plain, string key, string iv)
        {
            try
            {
                using (Aes aes = Create(key, iv))
                using (ICryptoTransform enc = aes.CreateEncryptor())
                {
                    // A null plain string throws inside the try, so it also comes back as null.
                    byte[] data = Encoding.UTF8.GetBytes(plain);
                    return Convert.ToBase64String(enc.TransformFinalBlock(data, 0, data.Length));
                }
            }
            catch
            {
                return null;
            }
        }

        //解密
        public static string Decrypt(string cipher, string key, string iv)
        {
            try
            {
                using (Aes aes = Create(key, iv))
                using (ICryptoTransform dec = aes.CreateDecryptor())
                {
                    // Bad Base64 or a PKCS7 padding check that fails throws and returns null. A
                    // wrong key or IV can still pass the padding check and give garbled text.
                    byte[] data = Convert.FromBase64String(cipher);
                    return Encoding.UTF8.GetString(dec.TransformFinalBlock(data, 0, data.Length));
                }
            }
            catch
            {
                return null;
            }
        }

        //解密云端下载的格式文件 / decrypts a layout downloaded from the cloud
        public static string formatdecode(string data, string key, string iv)
        {
            return Decrypt(data, key, iv);
        }
    }
}
