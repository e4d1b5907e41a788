/*
 * Emits IL that moves LabVIEW waveform values between the arguments of a generated .NET method and
 * a VI's data space. The MDTFlavor given at construction picks both the .NET waveform type and the
 * DataMarshal method suffix. GenParameterIn pushes the data-space local, the argument and the
 * input index, then calls MarshalInput. GenParameterOut calls MarshalOutput with the output index
 * and stores the result in the return local or through the argument.
 */
namespace NationalInstruments.LabVIEW.Generator.GenerateParameter
{
    using System;
    using System.Reflection;
    using System.Reflection.Emit;
    using NationalInstruments.LabVIEW.Interop;
    using Exceptionstrings = NationalInstruments.LabVIEW.Generator.Exceptionstrings;
    using NationalInstruments.LabVIEW.VIParser;

    internal sealed class GenVIParamWaveform : GenerateParameterStructType
    {
        /// <summary>
        /// Set once in the constructor. Both switches below cover the same fourteen flavors, and
        /// any other value throws VIAssemblyException.
        /// </summary>
        private MDTFlavor InstanceType;

        public GenVIParamWaveform(MDTFlavor type)
            : base()
        {
            InstanceType = type;
        }

        /// <summary>
        /// The returned type serves as the IL type token and as the source of the generic arguments
        /// for the waveform marshal methods.
        /// </summary>
        public override Type GetRawDotNetType()
        {
            switch (InstanceType)
            {
                case MDTFlavor.MDTFlavorDigitalTable:
                    return typeof(DigitalTable);
                case MDTFlavor.MDTFlavorDigitalWaveform:
                    return typeof(DigitalWaveform);
                case MDTFlavor.MDTFlavorDouble:
                    return typeof(DoubleWaveform);
                case MDTFlavor.MDTFlavorInt16:
                    return typeof(I16Waveform);
                case MDTFlavor.MDTFlavorInt32:
                    return typeof(I32Waveform);
                case MDTFlavor.MDTFlavorInt64:
                    return typeof(I64Waveform);
                case MDTFlavor.MDTFlavorInt8:
                    return typeof(I8Waveform);
                case MDTFlavor.MDTFlavorSingle:
                    return typeof(SingleWaveform);
                case MDTFlavor.MDTFlavorUInt16:
                    return typeof(U16Waveform);
                case MDTFlavor.MDTFlavorUInt8:
                    return typeof(U8Waveform);
                case MDTFlavor.MDTFlavorUInt64:
                    return typeof(U64Waveform);
                case MDTFlavor.MDTFlavorUInt32:
                    return typeof(U32Waveform);
                case MDTFlavor.MDTFlavorComplexDouble:
                    return typeof(ComplexDoubleWaveform);
                case MDTFlavor.MDTFlavorComplexSingle:
                    return typeof(ComplexSingleWaveform);
            }
            throw new VIAssemblyException(Exceptionstrings.DataTypeNotSupport);
        }

        public override void GenParameterIn(ILGenerator ilGen)
        {
            GenerateClass.GenBestLdloc(ilGen, GenerateLVClient.EntryPointDataSpaceLocation);
            if (IsRef)
            {
                ilGen.Emit(OpCodes.Ldobj, GetRawDotNetType());
            }
            // The argument comes from slot index - 1; index 0 is handled as the return value in
            // GenParameterOut.
            GenerateClass.GenBestLdarg(ilGen, index - 1);
            GenerateClass.GenBestLdc_I4(ilGen, viParam.inputIndex);

            MethodInfo methodInfo = null;
            // The two digital types use non-generic overloads, so they are looked up by the exact
            // (IntPtr, waveform, int) signature.
            if (InstanceType == MDTFlavor.MDTFlavorDigitalTable || InstanceType == MDTFlavor.MDTFlavorDigitalWaveform)
            {
                methodInfo = typeof(DataMarshal).GetMethod("MarshalInput" + GetMarshalMethodSuffix(), new Type[] { typeof(IntPtr), this.GetRawDotNetType(), typeof(int) });
            }
            else
            {
                // All other flavors share one generic MarshalInputWaveform. It is instantiated
                // with the element type of the first generic argument of the raw type's base type,
                // which assumes that argument is an array type T[] and passes T.
                methodInfo = typeof(DataMarshal).GetMethod("MarshalInput" + GetMarshalMethodSuffix());
                methodInfo = methodInfo.MakeGenericMethod(new Type[] { GetRawDotNetType().BaseType.GetGenericArguments()[0].GetElementType() });
            }
            ilGen.Emit(OpCodes.Call, methodInfo);
        }

