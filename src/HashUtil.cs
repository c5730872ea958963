/*
 * Checks a string against a stored hash by encoding the string as UTF-16, hashing it with SHA-1,
 * Base64-encoding the result and comparing the two texts.
 */
using System;
using System.Security.Cryptography;

internal static class HashUtil
{
    static string GetHash(string input)
    {
        using (SHA1 sha1Hash = new SHA1CryptoServiceProvider())
        {
            byte[] buffer = System.Text.Encoding.Unicode.GetBytes(input);
            byte[] hash = sha1Hash.ComputeHash(buffer);
            return Convert.ToBase64String(hash);
        }
    }

    internal static bool HashMatches(string input, string hash)
    {
        string hashOfInput = GetHash(input);
        // The comparison is ordinal and case-sensitive, so the stored value must be exactly the
        // 28-character Base64 text GetHash produces.
        if (hashOfInput.Equals(hash, StringComparison.Ordinal))
        {
            return true;
        }

        return false;
    }
}
