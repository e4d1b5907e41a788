/*
 * Looks up the GPIB provider's display strings by key from this assembly's resource set named
 * "NationalInstruments.MeasurementStudio.Tools.Gpib.Resources", through one ResourceManager that
 * is created on first use and then reused by every property.
 */
namespace NationalInstruments.MeasurementStudio.Tools.Gpib
{
    /// <summary>
    ///   The strings of the GPIB provider (Resources.resx beside this file).
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// Null until ResourceManager is first read; after that it holds the one manager all
        /// lookups go through.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // Creation takes no lock, so threads reading at the same first moment may each
                // build a manager; each is built from the same base name and assembly, and the
                // last assignment is the one kept.
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("NationalInstruments.MeasurementStudio.Tools.Gpib.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// Each property passes its own name as the resource key; GetString uses the current UI
        /// culture and returns null when the key is found in no culture it searches.
        /// </summary>
        internal static string AddressFormat
        {
            get { return ResourceManager.GetString("AddressFormat"); }
        }

        internal static string BoardFormat
        {
            get { return ResourceManager.GetString("BoardFormat"); }
        }

        internal static string GpibBoardProvider_HelpKeyword
        {
            get { return ResourceManager.GetString("GpibBoardProvider_HelpKeyword"); }
        }

        internal static string GpibProvider_BoardDescription
        {
            get { return ResourceManager.GetString("GpibProvider_BoardDescription"); }
        }

        internal static string GpibProvider_Name
        {
            get { return ResourceManager.GetString("GpibProvider_Name"); }
        }

        internal static string GpibProvider_NoBoardsName
        {
            get { return ResourceManager.GetString("GpibProvider_NoBoardsName"); }
        }

        internal static string GpibProvider_NoDevices
        {
            get { return ResourceManager.GetString("GpibProvider_NoDevices"); }
        }
    }
}
