/*
 * Stand-in for the Serenity.Services string extensions that the plug-in calls.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Serenity.Services
{
    public static class StringExtensions
    {
        /// <summary>
        /// At most the first n characters.
        /// </summary>
        public static string Left(this string text, int n)
        {
            return text.Substring(0, Math.Min(n, text.Length));
        }

        /// <summary>
        /// At most the last n characters.
        /// </summary>
        public static string Right(this string text, int n)
        {
            return text.Substring(text.Length - Math.Min(n, text.Length));
        }

        /// <summary>
        /// The text between the first start and the next end; "" when either is missing.
        /// </summary>
        public static string GetBetween(this string text, string start, string end)
        {
            int from = text.IndexOf(start, StringComparison.Ordinal);
            if (from < 0)
                return "";
            from += start.Length;
            int to = text.IndexOf(end, from, StringComparison.Ordinal);
            return to < 0 ? "" : text.Substring(from, to - from);
        }

        public static string EncryptRSA(this string text, string key)
        {
            using (var rsa = KeyContainer(key))
                return Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(text), true));
        }

        public static string DecryptRSA(this string text, string key)
        {
            using (var rsa = KeyContainer(key))
                return Encoding.UTF8.GetString(rsa.Decrypt(Convert.FromBase64String(text), true));
        }

        /// <summary>
        /// A persisted key container, so that what one run encrypts the next one decrypts.
        /// </summary>
        private static RSACryptoServiceProvider KeyContainer(string key)
        {
            var parameters = new CspParameters { KeyContainerName = key == "" ? "Serenity.Services" : key };
            return new RSACryptoServiceProvider(parameters) { PersistKeyInCsp = true };
        }
    }
}
