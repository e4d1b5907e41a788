using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection.Emit;
using System.Reflection;
using System.Runtime.InteropServices;
using NationalInstruments.LabVIEW.Interop;
using NationalInstruments.LabVIEW.Generator.GenerateParameter;
using NationalInstruments.LabVIEW.VIParser;
using System.Collections;

namespace NationalInstruments.LabVIEW.Generator
{
    /// <summary>
    /// Generated a class that stores all the Method Builder Object for Array Marhsalling Method.
    /// </summary>
    sealed class GenArrayDataMarshalMethods : GenerateClass
    {
        internal GenLVClientClass GenerateLVClient;

        private GenTypeForVIParam generateType;


        private Dictionary<string, MethodBuilder> inArrayField = new Dictionary<string, MethodBuilder>();

        private Dictionary<string, MethodBuilder> outArrayField = new Dictionary<string, MethodBuilder>();

        internal GenArrayDataMarshalMethods(GenLVClientClass genLVClient)
            : base(genLVClient.ModuleBuilder, genLVClient.TargetNameSpace, "ArrayMarshalMethods", TypeAttributes.Sealed | TypeAttributes.BeforeFieldInit, genLVClient.NeedGenLVClass)
        {
            GenerateLVClient = genLVClient;
            generateType = new GenTypeForVIParam();
        }

        /// <summary>
        /// Get the dictionary key of the marshal method for an array element type
        /// </summary>
        /// <param name="arrayElementType">element type</param>
        /// <param name="astType">element ast type</param>
        private string GetKeyForMarshalMethod(Type arrayElementType, Ast astType)
        {
            string typeName=GetTypeName(arrayElementType,astType);
            string keyName;
            // Waveform subclasses and clusters share one type name, so their CLR type name is used
            // as the key to keep distinct types apart. All other element types are keyed by their
            // type name.
            if ((arrayElementType.BaseType != null) && ((arrayElementType.BaseType.IsGenericType) && (arrayElementType.BaseType.GetGenericTypeDefinition() == typeof(Waveform<>))) || (typeName == "Cluster"))
            {
                keyName = arrayElementType.Name;
            }
            else
            {
                keyName = typeName;
            }
            return keyName;
        }
        /// <summary>
        /// Add input array marshal method builder object by method builder object
        /// </summary>
        /// <param name="arrayElementType">element type </param>
        /// <param name="marshalInMethod">MethodBuilder Object</param>
        public void AddMarshalMethodInInfo(Type arrayElementType, Ast astType, MethodBuilder marshalInMethod)
        {
            // Dictionary.Add throws on a duplicate key. Callers check ContainsKey with the same
            // key first.
            inArrayField.Add(GetKeyForMarshalMethod(arrayElementType, astType), marshalInMethod);
        }


        /// <summary>
        /// Add an output array marshal method builder object by method builder object
        /// </summary>
        /// <param name="arrayElementType">element type</param>
        /// <param name="astType"> element ast type</param>
        /// <param name="marshalOutMethod">MethodBuilder object</param>
        public void AddMarshalMethodOutInfo(Type arrayElementType, Ast astType, MethodBuilder marshalOutMethod)
        {
            outArrayField.Add(GetKeyForMarshalMethod(arrayElementType, astType), marshalOutMethod);
        }

        /// <summary>
        /// Get the input array marshal method builder object by given parameter
        /// </summary>
        /// <param name="arrayElementType">element type</param>
        /// <param name="astType">element ast tyoe</param>
        public MethodBuilder GetInputArrayMarshalMethodBuilderObj(Type arrayElementType, Ast astType)
        {
            MethodBuilder inputArrayMarshalMethod;
            // Returns null when no method has been registered for the key.
            inArrayField.TryGetValue(GetKeyForMarshalMethod(arrayElementType, astType), out inputArrayMarshalMethod);
            return inputArrayMarshalMethod;
        }

        /// <summary>
        /// Get the output array marshal method builder object by given parameter
        /// </summary>
        /// <param name="arrayElementType">element type </param>
        /// <param name="astType">element ast type</param>
        public MethodBuilder GetOutputArrayMarshalMethodBuilderObj(Type arrayElementType, Ast astType)
        {
            MethodBuilder outputArrayMarshalMethod;
            outArrayField.TryGetValue(GetKeyForMarshalMethod(arrayElementType, astType), out outputArrayMarshalMethod);
            return outputArrayMarshalMethod;
        }
        protected override void DoGeneration()
        {
            GenerateType();
        }

