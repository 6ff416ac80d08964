/*
 * Hashes text as UTF-8 with SHA-256 and returns the digest as 64 lowercase hex characters, with
 * BitConverter's dashes removed.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace ObbeNo.Domain
{
    public static class Crypto
    {
        public static string ComputeSha(string text)
        {
            using (var sha = SHA256.Create())
            {
                return BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", "").ToLowerInvariant();
            }
        }
    }
}
