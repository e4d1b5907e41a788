/*
 * Value-type parameters. Input pushes the data space, the argument and the input index, then calls
 * "MarshalInput" plus the suffix, selected by the exact signature (IntPtr, value type, int) so
 * that overloads resolve. Output calls "MarshalOutput" plus the suffix and stores the result with
 * stobj or into the return local. A specific refnum is first rebuilt as its own class.
 */
using System;
using NationalInstruments.LabVIEW.Interop;
using System.Reflection.Emit;
using System.Reflection;
using NationalInstruments.LabVIEW.Refnums;
using NationalInstruments.LabVIEW.VIParser;

namespace NationalInstruments.LabVIEW.Generator.GenerateParameter
{
    abstract class GenerateParameterStructType : GenerateParameterBase
    {
        public override void GenParameterIn(ILGenerator ilGen)
        {
            GenerateClass.GenBestLdloc(ilGen,GenerateLVClient.EntryPointDataSpaceLocation);
            if (IsRef)
            {
                // By-ref value arguments are read with ldobj of the raw type rather than with a
                // subclass's indirect load opcode.
                ilGen.Emit(OpCodes.Ldobj, this.GetRawDotNetType());
            }
            GenerateClass.GenBestLdarg(ilGen, index - 1);
            GenerateClass.GenBestLdc_I4(ilGen, viParam.inputIndex);
            ilGen.Emit(OpCodes.Call, typeof(DataMarshal).GetMethod(String.Concat("MarshalInput", this.GetMarshalMethodSuffix()),
                new Type[] { typeof(IntPtr), this.GetRawDotNetType(), typeof(int) }));
        }

        internal override void GenParameterOut(ILGenerator ilGen)
        {
            if (IsRef || IsOut)
            {
                GenerateClass.GenBestLdarg(ilGen, index - 1);
            }
            GenerateClass.GenBestLdloc(ilGen, GenerateLVClient.EntryPointDataSpaceLocation);
            GenerateClass.GenBestLdc_I4(ilGen, viParam.outputIndex);
            ilGen.Emit(OpCodes.Call, typeof(DataMarshal).GetMethod(String.Concat("MarshalOutput", this.GetMarshalMethodSuffix())));

            AstSpecificReferenceNumber specificRefNum = this.viParam.DateType as AstSpecificReferenceNumber;
            if (specificRefNum != null) {
                // grab the refnum class from the refnum store
                Type refnumClass = (new GenerateParameterSpecificReferenceNumber(specificRefNum.RefClassString)).GetRawDotNetType();
                FieldInfo cookieField = typeof(LVBaseRefnum).GetField("cookie");
                // pull the cookie that got read from labview out of the base refnum and use it to construct the
                // proper refnum subclass
                ilGen.Emit(OpCodes.Ldfld, cookieField);
                ConstructorInfo refnumConstructor = refnumClass.GetConstructor(new Type[] { typeof(int) });
                ilGen.Emit(OpCodes.Newobj, refnumConstructor);

                // from here on out, we will refer to the correct subclass
            }

            // Index 0 stores into the return local; otherwise stobj writes through the argument
            // pointer pushed at the start.
            if (this.index == 0)
            {
                GenerateClass.GenBestStloc(ilGen, GenerateLVClient.ReturnLocation);
            }
            else
            {
                ilGen.Emit(OpCodes.Stobj, GetRawDotNetType());
            }
        }

        /// <summary>
        /// This class's own IL uses ldobj and stobj, so these throw VIAssemblyException unless a
        /// subclass overrides them.
        /// </summary>
        protected override OpCode GetLoadInstruction()
        {
            throw new VIAssemblyException(Exceptionstrings.InvalidFunctionCall);
        }

        protected override OpCode GetStoreInstruction()
        {
            throw new VIAssemblyException(Exceptionstrings.InvalidFunctionCall);
        }
    }
}
