using NationalInstruments.SourceModel;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Helper class for conversions between the <see cref="ParameterCallUsage"/> enum and <see cref="SourceModel.ParameterCallUsage"/> enum.
    /// </summary>
    public static class ParameterCallUsageHelper
    {
        /// <summary>
        /// Converts the given <see cref="ParameterCallUsage"/> to the equivalent <see cref="SourceModel.ParameterCallUsage"/>.
        /// </summary>
        /// <param name="callUsage">The call usage to convert.</param>
        /// <returns>The equivalent source model call usage.</returns>
        public static SourceModel.ParameterCallUsage ConvertToSourceModelParameterCallUsage(this ParameterCallUsage callUsage)
        {
            switch (callUsage)
            {
                case ParameterCallUsage.DynamicDispatch:
                    return SourceModel.ParameterCallUsage.DynamicDispatch;
                case ParameterCallUsage.Required:
                    return SourceModel.ParameterCallUsage.Required;
                case ParameterCallUsage.Recommended:
                    return SourceModel.ParameterCallUsage.Recommended;
                case ParameterCallUsage.Optional:
                    return SourceModel.ParameterCallUsage.Optional;
                default:
                    return SourceModel.ParameterCallUsage.Unknown;
            }
        }
    }
}
