/*
 * Handles a LabVIEW array parameter whose .NET type is an array of its element parameter's type,
 * and emits the IL that moves it into and out of the VI data space. Input calls DataMarshal's
 * GetDataPointerWithTDRForArrayIn2 and InitMarshalArrayIn. Unless a built-in one-dimensional path
 * covers the element type, it then calls a marshal method for that element type, fetched from or
 * generated by the client's array class. Output takes a pointer from GetDataPointerForArrayOut,
 * converts it with a generated output marshal method, and stores the cast array.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Reflection.Emit;
using NationalInstruments.LabVIEW.Interop;
using NationalInstruments.LabVIEW.VIParser;

namespace NationalInstruments.LabVIEW.Generator.GenerateParameter
{
    sealed class GenerateParameterArray : GenerateParameterRefType
    {
        public GenerateParameterBase nestedType;
        internal int[] dimensions;
        #region class impl
        public override Type GetRawDotNetType()
        {
            // The element gets this parameter's client before its type is read, because a cluster
            // element generates its type through that client.
            nestedType.GenerateLVClient = this.GenerateLVClient;
            // MakeArrayType() gives a zero-based vector such as double[], which MakeArrayType(1)
            // would not; two dimensions give double[,].
            if (dimensions.Length == 1)
            {
                return this.nestedType.GetRawDotNetType().MakeArrayType();
            }
            return this.nestedType.GetRawDotNetType().MakeArrayType(dimensions.Length);
        }

        protected override string GetMarshalMethodSuffix()
        {
            return "Array";
        }

        public override void GenParameterIn(ILGenerator ilGen)
        {
            Type arrayElementType = this.nestedType.GetDotNetType();
            bool needToLoadArray = true;
            // Each call declares fresh locals, so every array parameter in the emitted method gets
            // its own pointer and list slots.
            int LocalIndexOfFlatPinptr = ilGen.DeclareLocal(typeof(IntPtr)).LocalIndex; //LOCAL 1
            int refnumListLocalIndex = ilGen.DeclareLocal(typeof(List<int>)).LocalIndex;
            
            // A one-dimensional array of an element type that has a built-in input marshal needs
            // no later marshal call, so the array is not pushed ahead of time.
            if (GenerateLVClient.GenerateLVClient.GenArrayClass.HasMarshalInFuncFor1DArray(arrayElementType) && dimensions.Length == 1)
            {
                needToLoadArray = false;
            }

            if (needToLoadArray)
            {
                // When a marshal method will run, the array is pushed here, before the values that
                // the following calls leave on the stack.
                GenerateClass.GenBestLdarg(ilGen, index - 1);
            }
            GenerateClass.GenBestLdloc(ilGen, GenerateLVClient.EntryPointDataSpaceLocation);
            if (IsRef)
            {
                ilGen.Emit(this.GetLoadInstruction());
            }
            GenerateClass.GenBestLdarg(ilGen, index - 1);
            GenerateClass.GenBestLdc_I4(ilGen, viParam.inputIndex);
            // Element size and alignment come from the array type's element type together with the
            // element's AST.
            GenerateClass.GenBestLdc_I4(ilGen, GenerateClass.GetCachedSizeOfType(this.GetRawDotNetType().GetElementType(), this.nestedType.astType));
            GenerateClass.GenBestLdc_I4(ilGen, GenerateClass.GetCachedAlignmentSize(this.GetRawDotNetType().GetElementType(), this.nestedType.astType));
            
            ilGen.Emit(OpCodes.Ldloca, LocalIndexOfFlatPinptr);
            ilGen.Emit(OpCodes.Call, typeof(DataMarshal).GetMethod("GetDataPointerWithTDRForArrayIn2"));

            GenerateClass.GenBestLdarg(ilGen, index - 1);
            GenerateClass.GenBestLdc_I4(ilGen, (int)GenerateLVClient.GenerateLVClient.GenArrayClass.GetMarshalTypeFor1DArray(nestedType.GetRawDotNetType()));
            ilGen.Emit(OpCodes.Call, typeof(DataMarshal).GetMethod("InitMarshalArrayIn"));

            if (!needToLoadArray)
            {
                ilGen.Emit(OpCodes.Pop); //throw away the handle
                return;
            }
			
            // Marshal methods are looked up by element type and AST; a missing one is generated
            // now.
            MethodBuilder marshalMethod = GenerateLVClient.GenerateLVClient.GenArrayClass.GetInputArrayMarshalMethodBuilderObj(arrayElementType, this.nestedType.astType);
            if (marshalMethod == null)
            {
                marshalMethod = GenerateLVClient.GenerateLVClient.GenArrayClass.GenerateArrayMarshalMethodIn(arrayElementType, this.nestedType as GenerateParameterArray);
            }

            // Cluster and .NET refnum elements also get the cookie list. Cluster elements further
            // get the flat pointer and a new List<int> held in the refnum list local.
            if (this.nestedType.astType is AstCluster || this.nestedType.astType is AstDotNetReferenceNumber)
            {
                GenerateClass.GenBestLdloc(ilGen, GenerateLVClient.CookieListLocation);
            }

            if (this.nestedType.astType is AstCluster)
            {
                ilGen.Emit(OpCodes.Newobj, typeof(List<int>).GetConstructor(Type.EmptyTypes));
                ilGen.Emit(OpCodes.Stloc, refnumListLocalIndex);
                GenerateClass.GenBestLdloc(ilGen, LocalIndexOfFlatPinptr);
                GenerateClass.GenBestLdloc(ilGen, refnumListLocalIndex);
            }

            ilGen.Emit(OpCodes.Call, marshalMethod);

        }

        internal override void GenParameterOut(ILGenerator ilGen)
        {
            int LocalIndexOfFlatPinptr = ilGen.DeclareLocal(typeof(IntPtr)).LocalIndex; //LOCAL 1
            // For by-ref or out parameters the argument, a managed pointer, is pushed first so
            // that the store at the end writes through it.
            if (IsRef || IsOut)
            {
                GenerateClass.GenBestLdarg(ilGen, index - 1);
            }
            GenerateClass.GenBestLdloc(ilGen, GenerateLVClient.EntryPointDataSpaceLocation);
            GenerateClass.GenTypeof(ilGen, this.GetRawDotNetType());
            GenerateClass.GenBestLdc_I4(ilGen, viParam.outputIndex);
            ilGen.Emit(OpCodes.Call, typeof(DataMarshal).GetMethod("GetDataPointerForArrayOut"));

            ilGen.Emit(OpCodes.Stloc_S, LocalIndexOfFlatPinptr);
            
            MethodBuilder marshalMethod = GenerateLVClient.GenerateLVClient.GenArrayClass.GetOutputArrayMarshalMethodBuilderObj(nestedType.GetDotNetType(), nestedType.astType);
            if (marshalMethod == null)
            {
                marshalMethod = GenerateLVClient.GenerateLVClient.GenArrayClass.GenerateArrayMarshalMethodOut(nestedType.GetDotNetType(), this);
            }

            ilGen.Emit(OpCodes.Ldloc, LocalIndexOfFlatPinptr);
            GenerateClass.GenTypeof(ilGen, this.GetRawDotNetType());
            ilGen.Emit(OpCodes.Call, marshalMethod);
            // The marshal result is cast to the exact array type, then stored in the return local
            // for index 0 or through the argument with Stind_Ref.
            ilGen.Emit(OpCodes.Castclass, this.GetRawDotNetType());
            if (this.index == 0)
            {
                GenerateClass.GenBestStloc(ilGen, GenerateLVClient.ReturnLocation);
            }
            else
            {
                ilGen.Emit(this.GetStoreInstruction());
            }
            
        }


        #endregion
    }
}