        internal void GenerateType()
        {
            // CreateType seals the type, so every marshal method must already be defined on it
            // before this runs.
            ThisTypeInfo.CreateType();
        }

        /// <summary>
        /// Signed and unsigned types of the same width map to the same kind because only the byte
        /// width matters for the copy. Any other type gives None, which means no fast path exists.
        /// The kind's integer value is emitted as a constant into the output method.
        /// </summary>
        internal DataMarshal.Marshal1DArray GetMarshalTypeFor1DArray(Type eltType)
        {
            if (eltType == typeof(Byte) || eltType == typeof(SByte))
            {
                return DataMarshal.Marshal1DArray.Int8;
            }
            else  if (eltType == typeof(UInt16) || eltType == typeof(Int16))
            {
                return DataMarshal.Marshal1DArray.Int16;
            }
            else  if (eltType == typeof(Int32) || eltType == typeof(UInt32))
            {
                return DataMarshal.Marshal1DArray.Int32;
            }
            else  if (eltType == typeof(Int64) || eltType == typeof(UInt64))
            {
                return DataMarshal.Marshal1DArray.Int64;
            }
            else if (eltType == typeof(Single))
            {
                return DataMarshal.Marshal1DArray.Single;
            }
            else if (eltType == typeof(Double))
            {
                return DataMarshal.Marshal1DArray.Double;
            }
            return DataMarshal.Marshal1DArray.NoMarshal;


        }
        internal bool HasMarshalInFuncFor1DArray(Type eltType)
        {
            return (GetMarshalTypeFor1DArray(eltType) != DataMarshal.Marshal1DArray.NoMarshal);
        }

        internal bool HasMarshalOutFuncFor1DArray(Type eltType)
        {
            return (GetMarshalTypeFor1DArray(eltType) != DataMarshal.Marshal1DArray.NoMarshal);
        }

        /// <summary>
        /// Generate array marshal method for non-scalar data set
        /// </summary>
        /// <param name="exportViInfo">parameter information of the exported VI</param>
        internal void GenerateMethod(VIParameterInformation exportViInfo)
        {
            // Only array-typed parameters get marshal methods. Parameters in any direction other
            // than In or Out are skipped.
            for (int paramIndex = 0; paramIndex < exportViInfo.Parameter.Length; paramIndex++)
            {
                Type currtype = exportViInfo.Parameter[paramIndex].GetRawDotNetType();
                if (currtype != null && currtype.IsArray)
                {
                    if (exportViInfo.Parameter[paramIndex].viParam.direction ==
                                    ExportParameterDirection.DirectionIn)
                    {
                        // Generate all of the marshalling methods for this parameter
                        // Input marshalling might be necessary
                        if (!inArrayField.ContainsKey(GetKeyForMarshalMethod(currtype.GetElementType(),
                            (exportViInfo.Parameter[paramIndex].astType as AstArray).Element )))
                            GenerateArrayMarshalMethodIn(currtype.GetElementType(), exportViInfo.Parameter[paramIndex] as GenerateParameterArray);
                    }
                    else if (exportViInfo.Parameter[paramIndex].viParam.direction ==
                             ExportParameterDirection.DirectionOut)
                    {
                        // Output marshalling might be necessary. The type here is the 
                        // .Net type, it can be SByte, Byte, etc.
                        if (!outArrayField.ContainsKey(GetKeyForMarshalMethod(currtype.GetElementType(),
                            (exportViInfo.Parameter[paramIndex].astType as AstArray).Element)))
                            GenerateArrayMarshalMethodOut(currtype , exportViInfo.Parameter[paramIndex] as GenerateParameterArray);
                    }
                }
            }
        }

