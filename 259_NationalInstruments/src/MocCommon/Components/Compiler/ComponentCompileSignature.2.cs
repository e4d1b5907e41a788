using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Linking;
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// Represents a simple compile signature for a component.
    /// </summary>
    [Serializable]
    public class ComponentCompileSignature : CompileSignature
    {
        /// <summary>
        /// Initializes an instance of the <see cref="ComponentCompileSignature"/> class.
        /// </summary>
        ///<param name="componentName">Specifies the name of the component.</param>
        public ComponentCompileSignature(ExtendedQualifiedName componentName)
            : base(componentName,
            EnumerableHelper.ToEnumerable(default(CompileSignatureParameter)),
            Reentrancy.NonReentrant,
            false,
            false,
            ThreadAffinity.AnyThreadNonUIThreadPreferred,
            false,
            false,
            ExecutionPriority.Normal,
            CallingConvention.StdCall)
        {
        }

        #region ISerializable members

        /// <summary>
        /// Initializes a new instance of the NationalInstruments.Compiler.CompileSignature class using the serialized data.
        /// </summary>
        /// <param name="info">The serialization information.</param>
        /// <param name="context">The streaming context.</param>
        protected ComponentCompileSignature(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        #endregion
    }
}
