using NationalInstruments.Conversion.Classic.Runner;
using System.Collections.Generic;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Denotes an interface that may visit the root type of a BaseType structure for further info.
    /// The objects that are produced as output have some underlying type of code that will need to be 
    /// created in their model symbol. These objects can represent themselves and visit
    /// the dependencies they may have as well and schedule them.
    /// </summary>
    public interface ITypeDependencyVisitor
    {
        /// <summary>
        /// Obtains the type dependencies and fully scheduled conversion entries to use of a type's signature.
        /// </summary>
        /// <param name="type">The type to analyze.</param>
        IEnumerable<ScheduledDependency> FindTypeSignatureDependencies(BaseType type);
    }
}
