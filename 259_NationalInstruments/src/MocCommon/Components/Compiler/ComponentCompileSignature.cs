using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Linking;
using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// The compile signature for a component
    /// </summary>
    [Serializable]
    public class ComponentCompileSignature : CompileSignature
    {
        /// <summary>
        /// Constructor for <see cref="ComponentCompileSignature"/>.
        /// </summary>
        public ComponentCompileSignature(ExtendedQualifiedName componentName)
            : base(componentName, NationalInstruments.EnumerableHelper.ToEnumerable<CompileSignatureParameter>(default(CompileSignatureParameter)), Reentrancy.Preallocated, false, false, ThreadAffinity.Unspecified, false, false, ExecutionPriority.Normal, CallingConvention.StdCall)
        {
        }

        /// <summary>
        /// Serialization constructor for <see cref="ComponentCompileSignature"/>.
        /// </summary>
        protected ComponentCompileSignature(SerializationInfo info, StreamingContext context) 
            : base(info, context)
        {
        }
    }
}
