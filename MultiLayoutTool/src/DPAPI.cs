using System;
using System.Security.Cryptography;
using System.Text;

namespace MultiLayoutTool
{
    /// <summary>
    /// Encrypts strings for the current user (or the machine) with the Data Protection API, through
    /// ProtectedData. The description is kept inside the protected data.
    /// </summary>
    public class DPAPI
    {
        public enum KeyType { UserKey, MachineKey };

        public static string Encrypt(KeyType keyType, string plainText, string entropy, string description)
        {
            byte[] data = Encoding.UTF8.GetBytes(description + "\0" + plainText);
            DataProtectionScope scope = (keyType == KeyType.MachineKey) ? DataProtectionScope.LocalMachine : DataProtectionScope.CurrentUser;
            return Convert.ToBase64String(ProtectedData.Protect(data, GetBytes(entropy), scope));
        }

        public static string Decrypt(string cipherText, string entropy, out string description)
        {
            string text = Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(cipherText), GetBytes(entropy), DataProtectionScope.CurrentUser));
            description = text.Substring(0, text.IndexOf('\0'));
            return text.Substring(description.Length + 1);
        }

        private static byte[] GetBytes(string entropy)
        {
            return (entropy == null) ? null : Encoding.UTF8.GetBytes(entropy);
        }
    }
}