        internal override void GenParameterOut(ILGenerator ilGen)
        {
            // For ref and out parameters the destination argument is pushed before the call, so
            // the final Stobj can store through it.
            if (IsRef || IsOut)
            {
                GenerateClass.GenBestLdarg(ilGen, index - 1);
            }
            GenerateClass.GenBestLdloc(ilGen, GenerateLVClient.EntryPointDataSpaceLocation);
            GenerateClass.GenBestLdc_I4(ilGen, viParam.outputIndex);

            MethodInfo methodInfo = null;
            if (InstanceType == MDTFlavor.MDTFlavorDigitalTable || InstanceType == MDTFlavor.MDTFlavorDigitalWaveform)
            {
                // The digital output overloads take only the data-space pointer and the output
                // index.
                methodInfo = typeof(DataMarshal).GetMethod("MarshalOutput" + GetMarshalMethodSuffix(), new Type[] { typeof(IntPtr), typeof(int) });
            }
            else
            {
                methodInfo = typeof(DataMarshal).GetMethod("MarshalOutput" + GetMarshalMethodSuffix());
                // Generic output marshalling takes the element type and the waveform type itself:
                // for example, a base-type argument T[] with raw type W gives
                // MarshalOutputWaveform<T, W>.
                methodInfo = methodInfo.MakeGenericMethod(new Type[] { GetRawDotNetType().BaseType.GetGenericArguments()[0].GetElementType(), GetRawDotNetType() });
            }
            ilGen.Emit(OpCodes.Call, methodInfo);
            // When the parameter's data type is a specific refnum, the marshalled value's cookie
            // field is read and passed to the int constructor of the matching refnum type.
            AstSpecificReferenceNumber asRefNum = viParam.DateType as AstSpecificReferenceNumber;
            if (asRefNum != null)
            {
                Type op_Type = new GenerateParameterSpecificReferenceNumber(asRefNum.RefClassString).GetRawDotNetType();
                FieldInfo fieldInfo = typeof(NationalInstruments.LabVIEW.Refnums.LVBaseRefnum).GetField("cookie");
                ilGen.Emit(OpCodes.Ldfld, fieldInfo);
                ConstructorInfo constructorInfo = op_Type.GetConstructor(new Type[] { typeof(int) });
                ilGen.Emit(OpCodes.Newobj, constructorInfo);
            }

            // Index 0 is the return value and goes to the return local; any other index stores
            // through the address pushed first.
            if (index == 0)
            {
                GenerateClass.GenBestStloc(ilGen, GenerateLVClient.ReturnLocation);
            }
            else
            {
                ilGen.Emit(OpCodes.Stobj, GetRawDotNetType());
            }
        }

        /// <summary>
        /// The two digital flavors get their own suffixes, and all twelve numeric and complex
        /// flavors share Waveform.
        /// </summary>
        protected override string GetMarshalMethodSuffix()
        {
            switch (InstanceType)
            {
                case MDTFlavor.MDTFlavorDigitalTable:
                    return "DigitalTable";
                case MDTFlavor.MDTFlavorDigitalWaveform:
                    return "DigitalWaveform";
                case MDTFlavor.MDTFlavorDouble:
                case MDTFlavor.MDTFlavorInt16:
                case MDTFlavor.MDTFlavorInt32:
                case MDTFlavor.MDTFlavorInt64:
                case MDTFlavor.MDTFlavorInt8:
                case MDTFlavor.MDTFlavorSingle:
                case MDTFlavor.MDTFlavorUInt16:
                case MDTFlavor.MDTFlavorUInt32:
                case MDTFlavor.MDTFlavorUInt64:
                case MDTFlavor.MDTFlavorUInt8:
                case MDTFlavor.MDTFlavorComplexSingle:
                case MDTFlavor.MDTFlavorComplexDouble:
                    return "Waveform";
            }
            throw new VIAssemblyException(Exceptionstrings.DataTypeNotSupport);
        }
    }
}
