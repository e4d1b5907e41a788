/*
 * Records a built type package's editor name with the object type fixed to Class, and adds no
 * serialized values of its own.
 */
using NationalInstruments.NativeTarget.Compiler;
using System;
using System.Runtime.Serialization;

namespace NationalInstruments.Restricted.NativeTarget.Compiler
{
    [Serializable]
    public sealed class NativeTypeExecutableInfo : NativeExecutableInfoBase
    {
        public NativeTypeExecutableInfo(NativeTypeBuiltPackage sourceBuiltPackage) :
            base(
                sourceBuiltPackage.RuntimeEntityIdentity.EditorName,
                NationalInstruments.NativeTarget.ObjectTypeInExecutionSystem.Class)
        {
        }

        /// <summary>
        /// The formatter calls this private constructor by reflection; it only forwards to the
        /// base.
        /// </summary>
        private NativeTypeExecutableInfo(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context)
        {
        }
    }
}
