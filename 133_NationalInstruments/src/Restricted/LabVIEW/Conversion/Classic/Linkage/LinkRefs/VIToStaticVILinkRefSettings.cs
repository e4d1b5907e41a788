using System;
using NationalInstruments.Conversion.Classic;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Linkage.LinkRefs
{ 
    /// <summary>
    /// A set of attributes that can exist in a statick VI link object tag.
    /// NOTE: If updating this with new attributes, please update the VIToStaticVILinkRefSettingsUtility.
    /// </summary>
    [Flags]
    public enum VIToStaticVILinkRefSettings
    {
        /// <summary>
        /// Indicates the static VI should have strict type checking.
        /// </summary>
        StrictlyTyped = 0x10000000,

        /// <summary>
        /// Indicates the static VI has a weak linkage.
        /// </summary>
        WeakLinkage = 0x40000000
    }
}
