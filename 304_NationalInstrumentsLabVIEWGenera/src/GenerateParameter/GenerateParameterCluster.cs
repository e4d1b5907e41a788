/*
 * Cluster parameter. Its .NET type is generated on first request through the client's
 * GenTypeForVIParam, and its IL hands the value to generated per-cluster marshal methods looked up
 * by that type's simple name. Input boxes the value and gets a data pointer and pin from
 * GetDataPointerWithTDRForStructIn. It then calls the input marshal method with those, the cookie
 * list and a new refnum list. Output takes a pointer from GetDataPointerForStructOut and lets the
 * output marshal method fill the caller's struct in place.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Reflection.Emit;
using NationalInstruments.LabVIEW.Interop;

namespace NationalInstruments.LabVIEW.Generator.GenerateParameter
{
    sealed class GenerateParameterCluster : GenerateParameterStructType
    {
        #region class implementation

        /// <summary>
        /// Set lazily by GetRawDotNetType, and also by GenTypeForVIParam.SetType when a cached
        /// outer type is reused.
        /// </summary>
        internal System.Type DotNetType;

        /// <summary>
        /// Member parameters; UpdateGenParam makes members equal to cached ones share the cached
        /// AST objects.
        /// </summary>
        internal List<GenerateParameterBase> nestedTypes = new List<GenerateParameterBase>();

        public override Type GetRawDotNetType()
        {
            if (DotNetType == null)
            {
                DotNetType = GenerateLVClient.GenType.Generate(this);
            }
            return DotNetType;
        }
        protected override string GetMarshalMethodSuffix()
        {
            return "Cluster";
        }

        public override void UpdateGenParam()
        {
            nestedTypes = GenerateLVClient.GenType.UpdateNestedTypes(this);
        }

        public override void GenParameterIn(ILGenerator ilGen)
        {
            // Three fresh locals per call: the pin that GetDataPointerWithTDRForStructIn writes
            // through its address, the flat data pointer it returns, and the refnum list.
            int LocalIndexOfPin = ilGen.DeclareLocal(typeof(IntPtr)).LocalIndex;
            int LocalIndexOfFlatPinptr = ilGen.DeclareLocal(typeof(IntPtr)).LocalIndex;
            int refnumListLocalIndex = ilGen.DeclareLocal(typeof(List<int>)).LocalIndex;

            if (this.IsRef)
            {
                ilGen.Emit(OpCodes.Ldobj, this.GetRawDotNetType());
            }
            GenerateClass.GenBestLdarg(ilGen, index - 1);
            ilGen.Emit(OpCodes.Box, this.GetRawDotNetType());
            GenerateClass.GenBestLdloc(ilGen, GenerateLVClient.EntryPointDataSpaceLocation);
            GenerateClass.GenBestLdc_I4(ilGen, viParam.inputIndex);
            GenerateClass.GenBestLdc_I4(ilGen, GenerateClass.GetSizeOfType(this.GetRawDotNetType(), this.astType));
            ilGen.Emit(OpCodes.Ldloca, LocalIndexOfPin);
            ilGen.Emit(OpCodes.Call, typeof(DataMarshal).GetMethod("GetDataPointerWithTDRForStructIn"));
            ilGen.Emit(OpCodes.Stloc, LocalIndexOfFlatPinptr);
            ilGen.Emit(OpCodes.Newobj, typeof(List<int>).GetConstructor(Type.EmptyTypes));
            ilGen.Emit(OpCodes.Stloc, refnumListLocalIndex);
            if (this.IsRef)
            {
                ilGen.Emit(OpCodes.Ldobj, this.GetRawDotNetType());
            }
            // The marshal method receives the addresses of the argument and of the flat pointer
            // local rather than their values.
            ilGen.Emit(OpCodes.Ldarga, index - 1);
            ilGen.Emit(OpCodes.Ldloca_S, LocalIndexOfFlatPinptr);
            GenerateClass.GenBestLdloc(ilGen, GenerateLVClient.CookieListLocation);
            GenerateClass.GenBestLdloc(ilGen, LocalIndexOfPin);
            GenerateClass.GenBestLdloc(ilGen, refnumListLocalIndex);

            MethodBuilder mb = GenerateLVClient.GenerateLVClient.GetClusterInputMarshalMethod(this.GetRawDotNetType().Name);
            ilGen.Emit(OpCodes.Call, mb);
        }

        internal override void GenParameterOut(ILGenerator ilGen)
        {
            GenerateClass.GenBestLdloc(ilGen, GenerateLVClient.EntryPointDataSpaceLocation);
            GenerateClass.GenTypeof(ilGen, this.GetRawDotNetType());
            GenerateClass.GenBestLdc_I4(ilGen, viParam.outputIndex);
            ilGen.Emit(OpCodes.Call, typeof(DataMarshal).GetMethod("GetDataPointerForStructOut"));
            int LocalIndexOfFlatPinptr = ilGen.DeclareLocal(typeof(IntPtr)).LocalIndex;

            ilGen.Emit(OpCodes.Stloc_S, LocalIndexOfFlatPinptr);
            int LocalIndexOfExport = ilGen.DeclareLocal(this.GetRawDotNetType()).LocalIndex;
            // A by-ref argument already points at the caller's struct. For the return value, the
            // return local is zero-initialized and its address pushed, so in both cases the
            // marshal method fills the struct in place.
            if (index != 0)
            {
                ilGen.Emit(OpCodes.Ldarg, index - 1);
            }
            else
            {
                ilGen.Emit(OpCodes.Ldloca, GenerateLVClient.ReturnLocation);
                ilGen.Emit(OpCodes.Initobj,this.GetRawDotNetType());
                ilGen.Emit(OpCodes.Ldloca, GenerateLVClient.ReturnLocation);
            }
            GenerateClass.GenBestLdloc(ilGen, LocalIndexOfFlatPinptr);
            MethodBuilder mb = GenerateLVClient.GenerateLVClient.GetClusterOutputMarshalMethod(this.GetRawDotNetType().Name);
            ilGen.Emit(OpCodes.Call, mb);
            // The output marshal method's return value is discarded.
            ilGen.Emit(OpCodes.Pop);
        }
        #endregion
   }
}
