/*
 * Subclasses ILGeneratorWrapper and overrides its emitting methods, so each emission passes
 * through an override before reaching the base wrapper. The overloads taking a MethodInfo,
 * ConstructorInfo, LocalBuilder, Type or FieldBuilder reject a null operand through Verifier, so a
 * failed reflection lookup surfaces at the emitting call. The other overrides pass their arguments
 * through unchanged. DefineLabel also records each label it creates.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Reflection.Emit;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.ILBackEndCompiler
{
    /// <summary>
    /// IL generator wrapper that keeps track of defined labels and checks emitted arguments
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification="TODO")]
    internal class LoggingILGenerator : ILGeneratorWrapper
    {
        /// <summary>
        /// Holds labels in creation order; entries are only ever appended.
        /// </summary>
        private readonly List<Label> _labels = new List<Label>();

        internal LoggingILGenerator(ILGenerator generator, IXamlGenerator xamlGenerator)
            : base(generator, xamlGenerator)
        {
        }

        /// <summary>
        /// Creates the label through the base wrapper, then records it before returning it.
        /// </summary>
        internal override Label DefineLabel()
        {
            Label label = base.DefineLabel();
            _labels.Add(label);
            return label;
        }

        internal override void Emit(OpCode opcode)
        {
            base.Emit(opcode);
        }

        internal override void Emit(OpCode opcode, byte arg)
        {
            base.Emit(opcode, arg);
        }

        internal override void Emit(OpCode opcode, int arg)
        {
            base.Emit(opcode, arg);
        }

        internal override void Emit(OpCode opcode, double arg)
        {
            base.Emit(opcode, arg);
        }

        internal override void Emit(OpCode opcode, float arg)
        {
            base.Emit(opcode, arg);
        }

        internal override void Emit(OpCode opcode, string arg)
        {
            base.Emit(opcode, arg);
        }

        internal override void Emit(OpCode opcode, long arg)
        {
            base.Emit(opcode, arg);
        }

        internal override void Emit(OpCode opcode, Label arg)
        {
            base.Emit(opcode, arg);
        }

        internal override void Emit(OpCode opcode, MethodInfo arg)
        {
            // A null MethodInfo, for example from a GetMethod lookup that found nothing, fails
            // here with an argument error naming arg instead of being emitted.
            Verifier.VerifyArgumentIsNotNull(arg, "arg");
            base.Emit(opcode, arg);
        }

        internal override void Emit(OpCode opcode, ConstructorInfo arg)
        {
            // Constructor operands, such as those used with Newobj, get the same null check.
            Verifier.VerifyArgumentIsNotNull(arg, "arg");
            base.Emit(opcode, arg);
        }

        internal override void Emit(OpCode opcode, LocalBuilder arg)
        {
            Verifier.VerifyArgumentIsNotNull(arg, "arg");
            base.Emit(opcode, arg);
        }

        internal override void Emit(OpCode opcode, Type arg)
        {
            // Type operands, such as a TypeBuilder used with Isinst or Castclass, get the same
            // null check.
            Verifier.VerifyArgumentIsNotNull(arg, "arg");
            base.Emit(opcode, arg);
        }

        internal override void Emit(OpCode opcode, FieldBuilder arg)
        {
            // Field operands, such as a static field used with Ldsfld or Stsfld, are checked the
            // same way.
            Verifier.VerifyArgumentIsNotNull(arg, "arg");
            base.Emit(opcode, arg);
        }

        internal override void MarkLabel(Label arg)
        {
            base.MarkLabel(arg);
        }

        internal override void BeginExceptionBlock()
        {
            base.BeginExceptionBlock();
        }

        internal override void EndExceptionBlock()
        {
            base.EndExceptionBlock();
        }

        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "This may be called in the future")]
        internal override void BeginFinallyBlock()
        {
            base.BeginFinallyBlock();
        }

        internal override void BeginCatchBlock(Type exceptionType)
        {
            base.BeginCatchBlock(exceptionType);
        }

        internal override void EmitWriteLine(string s)
        {
            base.EmitWriteLine(s);
        }
    }
}
