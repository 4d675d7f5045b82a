namespace Renlaza.AVS.Common.Util
{
    using System;
    using System.Security.Cryptography;
    using System.Text;

    /// <summary>
    /// Password form that the gateway checks.
    /// </summary>
    public static class AVSPassword
    {
        /// <summary>
        /// One-way hash of a password: SHA-256 of its UTF-8 bytes, in base 64.
        /// </summary>
        public static string EncryptedPassword(string password)
        {
            using (var sha = SHA256.Create())
            {
                return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(password ?? string.Empty)));
            }
        }
    }
}
