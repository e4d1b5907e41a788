using System;
using Linkage = NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage;
using ResourceFile = NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.ResourceFile;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core
{
    /// <summary>
    /// LinkRefType Enum to / from string helpers to simplify masked data manipulation
    /// </summary>
    public static class FourLetterEnumExtensions
    {
        /// <summary>
        /// The most significant byte comes first whatever the machine order, so the characters read
        /// as they appear in a big-endian file. 0x41424344 gives "ABCD".
        /// </summary>
        private static string EnumToString(int enumValue)
        {
            byte[] bytes = new byte[4];

            // The >> binds tighter than &, so each byte is shifted and then masked. The mask drops
            // the sign extension of values with the top bit set.
            bytes[0] = (byte)(enumValue >> 24 & 0xff);
            bytes[1] = (byte)(enumValue >> 16 & 0xff);
            bytes[2] = (byte)(enumValue >> 8 & 0xff);
            bytes[3] = (byte)(enumValue & 0xff);

            // some linkvalues are not ascii, but use ascii here because the values will always be within the ascii range
            return System.Text.Encoding.ASCII.GetString(bytes);
        }

        /// <summary>
        /// Converts the enum to its 4 char representation
        /// </summary>
        /// <param name="linkRefType">The link ref type.</param>
        public static string EnumToString(this Linkage.LinkRefType linkRefType)
        {
            return EnumToString((int)linkRefType);
        }

        /// <summary>
        /// Converts the enum to its 4 char representation
        /// </summary>
        /// <param name="linkObjType">The link Obj type.</param>
        public static string EnumToString(this Linkage.LinkObjType linkObjType)
        {
            return EnumToString((int)linkObjType);
        }

        /// <summary>
        /// Converts the enum to its 4 char representation
        /// </summary>
        /// <param name="resourceType">The resource type.</param>
        internal static string EnumToString(this ResourceFile.ResourceTypeFourLetterId resourceType)
        {
            return EnumToString((int)resourceType);
        }
    }
}
