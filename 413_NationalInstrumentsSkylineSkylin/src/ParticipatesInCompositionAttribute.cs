using System;

namespace NationalInstruments.Skyline.SkylineUtilities
{
    /// <summary>
    /// Add this attribute to your assembly (e.g. in AssemblyInfo.cs) to allow the assembly to provide parts to MEF.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class ParticipatesInCompositionAttribute : Attribute
    {
        /// <summary>
        /// This form leaves RootCatalog false.
        /// </summary>
        public ParticipatesInCompositionAttribute()
        {
        }

        /// <summary>
        /// Pass true when the root catalog directory should also be included.
        /// </summary>
        public ParticipatesInCompositionAttribute(bool rootCatalog)
        {
            RootCatalog = rootCatalog;
        }

        /// <summary>
        /// <c>true</c> to include the root catalog directory.
        /// </summary>
        public bool RootCatalog { get; private set; }
    }
}
