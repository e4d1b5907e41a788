/*
 * Describes a parameter whose .NET type is the LabVIEW class type held in lvClassType;
 * lvClassQualifiedName is kept alongside it. Both directions emit a DataMarshal call with the
 * suffix "LVClass", and that call also receives the static LVClient field cached on the client
 * class. Values are read and written through references with the object-reference opcodes.
 */
using System;
using System.Reflection.Emit;

namespace NationalInstruments.LabVIEW.Generator.GenerateParameter
{
    sealed class GenerateParameterLVClass : GenerateParameterRefType
    {
        internal Type lvClassType;
        internal string lvClassQualifiedName;

        public override Type GetRawDotNetType()
        {
            return lvClassType;
        }

        internal override void GenParameterOut(ILGenerator ilGen)
        {
            // For ref or out parameters, the argument address is pushed first so that Stind_Ref
            // can write through it after the call.
            if (this.IsRef || this.IsOut)
            {
                GenerateClass.GenBestLdarg(ilGen, index - 1);
            }
            GenerateClass.GenBestLdloc(ilGen, GenerateLVClient.EntryPointDataSpaceLocation);
            GenerateClass.GenTypeof(ilGen, lvClassType);
            GenerateClass.GenBestLdc_I4(ilGen, viParam.outputIndex);
            // LVClient is the last argument, after the type and the output index.
            ilGen.Emit(OpCodes.Ldsfld, GenerateLVClient.GenerateLVClient.GetCachedField("LVClient"));
            ilGen.Emit(OpCodes.Call, typeof(Interop.DataMarshal).GetMethod("MarshalOutput" + GetMarshalMethodSuffix()));
            // Castclass gives the returned object the declared class type; an object of another
            // type raises InvalidCastException when the generated code runs.
            ilGen.Emit(OpCodes.Castclass, lvClassType);
            if (index == 0)
            {
                GenerateClass.GenBestStloc(ilGen, GenerateLVClient.ReturnLocation);
            }
            else
            {
                ilGen.Emit(GetStoreInstruction());
            }
        }

        public override void GenParameterIn(ILGenerator ilGen)
        {
            GenerateClass.GenBestLdloc(ilGen, GenerateLVClient.EntryPointDataSpaceLocation);
            // Ref parameters are dereferenced so the object, not its address, is passed.
            GenerateClass.GenBestLdarg(ilGen, index - 1);
            if (this.IsRef)
            {
                ilGen.Emit(GetLoadInstruction());
            }
            GenerateClass.GenBestLdc_I4(ilGen, viParam.inputIndex);
            // As on the output side, the cached LVClient field follows the input index as the
            // final argument.
            ilGen.Emit(OpCodes.Ldsfld, GenerateLVClient.GenerateLVClient.GetCachedField("LVClient"));
            ilGen.Emit(OpCodes.Call, typeof(Interop.DataMarshal).GetMethod("MarshalInput" + GetMarshalMethodSuffix()));
        }

        protected override OpCode GetLoadInstruction()
        {
            return OpCodes.Ldind_Ref;
        }

        protected override OpCode GetStoreInstruction()
        {
            return OpCodes.Stind_Ref;
        }

        protected override string GetMarshalMethodSuffix()
        {
            return "LVClass";
        }
    }
}