        /// <summary>
        /// For non scalar input ,If the LabVIEW data is an array, a handle to a pointer, or a Cluster,
        /// the runtime engine will invoke a marshalling method that recursivly 
        /// calls all "children" marshalling methods.
        /// </summary>
        /// <param name="arrayElementType">ArraElementType is data's type after unwrap the array type. </param>
        /// <param name="paramArray">GenerateParamArray class Object</param>
        internal MethodBuilder GenerateArrayMarshalMethodIn(Type arrayElementType , GenerateParameterArray paramArray)
        {
            //if method already exist.
            if (inArrayField.ContainsKey(GetKeyForMarshalMethod(arrayElementType, paramArray.nestedType.astType)))
                return GetInputArrayMarshalMethodBuilderObj(arrayElementType,paramArray.nestedType.astType);
            string methodName = "";

            // By default the method takes two arguments, the array and the native pointer.
            // Reference-number elements also take a List<int>. Clusters additionally take a layout
            // pointer and a layout list, and the IL below loads these as arguments 2 to 4.
            Type[] inputArrayMethodTypeParam = { typeof(Array) , typeof(IntPtr)};

            if (paramArray.nestedType.astType is AstDotNetReferenceNumber)
            {
                //LabVIEW Control
                inputArrayMethodTypeParam = new Type[3];
                inputArrayMethodTypeParam[0] = typeof(Array); 
                inputArrayMethodTypeParam[1] = typeof(IntPtr);
                inputArrayMethodTypeParam[2] = typeof(List<int>);
            }
            else if (paramArray.nestedType.astType is AstCluster)
            {
                //Cluster  And its memory layout Info
                inputArrayMethodTypeParam = new Type[5];
                inputArrayMethodTypeParam[0] = typeof(Array);
                inputArrayMethodTypeParam[1] = typeof(IntPtr);
                inputArrayMethodTypeParam[2] = typeof(List<int>);
                inputArrayMethodTypeParam[3] = typeof(IntPtr);
                inputArrayMethodTypeParam[4] = typeof(List<int>);

            }



            string elementType = GetTypeName(arrayElementType, paramArray.nestedType.astType) ;
            int alignmentSizeOfElementType = GetCachedAlignmentSize(arrayElementType,paramArray.nestedType.astType);   
            int sizeOfElementType = GetCachedSizeOfType(arrayElementType, paramArray.nestedType.astType);
     
    

            //if element type in array type is wavefrom , use array name as method name to distinguish 
            //different waveform two dimension data. If element type is Cluster ,use it self name.

            if ((arrayElementType.BaseType != null) && ((arrayElementType.BaseType.IsGenericType) && (arrayElementType.BaseType.GetGenericTypeDefinition() == typeof(Waveform<>))) || (elementType == "Cluster"))
             {
                 // Waveform and cluster methods are named after the CLR type so that two such
                 // element types never collide on the same method name. This follows the same rule
                 // as the dictionary key.
                 methodName = "MarshalArrayOf" + arrayElementType.Name;

             }
             else
             {
                 methodName = "MarshalArrayOf" + elementType;
             }

            MethodBuilder nestedArrayMarshalMethod =   ThisTypeInfo.DefineMethod(methodName,
                                        MethodAttributes.FamANDAssem | MethodAttributes.Family |
                                                           MethodAttributes.Static,
                                                           typeof(void), inputArrayMethodTypeParam);

            ILGenerator inputMarshal = nestedArrayMarshalMethod.GetILGenerator();


            //Local function parameter.
            inputMarshal.Emit(OpCodes.Ldarg_0);//Get Parameter "Array"


            // On a 64-bit process, a cluster whose alignment exceeds 4 needs its start rounded to
            // an 8-byte boundary. The rounded pointer is written back into argument 1 before the
            // loop, so the first element and every later one start from the aligned address.
            if (Marshal.SizeOf(typeof(System.IntPtr)) == 8 && elementType == "Cluster" && alignmentSizeOfElementType > 4)
            {
                // if running within a 64-bit environment and alignment size of type is greater than 4
                // we are guaranteed to only be on Mac or Linux. That will mean that we are 
                // aligning on 8-byte boundaries instead of 4-byte boundaries, thus the alignment method
                // needs to be called as part of the function.
                inputMarshal.Emit(OpCodes.Ldarg_1);
                GenBestLdc_I4(inputMarshal, 8);   // hardcode the new alignment size
                inputMarshal.Emit(OpCodes.Call, typeof(DataMarshal).GetMethod("ByteAlignment"));
                inputMarshal.Emit(OpCodes.Starg_S, 1);
            }

            // Use while Loop to get every element from xArray.
            //(IEnumerator e = xArray.GetEumerator(); e.MoveNext())
            WhileLoopGeneratorIn(inputMarshal, arrayElementType, elementType,
                alignmentSizeOfElementType, sizeOfElementType);
            //add method builder to collection.
            AddMarshalMethodInInfo(arrayElementType,paramArray.nestedType.astType,nestedArrayMarshalMethod );
            return nestedArrayMarshalMethod;
        }

