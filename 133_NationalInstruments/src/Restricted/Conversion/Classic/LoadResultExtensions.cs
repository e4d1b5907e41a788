/*
 * Translates a LoadResult into the two forms the conversion reporting uses: a ConversionError code
 * and a ConversionMessage for the log. The two switches group values differently, so both need a
 * case when a LoadResult value is added. ToConversionError throws on any value it does not list,
 * while ToConversionMessage falls back to a generic loading-error message.
 */
using System;
using NationalInstruments.Conversion.Classic.Runner;

namespace NationalInstruments.Restricted.Conversion.Classic
{
    using NationalInstruments.Conversion.Classic.FileTypes.Common; using NationalInstruments.Conversion.Classic.FileTypes.VI;
    using NationalInstruments.Conversion.Classic;
    using NationalInstruments.Conversion.Classic.Reporting;

    internal static class LoadResultExtensions
    {
        internal static ConversionError ToConversionError(this LoadResult result)
        {
            // Several load results collapse to one code; for example the password,
            // library-password and licensing results all report PasswordProtected.
            switch (result)
            {
                case LoadResult.Unknown:
                case LoadResult.ParseFailure:
                case LoadResult.ArchiveParseFailure:
                    return ConversionError.UnexpectedError;

                case LoadResult.Success:
                    return ConversionError.NoError;

                case LoadResult.FileNotFound:
                    return ConversionError.FileNotFound;

                case LoadResult.FormatNotSupported:
                case LoadResult.SubFileTypeNotSupported:
                    return ConversionError.NonconvertibleFile;

                case LoadResult.UnsupportedVersion:
                    return ConversionError.UnsupportedVersion;

                case LoadResult.PasswordProtected:
                case LoadResult.LibraryPasswordMismatch:
                case LoadResult.LicensedFile:
                    return ConversionError.PasswordProtected;

                case LoadResult.MD5HashingForbidden:
                    return ConversionError.MD5SupportRequired;

                default:
                    // Any unlisted value, including an undefined integer cast to LoadResult,
                    // throws instead of being reported as an error code.
                    throw new ArgumentOutOfRangeException("result");
            }
        }

        internal static ConversionMessage ToConversionMessage(this LoadResult result, ClassicFile classicFile)
        {
            switch (result)
            {
                case LoadResult.SubFileTypeNotSupported:
                    var viTypeObj = classicFile as VirtualInstrumentBase;
                    // Only VirtualInstrumentBase files carry a VIType; for any other file, or a
                    // null classicFile, the as-cast yields null and the message names the type
                    // "Unknown".
                    var viType = classicFile is VirtualInstrumentBase ? viTypeObj.VIType.ToString() : null;
                    return ConversionMessageFactory.FileTypeNotSupported(viType ?? "Unknown");

                case LoadResult.PasswordProtected:
                    return ConversionMessageFactory.FilePasswordMissingOrIncorrect();

                case LoadResult.LibraryPasswordMismatch:
                    return ConversionMessageFactory.FilePasswordMismatchWithLibrary();

                case LoadResult.LicensedFile:
                    return ConversionMessageFactory.FileIsLicensed();

                case LoadResult.FileNotFound:
                    return ConversionMessageFactory.FileNotFound();

                case LoadResult.UnsupportedVersion:
                case LoadResult.FormatNotSupported:
                    // FormatNotSupported shares the version message here although
                    // ToConversionError maps it to NonconvertibleFile; reading Version throws if
                    // classicFile is null.
                    return ConversionMessageFactory.FileVersionNotSupported(classicFile.Version);

                case LoadResult.MD5HashingForbidden:
                    return ConversionMessageFactory.MD5SupportRequired();

                default:
                    // Unknown and the parse failures land here with only a generic loading error.
                    return ConversionMessageFactory.ErrorLoadingFile();
            }
        }
    }
}
