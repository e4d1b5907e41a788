using System.Collections.Generic;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemDiagram.Compiler
{
    /// <summary>
    /// Maps error messages to their system diagram source model equivalent.
    /// </summary>
    internal interface IMessageMapper
    {
        /// <summary>
        /// Maps the specified message to a collection of <see cref="IMessage"/> instances.
        /// </summary>
        /// <param name="input">Message to be mapped.</param>
        /// <returns>Collection of <see cref="IMessage"/> instances.</returns>
        IEnumerable<IMessage> MapMessage(IMessage input);
    }
}
