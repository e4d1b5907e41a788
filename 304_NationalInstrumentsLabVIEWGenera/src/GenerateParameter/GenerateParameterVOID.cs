namespace NationalInstruments.LabVIEW.Generator.GenerateParameter
{
    using System;
    using System.Reflection.Emit;
    using NationalInstruments.LabVIEW.Interop;
    using Exceptionstrings = NationalInstruments.LabVIEW.Generator.Exceptionstrings;
    /// <summary>
    /// Generate code for a VOID return type (ie return nothing).  This result isn't actually the provided result
    /// since we don't want to ever return an error cluster.
    /// <seealso cref="GenerateParameterBase"/>
    /// </summary>
    internal class GenerateParameterVOID : GenerateParameterBase
    {
        /// <summary>
        /// Null marks that there is no .NET type to return, so callers must not build a local or a
        /// marshal call from it.
        /// </summary>
        public override System.Type GetRawDotNetType()
        {
            return null;
        }

        protected override string GetMarshalMethodSuffix()
        {
            // A void result never marshals anything, so reaching any marshal hook here means the
            // parameter table is inconsistent.
            throw new VIAssemblyException(Exceptionstrings.GenerateParameterError);
        }

        protected override OpCode GetLoadInstruction()
        {
            throw new VIAssemblyException(Exceptionstrings.GenerateParameterError);
        }

        protected override OpCode GetStoreInstruction()
        {
            throw new VIAssemblyException(Exceptionstrings.GenerateParameterError);
        }

        /// <summary>
        /// Nothing is pushed or stored for a void result, so both generators emit no IL.
        /// </summary>
        public override void GenParameterIn(ILGenerator ilGen)
        {
        }

        internal override void GenParameterOut(ILGenerator ilGen)
        {
        }
    }
}
