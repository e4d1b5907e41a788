using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.SourceMapping;

namespace NationalInstruments.Restricted.Conversion.SourceMapping
{
    /// <summary>
    /// Helpers for reporting problems found while resolving mapping targets.
    /// </summary>
    internal static class MappingTargetExtensions
    {
        /// <summary>
        /// If the MappingTarget has a warning set logs the message under the given target name in the context
        /// </summary>
        /// <param name="mappingTarget">The MappingTarget</param>
        /// <param name="context">The BasicObjectConversionContext to log in</param>
        /// <param name="targetName">The term to use to describe this MappingTarget in the message</param>
        internal static void LogMappingTargetWarningMessage(this MappingTarget mappingTarget, BasicObjectConversionContext context, string targetName)
        {
            // A target with no warning logs nothing; any other value adds one message that names
            // the target by targetName.
            if (mappingTarget.Warning != MappingTargetWarning.NoWarning)
            {
                var message = ConversionMessageFactory.ConversionWarningMessage(mappingTarget.Warning, targetName);
                context.ErrorLog.LogMessage(message);
            }
        }
    }
}
