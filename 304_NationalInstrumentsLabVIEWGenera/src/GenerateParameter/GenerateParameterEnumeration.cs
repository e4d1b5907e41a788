/*
 * Describes an enumeration parameter whose .NET type is generated on first request through the
 * client's GenType and then reused. Values passed through references are read and written as
 * 32-bit integers. GenParameterIn emits a MarshalInput call that receives the data space pointer,
 * the argument boxed as the generated type, and the input index. GenParameterOut emits the
 * matching MarshalOutput call, unboxes the result and stores it into either the return local or
 * the argument.
 */
using System;
using System.Reflection.Emit;

namespace NationalInstruments.LabVIEW.Generator.GenerateParameter
{
    sealed class GenerateParameterEnumeration : GenerateParameterBase
    {
        /// <summary>
        /// Cache for the generated enum type; it stays null until GetRawDotNetType first runs.
        /// </summary>
        private Type DotNetType = null;
        private Enumtype EnumeratorType;

        public GenerateParameterEnumeration(Enumtype enumInstanceType): base()
        {
            EnumeratorType = enumInstanceType;
        }

        public override Type GetRawDotNetType()
        {
            if (this.DotNetType == null)
            {
                this.DotNetType = GenerateLVClient.GenType.Generate(this);
            }
            return this.DotNetType;
        }

        protected override OpCode GetLoadInstruction()
        {
            return OpCodes.Ldind_I4;
        }

        protected override OpCode GetStoreInstruction()
        {
            return OpCodes.Stind_I4;
        }

        protected override string GetMarshalMethodSuffix()
        {
            // The "d" format gives the enum's decimal value, so intEnum yields "Enum32" and
            // byteEnum yields "Enum8".
            return "Enum" + System.Enum.Format(typeof(Enumtype), this.EnumeratorType, "d");
        }

        public override void GenParameterIn(ILGenerator ilGen)
        {
            GenerateClass.GenBestLdloc(ilGen, GenerateLVClient.EntryPointDataSpaceLocation);
            // Index 0 stands for the return value, so argument slots are index minus one.
            GenerateClass.GenBestLdarg(ilGen, index - 1);
            if (IsRef) 
            {
                ilGen.Emit(this.GetLoadInstruction());
            }

            //box it as a integer
            //refer to cg marshal for integers
            ilGen.Emit(OpCodes.Box, this.GetRawDotNetType());
            GenerateClass.GenBestLdc_I4(ilGen, viParam.inputIndex);
            ilGen.Emit(OpCodes.Call, typeof(Interop.DataMarshal).GetMethod("MarshalInput" + GetMarshalMethodSuffix()));
        }

        internal override void GenParameterOut(ILGenerator ilGen)
        {
            // For ref or out parameters, the argument address goes on the stack first so that the
            // final store has its target beneath the value.
            if (IsRef || IsOut)
            {
                GenerateClass.GenBestLdarg(ilGen, index - 1);
            }
            GenerateClass.GenBestLdloc(ilGen, GenerateLVClient.EntryPointDataSpaceLocation);
            GenerateClass.GenTypeof(ilGen, GetRawDotNetType());
            GenerateClass.GenBestLdc_I4(ilGen, viParam.outputIndex);
            ilGen.Emit(OpCodes.Call, typeof(Interop.DataMarshal).GetMethod("MarshalOutput" + GetMarshalMethodSuffix()));
            // Unbox_Any turns the returned object back into the generated enum type before it is
            // stored.
            ilGen.Emit(OpCodes.Unbox_Any, GetRawDotNetType());

            if (index == 0)
            {
                GenerateClass.GenBestStloc(ilGen, GenerateLVClient.ReturnLocation);
            }
            else
            {
                ilGen.Emit(GetStoreInstruction());
            }
        }

        /// <summary>
        /// Each member's value becomes part of the marshal suffix; for example, shortEnum gives
        /// "Enum16".
        /// </summary>
        public enum Enumtype : int
        {
            byteEnum = 8,
            shortEnum = 16,
            intEnum = 32
        }
    }
}
