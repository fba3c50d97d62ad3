/*
 * Encrypts and decrypts whole byte arrays with single DES in ECB mode with PKCS7 padding. Each
 * method builds its own provider, so the two share no state, and decryption only recovers the
 * plaintext when given the same 8-byte key used to encrypt.
 */
using System;
using System.Security.Cryptography;

namespace RalreNo
{
    
    /// <summary>
    /// 使用 .NET DESCryptoServiceProvider 实现 ECB 模式
    /// </summary>
    public class des
    {
        /// <summary>
        /// DES 加密 (ECB 模式)
        /// </summary>
        /// <param name="plain">明文数据</param>
        /// <param name="bytesDESKey">8字节 DES 密钥</param>
        /// <returns>密文</returns>
        public static byte[] DESEncrypt(byte[] plain, byte[] bytesDESKey)
        {
            // ECB encrypts each 8-byte block on its own, so this IV does not affect the output.
            byte[] iv = new byte[8];
            Array.Clear(iv, 0, 8);

            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            des.BlockSize = 64;
            des.FeedbackSize = 64;
            des.KeySize = 64;
            des.Mode = CipherMode.ECB;
            // PKCS7 always adds 1 to 8 bytes, so a 5-byte input gives 8 bytes of ciphertext and an
            // 8-byte input gives 16.
            des.Padding = PaddingMode.PKCS7;

            ICryptoTransform cTransform = des.CreateEncryptor(bytesDESKey, iv);
            // A single final-block call handles the entire input and applies the padding.
            byte[] result = cTransform.TransformFinalBlock(plain, 0, plain.Length);
            cTransform.Dispose();

            return result;
        }

        /// <summary>
        /// DES 解密 (ECB 模式)
        /// </summary>
        /// <param name="cipher">密文数据</param>
        /// <param name="bytesDESKey">8字节 DES 密钥</param>
        /// <returns>明文</returns>
        public static byte[] DESDecrypt(byte[] cipher, byte[] bytesDESKey)
        {
            byte[] iv = new byte[8];
            Array.Clear(iv, 0, 8);

            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            des.BlockSize = 64;
            des.FeedbackSize = 64;
            des.KeySize = 64;
            des.Mode = CipherMode.ECB;
            des.Padding = PaddingMode.PKCS7;

            ICryptoTransform cTransform = des.CreateDecryptor(bytesDESKey, iv);
            // This can throw a CryptographicException when the cipher length is not a multiple of
            // 8 or the padding read back is invalid, as with a wrong key.
            byte[] result = cTransform.TransformFinalBlock(cipher, 0, cipher.Length);
            cTransform.Dispose();

            return result;
        }
    }
}
