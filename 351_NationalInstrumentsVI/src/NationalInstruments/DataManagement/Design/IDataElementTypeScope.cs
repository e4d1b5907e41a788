using NationalInstruments.Linking;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// A service a data element's info may offer (through its QueryService): the scope the element's types (a typedef's
    /// qualified name) resolve in, so that a control made for the element's type finds its type definition there.
    /// </summary>
    public interface IDataElementTypeScope
    {
        /// <summary>Gets the scope the data element's types resolve in.</summary>
        IQualifiedScope Scope { get; }
    }
}
