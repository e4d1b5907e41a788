/*
 * Holds one constant: a dotted resource path string for the VISA design code.
 */
namespace NationalInstruments.Restricted.Visa.Design
{
    internal static class VisaDesignConstants
    {
        public const string RelativePathToResources = "NationalInstruments.Visa.Design.Plugin.Resources";
    }
}
