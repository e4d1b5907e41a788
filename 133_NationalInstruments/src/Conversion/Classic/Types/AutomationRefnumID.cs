using System;
using System.Collections.Generic;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;
#pragma warning disable 618
// Deprecation warnings will be treated as errors. Suppress warnings in deprecated code.

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Automation Refnum identifier. Non consed.
    /// </summary>
    public class AutomationRefnumID : RefnumID
    {
        /// <summary>
        /// Read-only reference: callers fill this list in place, and its order carries meaning
        /// (type library first).
        /// </summary>
        private readonly List<Guid> guids = new List<Guid>();

        /// <summary>
        /// Default constructor.
        /// </summary>
        public AutomationRefnumID()
        {
        }

        /// <summary>
        /// Type library GUID bytes. Contains only TypeLibraryGuid for an invalid (unreferenced)
        /// AxRefnum. Contains TypeLibraryGuid + InterfaceGuid for a referenced AxRefnum (in
        /// that order).
        /// </summary>
        public List<Guid> Guids
        {
            // The same list object is returned every time, so changes made by callers persist on
            // the identifier.
            get { return guids; }
        }

        /// <summary>
        /// If true, this AxRefnum type indicates a static GOOP class. Static GOOP
        /// interface AxRefnum types have IsStatic=false and the InterfaceGuid is expected to
        /// be empty.
        /// </summary>
        public bool IsStatic { get; set; }

        /// <summary>
        /// The AxRefnum major version specified in the typedef.
        /// </summary>
        public int MajorVersion { get; set; }

        /// <summary>
        /// The AxRefnum minor version specified in the typedef.
        /// </summary>
        public int MinorVersion { get; set; }
    }
}
#pragma warning restore 618
