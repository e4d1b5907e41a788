using System.Diagnostics.CodeAnalysis;
using System.Resources;
using System.Xml.Schema;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Indicates the behavior of a member function.
    /// </summary>
    public enum MemberFunctionClassification
    {
        /// <summary>
        /// No specific behavior.
        /// </summary>
        Normal,

        /// <summary>
        /// The member function is a getter for a member of an object instance.
        /// </summary>
        Getter,

        /// <summary>
        /// The member function is a setter for a member of an object instance.
        /// </summary>
        Setter
    }
}
