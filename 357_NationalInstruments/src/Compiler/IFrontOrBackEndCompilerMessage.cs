using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// A message reported by the front or back end of the compiler.
    /// </summary>
    public interface IFrontOrBackEndCompilerMessage : IMessage
    {
        /// <summary>
        /// Gets the compile phase in which the message was reported.
        /// </summary>
        CompilePhase Phase { get; }

        /// <summary>
        /// Gets the compile specification the message belongs to.
        /// </summary>
        CompileSpecification CompileSpecification { get; }

        /// <summary>
        /// Gets the attributes of the message.
        /// </summary>
        IEnumerable<IMessageAttribute> Attributes { get; }
    }
}
