using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;

[assembly: SuppressMessage("Microsoft.Design", "CA1040:AvoidEmptyInterfaces", Justification = "TODO", Scope = "type", Target = "NationalInstruments.LabVIEW.Design.IRegisterAdaptableControls")]

namespace NationalInstruments.LabVIEW.Editor.Interfaces
{
    /// <summary>
    /// Retrieves a Collection of types for an outter/subordinate type
    /// </summary>
    public interface IAdaptableControlsRegistry
    {
        /// <summary>
        /// Retrieves the types that are able to be bound to t
        /// </summary>
        /// <param name="t">The Type to be bound to.</param>
        /// <returns>A Collection of types.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "t", Justification = "TODO")]
        Collection<Type> GetAdaptableTypes(Type t);

        /// <summary>
        /// Retrieves the generic arguments used to construct type.
        /// </summary>
        /// <param name="type">The type whose generic arguments are wanted</param>
        /// <returns>The generic arguments used to construct type</returns>
        Type[] GetGenericArgsUsedToConstructType(Type type);
    }
}
