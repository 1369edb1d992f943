/*
 * Returns the MD5 hash of a string's UTF-8 bytes as 32 lowercase hex digits, using one shared
 * provider. PadLeft keeps two digits per byte, so 0x0a becomes "0a".
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace lj_net.Utils.Crypt
{
   internal sealed class MD5Hasher
   {
      static MD5CryptoServiceProvider md5;

      static MD5Hasher() {
         md5 = new MD5CryptoServiceProvider();
      }

      internal static string Compute(string plainText)
      {
         byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(plainText));
         StringBuilder sb = new StringBuilder();
         foreach(byte b in hash)
            sb.Append(Convert.ToString(b, 16).PadLeft(2, '0'));
         return sb.ToString();
      }

      private MD5Hasher() {}
   }
}
