/*
 * Encrypts and decrypts strings with Rijndael in ECB mode with PKCS7 padding, using a key taken
 * from a string's bytes in the chosen encoding. The constructor checks the key and builds one
 * encryptor and one decryptor, which Encrypt and Decrypt then reuse on every call.
 */
using System.Security.Cryptography;
using System.Text;

namespace DALRETIX.CodeKit.Utils
{
    /// <summary>
    /// Rijndael(AES)算法的加密和解密
    /// </summary>
    public class DESEncryptionManager
    {
        private RijndaelManaged m_rijndael;
        private ICryptoTransform m_encryptor;
        private ICryptoTransform m_decryptor;
        public string Key { get; private set; }
        public Encoding Encode
        { get; set; }

        public DESEncryptionManager(string key, Encoding encoding)
        {
            Encode = encoding;
            byte[] keyContent = Encode.GetBytes(key);
            // Only 16 or 32 bytes pass: zero fails, 24 fails the modulo test and 48 fails the
            // upper bound. The bytes are counted after encoding, so a 16-character key can fail if
            // any character encodes to more than one byte.
            if (keyContent.Length == 0 || keyContent.Length % 16 != 0 || keyContent.Length > 32)
            {
                throw new System.ArgumentException("密钥无效,密钥长度需为16或32字节");
            }
            this.Key = key;
            m_rijndael = new RijndaelManaged()
            {
                Key = keyContent,
                Mode = CipherMode.ECB,
                Padding = PaddingMode.PKCS7
            };
            m_encryptor = m_rijndael.CreateEncryptor();
            m_decryptor = m_rijndael.CreateDecryptor();
        }

        public string Encrypt(string msg)
        {
            var plainBytes = Encode.GetBytes(msg);
            // PKCS7 always adds padding, so the ciphertext is a whole number of 16-byte blocks; a
            // 16-byte message gives 32 bytes before Base64.
            return System.Convert.ToBase64String(m_encryptor.TransformFinalBlock(plainBytes, 0, plainBytes.Length));
        }

        public string Decrypt(string encryptedMsg)
        {
            // Input that is not valid Base64 fails here, before any decryption; the result is read
            // back with Encode, which must match the encoding used to encrypt.
            var cipherBytes = System.Convert.FromBase64String(encryptedMsg);
            return Encode.GetString(m_decryptor.TransformFinalBlock(cipherBytes, 0, cipherBytes.Length));
        }
    }
}
