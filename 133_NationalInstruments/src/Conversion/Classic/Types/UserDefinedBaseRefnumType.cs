using System;
using NationalInstruments.Core;
using NationalInstruments.DataValues;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Root of the user-defined refnum types
    /// </summary>
    public abstract class UserDefinedBaseRefnumType : ExternalRefnumType
    {
        /// <summary>
        /// Gets or sets the version of LabVIEW that produced the type
        /// </summary>
        public LabVIEWVersion Version { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="UserDefinedBaseRefnumType"/> class. 
        /// </summary>
        protected UserDefinedBaseRefnumType()
        {
        }
    }
}
