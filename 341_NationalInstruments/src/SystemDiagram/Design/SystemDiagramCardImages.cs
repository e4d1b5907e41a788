using System.ComponentModel;
using NationalInstruments.MetaDiagram.Design;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Exposes <see cref="LazyVectorSource"/> for the card images in this assembly under the SystemDiagram/Design/Images/Cards
    /// virtual folder.
    /// </summary>
    public static class SystemDiagramCardImages
    {
        /// <summary>
        /// Each image is looked up by file name under the Cards folder of this assembly. The folder
        /// string must match ResourceInfo.Prefix.
        /// </summary>
        private static LazyVectorSource CreateVectorSource(string name)
        {
            return new LazyVectorSource(typeof(SystemDiagramCardImages), "SystemDiagram/Design/Images/Cards", name);
        }

        public static readonly LazyVectorSource TargetCardAnalog = CreateVectorSource("TargetCardAnalog_96.xml");
        public static readonly LazyVectorSource TargetCardClockLocal = CreateVectorSource("TargetCardClockLocal_96.xml");
        public static readonly LazyVectorSource TargetCardDigital = CreateVectorSource("TargetCardDigital_96.xml");
        public static readonly LazyVectorSource TargetCardUnknownSoftware = CreateVectorSource("TargetCardUnknownSoftware_96.xml");

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal static class ResourceInfo
        {
            // Do not change this value without updating the other localized resources.
            public const string Prefix = @"SystemDiagram/Design/Images/Cards";
        }
    }
}