        /// <summary>
        /// Generate a while loop in marshal method.
        /// </summary>
        /// <param name="inputMarshal">IL emitter</param>
        /// <param name="arrayElementType">arrayElementType of Array</param>
        /// <param name="elementType">transfored Type</param>
        /// <param name="alignmentSize">algin size in memory</param>
        /// <param name="size">element size</param>
        private void WhileLoopGeneratorIn(ILGenerator inputMarshal, Type arrayElementType, string elementType, int alignmentSize, int size)
        {
            MethodInfo marshalMethod = null;
            int arrayIndex = inputMarshal.DeclareLocal(typeof(Array)).LocalIndex; //LocalBuilder  Object stores array.

            GenBestStloc(inputMarshal, arrayIndex);  //Store reference to xArray.
            string nestingMethodTypeName = "MarshalElement" + elementType;

            int arrIterator = inputMarshal.DeclareLocal(typeof(IEnumerator)).LocalIndex;  //LocalBuild object for xArray.GetEnumerator();.
            Label whileLoopCheck = inputMarshal.DefineLabel(); //Label for head of while loop.
            Label ifFalse = inputMarshal.DefineLabel(); //Label for end of while loop.
            GenBestLdloc(inputMarshal, arrayIndex);

            //(IEnumerator e = xArray.GetEumerator();
            inputMarshal.Emit(OpCodes.Callvirt, typeof(Array).GetMethod("GetEnumerator"));
            GenBestStloc(inputMarshal, arrIterator);  //store it to iterator object's refererence
            // Jumps to the MoveNext test before the first body run. An empty array therefore never
            // enters the body and the method returns at once.
            inputMarshal.Emit(OpCodes.Br_S, ifFalse);

            // begin of while loop
            inputMarshal.MarkLabel(whileLoopCheck);

            // if the type of element in the codition is a cluster
            // The ParameterInfoBuilder code expects the a cluster to be in the form
            // of a value type. An IEnumerator from the array works with the cluster 
            // as a boxed object. Therefore, we need to unbox the cluster.
            if (elementType == "Cluster")
            {
                // LocalBuilder Object for unboxed cluster type.
                int nestCluster = inputMarshal.DeclareLocal(arrayElementType).LocalIndex;
                GenBestLdloc(inputMarshal, arrIterator);

                inputMarshal.Emit(OpCodes.Callvirt, typeof(IEnumerator).GetMethod("get_Current"));
                // The element must be loaded by address further down. It is unboxed into a typed
                // local first, because Ldloca needs a local of the cluster type.
                inputMarshal.Emit(OpCodes.Unbox_Any, arrayElementType); //Get unboxed reference.


                GenBestStloc(inputMarshal, nestCluster); // store element reference

                inputMarshal.Emit(OpCodes.Ldloca, (short)nestCluster); //pass cluster as parametr
                // The pointer argument is passed by address so the element marshal method can
                // advance it. The next iteration then continues where the previous element ended,
                // not from the array start.
                inputMarshal.Emit(OpCodes.Ldarga_S, (byte)1);           //a pointer to marshal data as second param
                // The ErrorCluster marshal method is called with only the cluster and pointer
                // addresses. The memory-layout arguments are pushed for every other cluster and
                // must match the generated cluster method's signature.
                if (arrayElementType != typeof(ErrorCluster))
                {
                    inputMarshal.Emit(OpCodes.Ldarg_S, (byte)4);//fourth param store information about memory layout object
                    // Pushes a 0 entry for this cluster's parent index before the call. The
                    // matching RemoveAt after the call pops it again, so the list length is the
                    // same at the start of every iteration.
                    GenBestLdc_I4(inputMarshal, 0);//Parent's Index within the memory layoutList
                    inputMarshal.Emit(OpCodes.Callvirt, typeof(List<int>).GetMethod("Add"));//mark cluster's parent child tree information

                    inputMarshal.Emit(OpCodes.Ldarg_2);  //helper functions propagate down an object to get
                    inputMarshal.Emit(OpCodes.Ldarg_3); //hold memory layout information for the cluster data, add new param 
                    inputMarshal.Emit(OpCodes.Ldarg_S, (byte)4);//mark cluster's parent child tree information

                    marshalMethod = GenerateLVClient.GetClusterInputMarshalMethod(arrayElementType.Name);
                }
                else
                {
                    // ignore these parameters for the error cluster.
                    marshalMethod = typeof(ErrorCluster).GetMethod(inpClusterMarshalMethodName);
                }
            }
            else
            {
                // Pushes the pointer by reference and the element size ahead of the element
                // itself, to match the argument order of the DataMarshal element methods.
                inputMarshal.Emit(OpCodes.Ldarga_S, (short)1);
                GenBestLdc_I4(inputMarshal, size);


                GenBestLdloc(inputMarshal, arrIterator);
                inputMarshal.Emit(OpCodes.Callvirt, typeof(IEnumerator).GetMethod("get_Current"));


                //Special case for DotNetObject: the LvClient must passed in, becasue one cannot know
                //LvClient information from current type only.

                if (elementType == "DotNetObject")
                {
                    if (arrayElementType.IsValueType)
                    {
                        inputMarshal.Emit(OpCodes.Unbox_Any, typeof(ValueType));
                    }

                    
                    // The client is read from a cached static field at run time, and argument 2 is
                    // passed after it for .NET object elements.
                    inputMarshal.Emit(OpCodes.Ldsfld, (FieldInfo)GenerateLVClient.GetCachedField("LVClient"));
                    inputMarshal.Emit(OpCodes.Ldarg_2);
                }
                else if (arrayElementType.IsValueType)
                 {
                     inputMarshal.Emit(OpCodes.Unbox_Any, arrayElementType);
                 }

                 marshalMethod = typeof(DataMarshal).GetMethod(nestingMethodTypeName);

                 //If we are inputting a  waveform type, it is a generic
                 //method called with the waveform element type.
                 if (elementType == "Waveform")
                 {
                     // Need to get array of numeric type.
                     marshalMethod = marshalMethod.MakeGenericMethod(arrayElementType.BaseType.GetGenericArguments()[0].GetElementType());
                 }

               
            }
            //call marshal Method;
            inputMarshal.Emit(OpCodes.Call, marshalMethod);
            
            
            // If we are an array of Clusters, we need to decrement memory index
            if (elementType == "Cluster" && arrayElementType != typeof(ErrorCluster))
            {
                //decrement memory index from memory layoutlist
                int memoryLayoutIndex = inputMarshal.DeclareLocal(typeof(int)).LocalIndex;
                // Removes the last entry, the one added before the call. For example, with 3
                // entries on entry to the iteration, Add makes 4 and RemoveAt(4 - 1) takes it back
                // to 3. This assumes the callee leaves the list at the length it received.
                inputMarshal.Emit(OpCodes.Ldarg_S, (byte)4);
                inputMarshal.Emit(OpCodes.Callvirt, typeof(List<int>).GetMethod("get_Count"));
                inputMarshal.Emit(OpCodes.Ldc_I4, 1);
                inputMarshal.Emit(OpCodes.Sub);
                GenBestStloc(inputMarshal, memoryLayoutIndex);

                inputMarshal.Emit(OpCodes.Ldarg_S, (byte)4);
                GenBestLdloc(inputMarshal, memoryLayoutIndex);
                inputMarshal.Emit(OpCodes.Callvirt, typeof(List<int>).GetMethod("RemoveAt"));
            }

            // If elem is not empty, continute while loop.
            inputMarshal.MarkLabel(ifFalse);         //check the whileLoop Condition

            GenBestLdloc(inputMarshal, arrIterator);
            inputMarshal.Emit(OpCodes.Callvirt, typeof(IEnumerator).GetMethod("MoveNext"));
            inputMarshal.Emit(OpCodes.Brtrue_S, whileLoopCheck);//if while loop
            inputMarshal.Emit(OpCodes.Ret);
        }

