/*
 * Handles parameters whose type is a .NET class or struct exchanged with LabVIEW as a refnum. The
 * type is resolved lazily from the assembly name, or from the assembly path as a fallback, and
 * then cached. GenParameterIn emits code that wraps the argument in a GCHandle and asks the
 * runtime for a refnum for that handle. That code keeps the refnum in a local and marshals it into
 * the data space while adding it to the cookie list. GenRefnumReleaseCode releases that same
 * local, so it must be emitted after GenParameterIn and with the same generator. GenParameterOut
 * reverses the path: refnum out, cookie back to a GCHandle, then the handle's target into the
 * argument or the return local.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.InteropServices;
using NationalInstruments.LabVIEW.Interop;

namespace NationalInstruments.LabVIEW.Generator.GenerateParameter
{
    //********************************NOTE*******************************
    //Currently this class handles the .Net Refnum cases only.
    //If needed in future this class can be improved to generate code to handle non-refnum .Net types
    class GenerateParameterNonPrimDotNetType : GenerateParameterBase
    {
        /// <summary>
        /// The assembly name for Assembly.Load, the full type name, and a file path used only when
        /// loading by name finds no file.
        /// </summary>
        string asmName;
        string typName;
        string asmPath;
        /// <summary>
        /// Resolved type cache; it stays null until resolution succeeds, so a failed attempt is
        /// retried on the next call.
        /// </summary>
        Type type;
        /// <summary>
        /// Index of the local that holds the refnum created in GenParameterIn; GenRefnumReleaseCode
        /// reads it.
        /// </summary>
        int refnumlocalIndx;

        public GenerateParameterNonPrimDotNetType(string assemblyName, string longTypeName, string assemblyPath)
        {
            asmName = assemblyName;
            typName = longTypeName;
            asmPath = assemblyPath;
            type = null;
        }

        public override Type GetRawDotNetType()
        {
            if (type != null)
                return type;

            // GetType is told to throw, so a type missing from a found assembly lands in the
            // general catch and the path is never tried.
            try
            {
                Assembly asm = Assembly.Load(asmName);
                type = asm.GetType(typName, true);
            }
            catch (System.IO.FileNotFoundException)
            {
                // Only a FileNotFoundException from loading by name leads to loading the assembly
                // from its path.
                try
                {
                    type = Assembly.LoadFrom(asmPath).GetType(typName, true);
                }
                catch
                {
                    // Every failure is replaced by one exception naming the parameter's LabVIEW
                    // name; the inner error is not kept.
                    throw (new Exception("Unable to identify/generate type information of a .NET refnum : " + astType.LabVIEWName));
                }
            }
            catch
            {
                throw (new Exception("Unable to identify/generate type information of a .NET refnum : " + astType.LabVIEWName));
            }
            return type;
        }

        protected override string GetMarshalMethodSuffix()
        {
            return "ReferenceNumber";
        }

       
        /// <summary>
        /// Neither opcode hook applies to this type; the methods below emit their own loads and
        /// stores instead.
        /// </summary>
        protected override OpCode GetLoadInstruction()
        {
            throw new VIAssemblyException(Exceptionstrings.InvalidFunctionCall);
        }

        protected override OpCode GetStoreInstruction()
        {
            throw new VIAssemblyException(Exceptionstrings.InvalidFunctionCall);
        }

        public override void GenParameterIn(ILGenerator ilGen)
        {
            try
            {
                //generate code to do the GC.handle.alloc for the Target object
                //store the GC.handle for future to be used to free the object.
                //GCHandle object is reflected to struct<2*i32>. and it is the first element in the dataCBData of the structure (allocated and initialized by marshaller at Init)

                //generate code to get refnum and store it in the location reserved for Refnum (i32) which would be the 2nd element in dataCBData of struct<2*i32>
                LocalBuilder gchandleObjLocalBuilder = ilGen.DeclareLocal(typeof(GCHandle));
                LocalBuilder refnumLocalBuilder = ilGen.DeclareLocal(typeof(Int32));
                // Saved so that the release code can load this same refnum later.
                refnumlocalIndx = refnumLocalBuilder.LocalIndex;

                GenerateClass.GenBestLdarg(ilGen, index - 1);

                // This reads the cached field directly, so GetRawDotNetType must already have
                // resolved the type; value types are boxed because GCHandle.Alloc takes an object.
                if (type.IsValueType)
                {
                    ilGen.Emit(OpCodes.Box, type);
                }

                ilGen.Emit(OpCodes.Call, typeof(GCHandle).GetMethod("Alloc", new Type[] { typeof(object) }));
                GenerateClass.GenBestStloc(ilGen, gchandleObjLocalBuilder.LocalIndex);

                // The delegate instance is pushed before its arguments (LVClient, then the handle
                // as IntPtr), as Invoke on a delegate requires.
                ilGen.Emit(OpCodes.Ldsfld, typeof(LVRuntime).GetField("DNGetRefnumForObjectFunc"));
                ilGen.Emit(OpCodes.Ldsfld, GenerateLVClient.GenerateLVClient.GetCachedField("LVClient"));

                GenerateClass.GenBestLdloc(ilGen, gchandleObjLocalBuilder.LocalIndex);
                ilGen.Emit(OpCodes.Call, typeof(GCHandle).GetMethod("ToIntPtr"));
                ilGen.Emit(OpCodes.Callvirt, typeof(LVRuntime.DNGetRefnumForObject).GetMethod("Invoke"));

                // The Int32 refnum that the runtime returns is kept for marshalling now and for
                // release later.
                GenerateClass.GenBestStloc(ilGen, refnumLocalBuilder.LocalIndex);

                //generate code to marshal the refnum into the data space
                GenerateClass.GenBestLdloc(ilGen, GenerateLVClient.EntryPointDataSpaceLocation);
                GenerateClass.GenBestLdloc(ilGen, refnumLocalBuilder.LocalIndex);
                GenerateClass.GenBestLdc_I4(ilGen, viParam.inputIndex);

                //add the reference to the relavant cookieList of the refnum
                GenerateClass.GenBestLdloc(ilGen, GenerateLVClient.CookieListLocation);

                // The explicit parameter types pick the overload that matches the stack: data
                // space, refnum, input index, cookie list.
                ilGen.Emit(OpCodes.Call, typeof(DataMarshal).GetMethod("MarshalInputReferenceNumber", new Type[] { typeof(IntPtr), typeof(Int32), typeof(int), typeof(System.Collections.Generic.List<Int32>) }));
            }
            catch(Exception e)
            {
                Console.WriteLine(e.Message);
                // The message is printed and the original exception is rethrown with its stack
                // trace intact.
                throw;
            }
        }

        internal override void GenParameterOut(ILGenerator ilGen)
        {
            LocalBuilder refnumLocalBuilder = ilGen.DeclareLocal(typeof(LVReferenceNumber));
            LocalBuilder gcHandleIntPtrLocalBuilder = ilGen.DeclareLocal(typeof(IntPtr));
            LocalBuilder gcHandleObjLocalBuilder = ilGen.DeclareLocal(typeof(GCHandle));
            GenerateClass.GenBestLdloc(ilGen, GenerateLVClient.EntryPointDataSpaceLocation);
            GenerateClass.GenBestLdc_I4(ilGen, viParam.outputIndex);
            // The marshalled LVReferenceNumber is stored in a local so that its address can be
            // taken for the field read.
            ilGen.Emit(OpCodes.Call, typeof(DataMarshal).GetMethod("MarshalOutputReferenceNumber"));
            GenerateClass.GenBestStloc(ilGen, refnumLocalBuilder.LocalIndex);
            ilGen.Emit(OpCodes.Ldsfld, typeof(LVRuntime).GetField("DNGetObjectFromRefnumFunc"));
            ilGen.Emit(OpCodes.Ldsfld, GenerateLVClient.GenerateLVClient.GetCachedField("LVClient"));
            // Ldfld on a struct needs its address, hence Ldloca_S before reading magicCookie.
            ilGen.Emit(OpCodes.Ldloca_S, refnumLocalBuilder);
            ilGen.Emit(OpCodes.Ldfld, typeof(LVReferenceNumber).GetField("magicCookie"));
            ilGen.Emit(OpCodes.Callvirt, typeof(LVRuntime.DNGetObjectFromRefnum).GetMethod("Invoke"));
            GenerateClass.GenBestStloc(ilGen, gcHandleIntPtrLocalBuilder.LocalIndex);

            GenerateClass.GenBestLdloc(ilGen, gcHandleIntPtrLocalBuilder.LocalIndex);
            // The runtime returns the handle as an IntPtr, which FromIntPtr turns back into a
            // GCHandle.
            ilGen.Emit(OpCodes.Call, typeof(GCHandle).GetMethod("FromIntPtr"));
            GenerateClass.GenBestStloc(ilGen, gcHandleObjLocalBuilder.LocalIndex);


            // Both branches leave a store destination on the stack. An argument is loaded at index
            // minus one; for a return value, the return local is first cleared (Initobj or null)
            // and then its address is loaded.
            if (index != 0)
            {
                GenerateClass.GenBestLdarg(ilGen, index - 1);
            }
            else
            {
                if (GetRawDotNetType().IsValueType)
                {
                    ilGen.Emit(OpCodes.Ldloca, GenerateLVClient.ReturnLocation);
                    ilGen.Emit(OpCodes.Initobj, GetRawDotNetType());
                    ilGen.Emit(OpCodes.Ldloca, GenerateLVClient.ReturnLocation);
                }
                else
                {
                    ilGen.Emit(OpCodes.Ldnull);
                    GenerateClass.GenBestStloc(ilGen, GenerateLVClient.ReturnLocation);
                    ilGen.Emit(OpCodes.Ldloca, GenerateLVClient.ReturnLocation);
                }
            }

            //Generate code to unwrap the object from the the gcHandle
            ilGen.Emit(OpCodes.Ldloca_S, gcHandleObjLocalBuilder);
            // get_Target is an instance method on the GCHandle struct, so it is called on the
            // local's address.
            ilGen.Emit(OpCodes.Call, typeof(GCHandle).GetMethod("get_Target"));
            // Reference types are cast and stored with Stind_Ref; value types are unboxed and
            // copied with Stobj.
            if (!this.type.IsValueType)
            {
                ilGen.Emit(OpCodes.Castclass, GetRawDotNetType());
                ilGen.Emit(OpCodes.Stind_Ref);
            }
            else
            {
                ilGen.Emit(OpCodes.Unbox_Any, type);
                ilGen.Emit(OpCodes.Stobj, this.type);
            }
        }

        /// <summary>
        /// This emits the release of the refnum local recorded by GenParameterIn and discards the
        /// Invoke result with Pop, so it is only meaningful in the same method body after that
        /// code.
        /// </summary>
        internal void GenRefnumReleaseCode(ILGenerator ilGen)
        {
            ilGen.Emit(OpCodes.Ldsfld, typeof(LVRuntime).GetField("DNReleaseRefnumFunc"));
            GenerateClass.GenBestLdloc(ilGen, refnumlocalIndx);
            ilGen.Emit(OpCodes.Callvirt, typeof(LVRuntime.DNReleaseRefnum).GetMethod("Invoke"));
            ilGen.Emit(OpCodes.Pop);
        }
    }
}
