using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using NationalInstruments.Dfir;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Represents the compile signature for a component.
    /// </summary>
    [Serializable]
    public class ComponentCompileSignature : CompileSignature
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="componentName">The qualified name of the envoy that represents this component.</param>
        public ComponentCompileSignature(Linking.ExtendedQualifiedName componentName)
            : base(
                componentName,
                EnumerableHelper.ToEnumerable(default(CompileSignatureParameter)),
                Reentrancy.None,
                false,
                false,
                ThreadAffinity.Any,
                false,
                false,
                ExecutionPriority.Normal,
                CallingConvention.StdCall)
        {
        }

        /// <summary>
        /// Constructor used for deserialization.
        /// </summary>
        /// <param name="info"><see cref="SerializationInfo" />.</param>
        /// <param name="context"><see cref="StreamingContext" />.</param>
        protected ComponentCompileSignature(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
