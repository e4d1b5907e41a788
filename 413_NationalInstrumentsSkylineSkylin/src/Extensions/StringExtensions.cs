namespace NationalInstruments.Skyline.SkylineUtilities.Extensions
{
    public static class StringExtensions
    {
        private const char Period = '.';
        private const char DollarSign = '$';
        private const char FullWidthFullStop = '．';
        private const char FullWidthDollarSign = '＄';

        /// <summary>
        /// Periods are replaced everywhere because they would split the key into nested fields; a
        /// dollar sign is only special as the first character, so only that one is replaced.
        /// Example: "$a.b" becomes "＄a．b".
        /// </summary>
        public static string EncodeKeyForMongo(this string unencodedKey)
        {
            if (string.IsNullOrEmpty(unencodedKey))
            {
                return unencodedKey;
            }

            // Keys that already contain full-width characters cannot be told apart after decoding,
            // so encoding is not reversible for them.
            var encodedKey = unencodedKey.Replace(Period, FullWidthFullStop);
            
            // This will only need to be done at the beginning of the string, since it is basically an escape character
            if (encodedKey[0].Equals(DollarSign))
            {
                encodedKey = FullWidthDollarSign + encodedKey.Substring(1);
            }

            return encodedKey;
        }

        public static string DecodeMongoKey(this string encodedKey)
        {
            if (string.IsNullOrEmpty(encodedKey))
            {
                return encodedKey;
            }

            // Reverses EncodeKeyForMongo in the same order: every full-width full stop, then only
            // a leading full-width dollar sign.
            var unencodedKey = encodedKey.Replace(FullWidthFullStop, Period);

            // This will only need to be done at the beginning of the string, since it is basically an escape character 
            if (unencodedKey[0].Equals(FullWidthDollarSign))
            {
                unencodedKey = DollarSign + unencodedKey.Substring(1);
            }

            return unencodedKey;
        }
    }
}
