/*
 * Base of every parameter kind. It holds the VI parameter's metadata and emits the IL that
 * marshals one parameter into the VI data space before the call and back out after it. The work
 * goes through DataMarshal methods named "MarshalInput" or "MarshalOutput" plus a suffix that each
 * subclass supplies. Subclasses also supply the raw .NET type and the indirect load and store
 * opcodes used for by-ref arguments.
 */
using System;
using System.Reflection;
using System.Reflection.Emit;
using NationalInstruments.LabVIEW.VIParser;
using NationalInstruments.LabVIEW.Interop;

namespace NationalInstruments.LabVIEW.Generator.GenerateParameter
{
    abstract class GenerateParameterBase
    {
        #region class implementation
        internal GenerateLVClientExportVIClass GenerateLVClient;
        internal VIPParamInfo viParam;
        /// <summary>
        /// 0 means the return value; n ≥ 1 is the DefineParameter position, and the IL argument
        /// loaded is index - 1.
        /// </summary>
        internal int index;
        internal Ast astType;

        public abstract Type GetRawDotNetType();
        protected abstract string GetMarshalMethodSuffix();
        protected abstract OpCode GetLoadInstruction();
        protected abstract OpCode GetStoreInstruction();

        /// <summary>
        /// True for in/out and out parameters other than the return value; these are typed by-ref,
        /// so their IL arguments are managed pointers.
        /// </summary>
        public bool IsRef
        {
            get
            {
                return viParam != null &&
                    index > 0 && // Return values are never passed by ref, even if they are logically passed by reference such as a cluster.
                    (viParam.direction == ExportParameterDirection.DirectionInOut ||
                    viParam.direction == ExportParameterDirection.DirectionOut);
            }
        }

        public bool IsOut
        {
            get
            {
                return IsRef && viParam.direction == ExportParameterDirection.DirectionOut;
            }
        }

        internal Type GetDotNetType()
        {
            Type type = GetRawDotNetType();

            return (type != null && IsRef) ? type.MakeByRefType() : type;
        }
        #endregion

        public virtual void UpdateGenParam() { } // For cluster types only.

        public void Define(MethodBuilder methodBuilder)
        {
            if (GetDotNetType() == null)
            {
                // Skip optional out parameters that are now out of date.
                return;
            }

            ParameterAttributes paramAttr = ParameterAttributes.None;
            if (IsOut)
            {
                paramAttr = ParameterAttributes.Out;
            }

            // In compatibility mode the parameter is named by DotNETName; otherwise it gets a
            // variable name built from FieldName.
            if (BuildConfig.UseLV2011Compatibility)
            {
                methodBuilder.DefineParameter(index, paramAttr, viParam.DateType.DotNETName);
            }
            else
            {
                methodBuilder.DefineParameter(index, paramAttr, NameValidator.GetVariableName(viParam.DateType.FieldName));
            }
        }

        public virtual void GenParameterIn(ILGenerator ilGen)
        {
            GenerateClass.GenBestLdloc(ilGen,GenerateLVClient.EntryPointDataSpaceLocation);
            if (IsRef)
            {
                ilGen.Emit(GetLoadInstruction());
            }
            GenerateClass.GenBestLdarg(ilGen, index - 1);
            GenerateClass.GenBestLdc_I4(ilGen, viParam.inputIndex);
            // GetMethod gets only a name here, so the DataMarshal method must not be overloaded,
            // or the lookup throws AmbiguousMatchException.
            ilGen.Emit(OpCodes.Call, typeof(DataMarshal).GetMethod(String.Concat("MarshalInput", GetMarshalMethodSuffix())));
        }

        internal virtual void GenParameterOut(ILGenerator ilGen)
        {
            // Pushing the argument before the call lets the store after it write the marshalled
            // value through the by-ref pointer; the return value goes to the return local instead.
            if (IsRef || IsOut)
            {
                GenerateClass.GenBestLdarg(ilGen, index - 1);
            }
            GenerateClass.GenBestLdloc(ilGen,GenerateLVClient.EntryPointDataSpaceLocation);
            GenerateClass.GenBestLdc_I4(ilGen, viParam.outputIndex);
            ilGen.Emit(OpCodes.Call, typeof(DataMarshal).GetMethod(String.Concat("MarshalOutput", GetMarshalMethodSuffix())));

            if (this.index == 0)
            {
                GenerateClass.GenBestStloc(ilGen, GenerateLVClient.ReturnLocation);
            }
            else
            {
                ilGen.Emit(this.GetStoreInstruction());
            }

        }
    }
}
