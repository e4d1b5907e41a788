using NationalInstruments.Composition;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Utility class for objected oriented feature vetting.
    /// </summary>
    public static class ObjectOrientedFeatureSupportExtensions
    {
        /// <summary>
        /// Returns whether the host supports object oriented programming.
        /// </summary>
        /// <param name="host">Context object to help retrieve shared exports.</param>
        /// <returns>True when the composition host supports the feature.</returns>
        public static bool IsObjectOrientedProgrammingSupported(this ICompositionHost host)
        {
            var oopSupport = host.GetSharedExportedValueOrDefault<IObjectOrientedFeatureSupport>();
            // A host that exports no feature-support object counts as supporting object oriented
            // programming; only an explicit export can turn the feature off.
            return (oopSupport == null) || oopSupport.IsObjectOrientedProgrammingSupported;
        }
    }
}
