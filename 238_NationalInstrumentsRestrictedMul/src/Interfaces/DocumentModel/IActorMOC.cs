using System.Diagnostics.CodeAnalysis;
using NationalInstruments.ComponentModel;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;


namespace NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel
{
    /// <summary>
    /// The actor model of computation.
    /// </summary>
    public interface IActorMOC : IEquatableByProperty<IActorMOC>
    {
        /// <summary>
        /// Gets the human readable description which explains the kind of interface as well as what the input and output functions do.
        /// </summary>
        string Description { get; }
    }
}
