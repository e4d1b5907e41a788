/*
 * Reads a GUID stored as 36 ASCII characters and parses it as GUID text. On bad text it writes a
 * parsing error to the host's conversion log and returns Guid.Empty instead of throwing.
 */
namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{
    using System;
    using System.Text;
    using NationalInstruments.Composition;
    using NationalInstruments.Conversion.Classic;
    using NationalInstruments.Conversion.Classic.Reporting;
    using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

    /// <summary>
    /// A utility class for parsing GUIDs.
    /// </summary>
    public static class GuidParser
    {
        /// <summary>
        /// Unflattens a GUID.
        /// </summary>
        [ClassicSource(@"penguin\labview\components\mgcore\trunk\13.0\source\LVGuid.h")]
        public static System.Guid UnflattenGuid(EndianBinaryReader reader, IMessageLog log)
        {
            // The hyphenated GUID text without braces is exactly 36 characters: 8+4+4+4+12 digits
            // plus four hyphens.
            byte[] text = new byte[36];
            for (int i = 0; i < 36; i++)
            {
                text[i] = reader.ReadByte();
            }

            Guid result;
            if (!Guid.TryParse(Encoding.ASCII.GetString(text), out result))
            {
                // The error goes to the ConversionLogManager that is shared through the reader's
                // host.
                ConversionLogHelpers.WriteConversionParsingError(reader.Host.GetSharedExportedValue<ConversionLogManager>().Log, "Could not parse GUID.");
            }

            // If parsing fails, TryParse leaves result as Guid.Empty. All 36 bytes are consumed in
            // either case.
            return result;
        }
    }
}