        /// <summary>
        /// For non scalar output,If the LabVIEW data is an array, a handle to a pointer, or a Cluster,
        /// the runtime engine will invoke a marshalling method that recursivly 
        /// calls all "children" marshalling methods and store data in an Array.The Array object is return.
        /// </summary>
        /// <param name="arrayType">.Net array type</param>
        /// <param name="paramArray">GenerateParamArray class Object</param>
        internal MethodBuilder GenerateArrayMarshalMethodOut(Type arrayType, GenerateParameterArray paramArray)
        {
            //import array as IEnumerator and label each element
            Type arrayElementType = arrayType.GetElementType();

            string keyForDictionary =  GetKeyForMarshalMethod(arrayElementType,paramArray.nestedType.astType);

            // An existing method for the same key is reused, so repeated requests define only one
            // method per key.
            if (outArrayField.ContainsKey(keyForDictionary))
                return GetOutputArrayMarshalMethodBuilderObj(arrayElementType,
                         paramArray.nestedType.astType);

            string methodName = "";
            Type[] typeArray = { typeof(IntPtr), typeof(Type) };
            string elementType = arrayElementType.Name;
            int sizeOfElementType = 0;
            elementType = GetTypeName(arrayElementType, paramArray.nestedType.astType);
            sizeOfElementType = GetSizeOfType(arrayElementType, paramArray.nestedType.astType);

            
            if ((arrayElementType.BaseType != null) && ((arrayElementType.BaseType.IsGenericType) && (arrayElementType.BaseType.GetGenericTypeDefinition() == typeof(Waveform<>))) || (elementType == "Cluster"))
            {
                methodName = "MarshalOutArrayOf" + arrayElementType.Name;//for Waveform array and Cluster array

            }
            else
            {
                methodName = "MarshalOutArrayOf" + elementType;
            }

            string nestingMethodTypeName = "MarshalOutput" + elementType + "InArray";
            MethodBuilder nestedArrayMarshalMethod = ThisTypeInfo.DefineMethod(
                methodName,
                MethodAttributes.FamANDAssem | MethodAttributes.Family
                | MethodAttributes.Static,
                typeof(System.Array), typeArray);

            ILGenerator outputMarshal = nestedArrayMarshalMethod.GetILGenerator();
            Label loopCondition = outputMarshal.DefineLabel();
            Label loopBody = outputMarshal.DefineLabel();
            int markerIndex = outputMarshal.DeclareLocal(typeof(int)).LocalIndex;
            int arrayLength = outputMarshal.DeclareLocal(typeof(int)).LocalIndex;
            int arrayIndex = outputMarshal.DeclareLocal(typeof(System.Array)).LocalIndex;
            int intPtrIndex = outputMarshal.DeclareLocal(typeof(IntPtr)).LocalIndex;
            int dimSizeArray = outputMarshal.DeclareLocal(typeof(Int32[])).LocalIndex;
            int clusterSize = outputMarshal.DeclareLocal(typeof(Int32)).LocalIndex;
            int arrayDimension = outputMarshal.DeclareLocal(typeof(Int32)).LocalIndex;

            // try special marshalling methods for arrays of 1D arrays
            bool has1dArrayMarshal = HasMarshalOutFuncFor1DArray(arrayElementType);
            // This flag is written by CreateArrayOut and is read only when a fast path exists.
            int fast1dFlag = outputMarshal.DeclareLocal(typeof(bool)).LocalIndex;

            // Set up constants from LabVIEW
            outputMarshal.Emit(OpCodes.Ldarg_0);
            outputMarshal.Emit(OpCodes.Ldarg_1);
            outputMarshal.Emit(OpCodes.Ldloca_S, intPtrIndex);
            outputMarshal.Emit(OpCodes.Ldloca_S, dimSizeArray);
            outputMarshal.Emit(OpCodes.Ldloca_S, fast1dFlag);
            GenBestLdc_I4(outputMarshal, (int)GetMarshalTypeFor1DArray(arrayElementType));

            // CreateArrayOut builds the result array and fills the pointer, dimension sizes and
            // fast-path flag through their addresses. The 1D marshal kind tells it whether it may
            // copy the whole array directly.
            outputMarshal.Emit(OpCodes.Call, typeof(DataMarshal).GetMethod("CreateArrayOut"));
            GenBestStloc(outputMarshal, arrayIndex);

            Label fastPath = outputMarshal.DefineLabel();
            // The branch is emitted only when the element type has a 1D kind. When the flag comes
            // back true, the array was filled already and the per-element loop is skipped.
            if (has1dArrayMarshal) // need to emit conditional branch to fast path
            {
                GenBestLdloc(outputMarshal, fast1dFlag);
                outputMarshal.Emit(OpCodes.Brtrue, fastPath);
            }

            // Unlike the input path, this test uses the element size rather than its alignment.
            // The pointer is rounded to the pointer size, which is 8 here.
            if (Marshal.SizeOf(typeof(System.IntPtr)) == 8 && elementType == "Cluster" && sizeOfElementType > 4)
            {
                // if running within a 64-bit environment and size of type is greater than 4
                // we are guaranteed to only be on Mac or Linux. That will mean that we are 
                // aligning on 8-byte boundaries instead of 4-byte boundaries, thus the alignment method
                // needs to be called as part of the function.
                GenBestLdloc(outputMarshal, intPtrIndex);
                GenBestLdc_I4(outputMarshal, Marshal.SizeOf(typeof(System.IntPtr)));   // hardcode the new alignment size
                outputMarshal.Emit(OpCodes.Call, typeof(DataMarshal).GetMethod("ByteAlignment"));
                GenBestStloc(outputMarshal, intPtrIndex);
            }

            // Get Array Length for looping and Array's rank 
            GenBestLdloc(outputMarshal, arrayIndex);
            outputMarshal.Emit(OpCodes.Callvirt, typeof(System.Array).GetMethod("get_Length"));
            GenBestStloc(outputMarshal, arrayLength);
            GenBestLdloc(outputMarshal, arrayIndex);
            outputMarshal.Emit(OpCodes.Callvirt, typeof(System.Array).GetMethod("get_Rank"));
            GenBestStloc(outputMarshal, arrayDimension);


            outputMarshal.Emit(OpCodes.Br, loopCondition);//b.Condition

            // Iterator Over Loop and store the result into xArray
            // for (int i=0;i<xArray.Length;i++)
            outputMarshal.MarkLabel(loopBody);          //A.Body
            if (elementType == "Cluster")
            {
                // Local variable to store the index of the current element.
                int elementIndexArray = outputMarshal.DeclareLocal(typeof(Int32[])).LocalIndex;

                GenBestLdloc(outputMarshal, dimSizeArray);
                GenBestLdloc(outputMarshal, dimSizeArray);
                outputMarshal.Emit(OpCodes.Ldlen);
                GenBestLdloc(outputMarshal, markerIndex);
                // Converts the flat loop counter into a per-dimension index array for
                // Array.SetValue. The rank passed is the length of the dimension-size array.
                outputMarshal.Emit(OpCodes.Call, typeof(DataMarshal).GetMethod("InitArrayIndex"));
                GenBestStloc(outputMarshal, elementIndexArray);

                // Local variable to store cluster after unflatten.
                int clusterIndex = outputMarshal.DeclareLocal(arrayElementType).LocalIndex;
                Type[] setValueMethodParamesters = {typeof(Object), typeof(Int32[])};
                Type[] longTypeObj = {typeof(Int64)};
            
                outputMarshal.Emit(OpCodes.Ldloca, clusterIndex);
                GenBestLdloc(outputMarshal, intPtrIndex);
                //All  cluster is supposed to have out method
                 if (arrayElementType != typeof(NationalInstruments.LabVIEW.Interop.ErrorCluster))
                 {
                     outputMarshal.Emit(OpCodes.Call, (MethodInfo) GenerateLVClient.GetClusterOutputMarshalMethod(arrayElementType.Name));
                 }
                 else
                 {
                     outputMarshal.Emit(OpCodes.Call, typeof(ErrorCluster).GetMethod(outClusterMarshalMethodName));                    
                 }
                 // The cluster output method returns the number of native bytes it consumed. The
                 // pointer is advanced by that amount, not by a fixed element size. For example, a
                 // pointer at 0x1000 with 24 bytes consumed becomes 0x1018.
                 GenBestStloc(outputMarshal, clusterSize);

                 // Emit ClusterArray.SetValue(out<clusterName>,elementIndexArray;
                 GenBestLdloc(outputMarshal, arrayIndex);
                 GenBestLdloc(outputMarshal, clusterIndex);
                 outputMarshal.Emit(OpCodes.Box,arrayElementType);
                 GenBestLdloc(outputMarshal, elementIndexArray);
                 outputMarshal.Emit(OpCodes.Call, typeof(System.Array).GetMethod("SetValue", setValueMethodParamesters));

                 // int64 dataPointerInNumOfByte = Pointer.ToInt64()
                 outputMarshal.Emit(OpCodes.Ldloca, intPtrIndex);
                 outputMarshal.Emit(OpCodes.Call, typeof(IntPtr).GetMethod("ToInt64"));

                 // dataPointerInNumOfByte = ptr.ToInt64()+size;
                 GenBestLdloc(outputMarshal, clusterSize);
                 // The size is widened to Int64 so the addition matches the ToInt64 value before
                 // it is turned back into an IntPtr.
                 outputMarshal.Emit(OpCodes.Conv_I8);
                 outputMarshal.Emit(OpCodes.Add);
                 outputMarshal.Emit(OpCodes.Call, typeof(IntPtr).GetMethod("op_Explicit", longTypeObj));
                 GenBestStloc(outputMarshal, intPtrIndex);


            }
            else
            {
                // The pointer is passed by reference so the DataMarshal element method can step it
                // past each element. Index, size and, for .NET objects, the client follow in that
                // callee's argument order.
                outputMarshal.Emit(OpCodes.Ldloca, intPtrIndex);
                GenBestLdloc(outputMarshal, arrayIndex);
                GenBestLdloc(outputMarshal, dimSizeArray);
                GenBestLdloc(outputMarshal, arrayDimension);
                GenBestLdloc(outputMarshal, markerIndex);
                outputMarshal.Emit(OpCodes.Call, typeof(DataMarshal).GetMethod("InitArrayIndex"));
                GenBestLdc_I4(outputMarshal, sizeOfElementType);

                if (elementType=="DotNetObject")
                {
                    outputMarshal.Emit(OpCodes.Ldsfld, (FieldInfo)GenerateLVClient.GetCachedField("LVClient"));
                }

                if (elementType == "Waveform")
                {
                    // Waveform output is generic over both the numeric sample type and the
                    // concrete waveform type, so both are supplied here.
                    outputMarshal.Emit(OpCodes.Call, typeof(DataMarshal).GetMethod(nestingMethodTypeName).MakeGenericMethod(arrayElementType.BaseType.GetGenericArguments()[0].GetElementType(),arrayElementType));
                }
                else
                {
                    outputMarshal.Emit(OpCodes.Call, typeof(DataMarshal).GetMethod(nestingMethodTypeName));
                }
            }
            // Incrementation - - for (int i=0; i<xArray.Length; i++)
            GenBestLdloc(outputMarshal, markerIndex);
            outputMarshal.Emit(OpCodes.Ldc_I4_1);
            outputMarshal.Emit(OpCodes.Add);
            GenBestStloc(outputMarshal, markerIndex);

            // The test runs before the first body, so a zero-length array skips the loop entirely.
            outputMarshal.MarkLabel(loopCondition);     //b.Condition of for loop;
            GenBestLdloc(outputMarshal, markerIndex);
            GenBestLdloc(outputMarshal, arrayLength);
            outputMarshal.Emit(OpCodes.Clt);
            outputMarshal.Emit(OpCodes.Brtrue, loopBody);

            // at the very end, push the array locals onto the top of the 
            // stack.
            if (has1dArrayMarshal)
            {
                // The fast-path label is marked only when a branch to it was emitted. Both paths
                // end by returning the same array local.
                outputMarshal.MarkLabel(fastPath);
            }
            GenBestLdloc(outputMarshal, arrayIndex);

            outputMarshal.Emit(OpCodes.Ret);
            // The method is registered only after its IL is complete. Later requests for the same
            // key return this builder instead of defining a second method.
            AddMarshalMethodOutInfo(arrayElementType, paramArray.nestedType.astType,nestedArrayMarshalMethod);
            return nestedArrayMarshalMethod;
        }

    }

}
