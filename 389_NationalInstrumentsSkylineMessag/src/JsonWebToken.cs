using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using NationalInstruments.Skyline.MessageBus.Errors;

namespace NationalInstruments.Skyline.MessageBus
{
    public static class JsonWebToken
    {
        // Only HS256 is supported
        private const string Algorithm = "HS256";

        /// <summary>
        ///     Encodes the specified payload.
        /// </summary>
        /// <param name="payload">A valid <see cref="IDictionary{T,T}"/> of string keys and values</param>
        /// <param name="key">The key to use for encoded token</param>
        /// <returns>
        /// A JSON web token
        /// </returns>
        public static string Encode(Dictionary<string, object> payload, byte[] key)
        {
            var header = new
            {
                typ = "JWT",
                alg = Algorithm
            };
            var headerBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(header, Formatting.None));
            var payloadBytes = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(payload, Formatting.None));

            var segments = new List<string>
            {
                Base64UrlEncode(headerBytes),
                Base64UrlEncode(payloadBytes)
            };

            var stringToSign = string.Join(".", segments.ToArray());

            var bytesToSign = Encoding.UTF8.GetBytes(stringToSign);

            var signature = ComputeHs256Hash(key, bytesToSign);

            segments.Add(Base64UrlEncode(signature));

            return string.Join(".", segments.ToArray());
        }

        /// <summary>
        ///     Decodes a JSON Web Token
        /// </summary>
        /// <param name="token">A valid web token</param>
        /// <param name="key">The key used to decode token</param>
        /// <returns>
        ///     The decoded <see cref="IDictionary{T,T}"/> that contains string keys and values
        /// </returns>
        /// <exception cref="ArgumentException">If token does not consist of 3 delimited by dot base64-encoded parts</exception>
        /// <exception cref="SignatureVerificationException">If signature provided in token is incorrect</exception>
        /// <exception cref="SignatureVerificationException">If algorithm is not valid</exception>
        public static Dictionary<string, object> Decode(string token, byte[] key)
        {
            var parts = token.Split('.');
            if (parts.Length != 3)
            {
                throw new ArgumentException("Token must consist from 3 delimited by dot parts");
            }

            var encodedHeader = parts[0];
            var encodedPayload = parts[1];
            var encodedSignature = parts[2];

            var payload = JsonConvert.DeserializeObject<Dictionary<string, object>>(Encoding.UTF8.GetString(Base64UrlDecode(encodedPayload)));
            var header = JsonConvert.DeserializeObject<Dictionary<string, object>>(Encoding.UTF8.GetString(Base64UrlDecode(encodedHeader)));

            var algorithm = (string)header["alg"];
            if (algorithm == Algorithm)
            {
                var computedHash = encodedHeader + "." + encodedPayload;
                var computedHashBytes = Encoding.UTF8.GetBytes(computedHash);
                var decodedSignature = Base64UrlEncode(ComputeHs256Hash(key, computedHashBytes));
                if (!FixedTimeEquals(encodedSignature, decodedSignature))
                {
                    throw new SignatureVerificationException("Invalid signature.");
                }
            }
            else
            {
                throw new SignatureVerificationException(string.Format(CultureInfo.InvariantCulture, "Unsupported algorithm: {0}", algorithm));
            }

            object exp;
            if (payload.TryGetValue("exp", out exp))
            {
                try
                {
                    var unixEpoch = UnixTimeConversion.ToUnixTimestamp(DateTime.UtcNow);

                    if (unixEpoch >= Convert.ToInt64(exp, CultureInfo.InvariantCulture))
                    {
                        throw new SignatureVerificationException("Token has expired.");
                    }
                }
                catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
                {
                    throw new SignatureVerificationException("Claim 'exp' must be an integral value.");
                }
            }

            return payload;
        }

        private static bool FixedTimeEquals(string a, string b)
        {
            if (a.Length != b.Length)
            {
                return false;
            }

            var diff = 0;
            for (var i = 0; i < a.Length; i++)
            {
                diff |= a[i] ^ b[i];
            }

            return diff == 0;
        }

        private static byte[] ComputeHs256Hash(byte[] key, byte[] value)
        {
            using (var sha = new HMACSHA256(key))
            {
                return sha.ComputeHash(value);
            }
        }

        private static string Base64UrlEncode(byte[] input)
        {
            return Convert.ToBase64String(input)
                .Split('=')[0] // Remove any trailing '='s
                .Replace('+', '-') // 62nd char of encoding
                .Replace('/', '_'); // 63rd char of encoding
        }

        private static byte[] Base64UrlDecode(string input)
        {
            var output = input;
            output = output.Replace('-', '+'); // 62nd char of encoding
            output = output.Replace('_', '/'); // 63rd char of encoding
            switch (output.Length % 4) // Pad with trailing '='s
            {
                case 0: break; // No pad chars in this case
                case 2:
                    output += "==";
                    break; // Two pad chars
                case 3:
                    output += "=";
                    break; // One pad char
                default: throw new SkylineException("Illegal base64url string!", SkylineErrorCodes.FailedToParse);
            }

            var converted = Convert.FromBase64String(output); // Standard base64 decoder
            return converted;
        }
    }

    [Serializable]
    public class SignatureVerificationException : Exception
    {
        public SignatureVerificationException()
        {
        }

        public SignatureVerificationException(string message) : base(message)
        {
        }

        public SignatureVerificationException(string message, Exception inner) : base(message, inner)
        {
        }

        // A constructor is needed for serialization when an
        // exception propagates from a remoting server to the client. 
        protected SignatureVerificationException(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }
}
