using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using System.Collections.Immutable;

namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    /// Exposes a signature's class-to-native-name mappings for copying only.
    /// </summary>
    public interface ISignatureWithClassRuntimeNameMapping
    {
        /// <summary>
        /// The mapping which provides only copy operations for the built in
        /// Class to Native Name mappings attached with the ValriTor.
        /// </summary>
        ICopyOnlyClassRuntimeNameMapping SignatureClassRuntimeNameMapping { get; }
    }
}
