/*
 * Turns text into Base64 AES ciphertext and back, using one fixed key and the same IV in both
 * directions, so DecryptoV reverses the output of CryptoV. Both public methods call Transformar,
 * whose flag picks the encryptor or the decryptor. Null or empty input is returned unchanged.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace WelleLio.Framework.Util
{
    /// <summary>
    /// Cifra reversível das senhas de banco de dados gravadas no conexoes.xml
    /// </summary>
    public class CriptografiaHelper
    {
        /// <summary>
        /// AES accepts only a 16, 24 or 32 byte key, so setting aes.Key throws for other lengths;
        /// changing this text also makes text encrypted earlier impossible to decrypt.
        /// </summary>
        private static readonly byte[] Chave = Encoding.UTF8.GetBytes("WelleLio.Framework.Conexoes.V001");

        private static byte[] Transformar(byte[] dados, bool cifrar)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = Chave;
                aes.IV = new byte[16];
                ICryptoTransform transformador = cifrar ? aes.CreateEncryptor() : aes.CreateDecryptor();
                return transformador.TransformFinalBlock(dados, 0, dados.Length);
            }
        }

        public static string CryptoV(string texto)
        {
            if (string.IsNullOrEmpty(texto))
                return texto;

            return Convert.ToBase64String(Transformar(Encoding.UTF8.GetBytes(texto), true));
        }

        public static string DecryptoV(string texto)
        {
            if (string.IsNullOrEmpty(texto))
                return texto;

            return Encoding.UTF8.GetString(Transformar(Convert.FromBase64String(texto), false));
        }
    }
}
