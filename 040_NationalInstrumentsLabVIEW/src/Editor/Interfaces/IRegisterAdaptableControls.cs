using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

[assembly: SuppressMessage("Microsoft.Design", "CA1040:AvoidEmptyInterfaces", Justification = "TODO", Scope = "type", Target = "NationalInstruments.LabVIEW.Design.IRegisterAdaptableControls")]

namespace NationalInstruments.LabVIEW.Editor.Interfaces
{
	/// <summary>
	/// Use this interface on classes which want to declare new and cool polymorphic adaptations.
	/// </summary>
    public interface IRegisterAdaptableControls
    {
        /// <summary>
        /// Gets a LabVIEW type to friendly name mapping.
        /// </summary>
        /// <returns>Collection of mapping.</returns>
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "TODO")]
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "TODO")]
        IEnumerable<KeyValuePair<Type, string>> GetRegistry();
    }
}
