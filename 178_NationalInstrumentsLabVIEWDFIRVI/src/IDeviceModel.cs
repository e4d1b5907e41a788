/*
 * Defines a one-method interface through which a device model reports its runtime type as a
 * string.
 */
using System;
using System.Diagnostics.CodeAnalysis;

using NationalInstruments.LabVIEW.DFIR;
using NationalInstruments.LabVIEW.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.LabVIEW.SemanticAnalysis;

namespace NationalInstruments.LabVIEW.DFIRVIModelTranslation
{
    public interface IDeviceModel
    {
        /// <summary>
        /// Suppressing CA1024 keeps this a method even though code analysis would suggest a
        /// property for a getter like this.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        String GetRuntimeType();
    }
}
