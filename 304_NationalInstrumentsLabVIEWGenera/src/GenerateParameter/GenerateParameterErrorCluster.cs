/*
 * Describes an error cluster parameter mapped to Interop.ErrorCluster. The marshal suffix is
 * "ErrorCluster" under LV2011 compatibility and "ErrorClusterNew" otherwise. When
 * BuildConfig.UseVIException is set, GenParameterIn and GenParameterOut emit their own DataMarshal
 * calls; otherwise they defer to GenerateParameterStructType. GenParameterOutNew marshals the
 * cluster out into a freshly declared local and hands that local back to its caller.
 */
using System;
using System.Reflection.Emit;
using NationalInstruments.LabVIEW.Interop;

namespace NationalInstruments.LabVIEW.Generator.GenerateParameter
{
    class GenerateParameterErrorCluster : GenerateParameterStructType
    {
        public override Type GetRawDotNetType()
        {
            return typeof(NationalInstruments.LabVIEW.Interop.ErrorCluster);
        }

        protected override string GetMarshalMethodSuffix()
        {          
            if(BuildConfig.UseLV2011Compatibility)
                return "ErrorCluster";
            else
                return "ErrorClusterNew";
        }

        public override void GenParameterIn(ILGenerator ilGen)
        {
            if (BuildConfig.UseVIException)
            {
                GenerateClass.GenBestLdloc(ilGen, GenerateLVClient.EntryPointDataSpaceLocation);
                GenerateClass.GenBestLdarg(ilGen, index - 1);
                GenerateClass.GenBestLdc_I4(ilGen, viParam.inputIndex);
                // The explicit parameter list selects the overload matching the stack order: data
                // space pointer, the argument, then the input index.
                ilGen.Emit(OpCodes.Call, typeof(Interop.DataMarshal).GetMethod("MarshalInput" + GetMarshalMethodSuffix(), new Type[] { typeof(IntPtr), typeof(ErrorCluster), typeof(int) }));
            }
            else
            {
                base.GenParameterIn(ilGen);
            }
        }

        internal override void GenParameterOut(ILGenerator ilGen)
        {
            if (BuildConfig.UseVIException)
            {
                // For ref or out parameters, the argument address is loaded first, because Stobj
                // needs the destination beneath the value.
                if (this.IsRef || this.IsOut)
                {
                    GenerateClass.GenBestLdarg(ilGen, index - 1);
                }
                GenerateClass.GenBestLdloc(ilGen, GenerateLVClient.EntryPointDataSpaceLocation);
                GenerateClass.GenBestLdc_I4(ilGen, viParam.outputIndex);
                // Unlike the enum path, no Type is passed here; the call takes only the data space
                // pointer and the output index.
                ilGen.Emit(OpCodes.Call, typeof(Interop.DataMarshal).GetMethod("MarshalOutput" + GetMarshalMethodSuffix()));
                if (index == 0)
                {
                    GenerateClass.GenBestStloc(ilGen, GenerateLVClient.ReturnLocation);
                }
                else
                {
                    // Stobj copies the whole ErrorCluster value through the argument's address.
                    ilGen.Emit(OpCodes.Stobj, GetRawDotNetType());
                }
            }
            else
            {
                base.GenParameterOut(ilGen);
            }
        }

        //These genparameterOut() is for NewVIException
        internal LocalBuilder GenParameterOutNew(ILGenerator ilGen)
        {
            // Nothing is read from or written to the arguments here; the marshalled cluster lives
            // only in this new local, which the caller reads through the returned LocalBuilder.
            LocalBuilder errorClusterLocaBuilder = ilGen.DeclareLocal(typeof(ErrorCluster));
            GenerateClass.GenBestLdloc(ilGen, GenerateLVClient.EntryPointDataSpaceLocation);
            GenerateClass.GenBestLdc_I4(ilGen, viParam.outputIndex);
            ilGen.Emit(OpCodes.Call, typeof(Interop.DataMarshal).GetMethod("MarshalOutput" + GetMarshalMethodSuffix()));
            GenerateClass.GenBestStloc(ilGen, errorClusterLocaBuilder.LocalIndex);
            return errorClusterLocaBuilder;
        }

   }
}
