using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using NationalInstruments.LabVIEW.Refnums;

namespace NationalInstruments.LabVIEW.Interop
{
	public static class DataMarshal
	{
		public enum Marshal1DArray
		{
			NoMarshal,
			Int8,
			Int16,
			Int32,
			Int64,
			Single,
			Double
		}

		/// <summary>
		/// Direction of a terminal access. Input also clears the parameter's flags in
		/// MarshalPrefix.
		/// </summary>
		private enum passdi
		{
			Input,
			Output
		}

		/// <summary>
		/// A pointer-sized native block holding zero, used as a "no source data" argument to
		/// CopyDataTDRPtrFunc. It is allocated once in the static constructor and is never freed,
		/// so it stays valid for the life of the process.
		/// </summary>
		static readonly IntPtr _nullHandle;

		/// <summary>
		/// Writes a blittable struct, such as a complex element, directly at data. fDeleteOld is
		/// false, so nothing previously stored at data is released.
		/// </summary>
		private static void MarshalArrayInStruct(object value, IntPtr data)
		{
			Marshal.StructureToPtr(value, data, false);
		}

		#region Marshal input/output data to/from instrument driver memory and .NET types

		#region VI parameter

		/// <summary>
		/// Used to release whatever a native VARIANT owns before its memory block is freed.
		/// </summary>
		[DllImport("oleaut32.dll", SetLastError = true,
				CallingConvention = CallingConvention.StdCall)]
		static extern int VariantClear(IntPtr pvarg);

        static DataMarshal()
		{
			// Must run before any method that passes _nullHandle to native code.
			_nullHandle = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(IntPtr)));
            Marshal.WriteIntPtr(_nullHandle, IntPtr.Zero);
		}

		/// <summary>
		/// Allocate the memory for a .NET array before SetCLNodeJobSpace
		/// </summary>
		/// <param name="entryPointDataSpace">the pointer associated with the dataspace of the node</param>
		/// <param name="value">a .NET array</param>
		/// <param name="terminalIndex">the index of the terminal that corresponds to the array</param>
		/// <param name="lvClientPtr">the pointer to LabVIEW client</param>
		public static void MarshalInputArray(IntPtr entryPointDataSpace, System.Array value,
				int terminalIndex, IntPtr lvClientPtr)
		{
            // Every public entry point rejects a zero dataspace first, because MarshalPrefix
            // dereferences it unconditionally.
            if (entryPointDataSpace == IntPtr.Zero)
				throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);
			if (value == null)
				throw new VIAssemblyException(Exceptionstrings.InvailidInputArray);
			
            // arrayType contains the type info of the array
			IntPtr pdata = IntPtr.Zero;
			IntPtr typeDescriptor = IntPtr.Zero;
			MarshalPrefix(entryPointDataSpace, terminalIndex, passdi.Input, out pdata, out typeDescriptor);
			IntPtr data = System.Runtime.InteropServices.Marshal.ReadIntPtr(pdata);
            Type dataType = value.GetType().GetElementType();

			// Arrays of arrays have no flat native layout here, so they are rejected.
			if (dataType.IsArray)
				throw new VIAssemblyException(Exceptionstrings.CannotSupportRecursiveArray);

			// Handle size is the dimension prefix (one Int32 per rank), aligned to the element
			// size, plus the packed elements. Example: a double[2,3] on 64-bit gives 8, aligned to
			// 8 is 8, plus 6*8 = 56 bytes.
			int dataSize = (ByteAlignment((IntPtr)(value.Rank * Marshal.SizeOf(typeof(Int32))), CalcSize(dataType))).ToInt32() + value.Length * CalcSize(dataType);
			//LVVariant and Digital Waveform are not supported
			if (LVRuntime.DSCheckHandleFunc(data) != 0)
			{
				Marshal.WriteIntPtr(pdata, LVRuntime.DSNewHClrFunc(dataSize));
			}
			else
			{
				int returnstatus = LVRuntime.DSSetHandleSizeFunc(data, dataSize);
				if (returnstatus != 0)
					throw new VIAssemblyException(Exceptionstrings.AllocateMemError);
			}
        }

        /// <summary>
		/// Allocate the memory for a .NET array before SetCLNodeJobSpace
		/// </summary>
		/// <param name="entryPointDataSpace">the pointer associated with the dataspace of the node</param>
		/// <param name="value">a .NET array</param>
		/// <param name="terminalIndex">the index of the terminal that corresponds to the array</param>
        /// <param name="elementSize">the byte size of an element in the .NET array</param>
		/// <returns>The dada space of the terminal at terminalIndex </returns>
		public static IntPtr GetDataPointerForArrayIn(IntPtr entryPointDataSpace, System.Array value,
				int terminalIndex, int elementSize)
		{
            if (entryPointDataSpace == IntPtr.Zero)
				throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);
			if (value == null)
				throw new VIAssemblyException(Exceptionstrings.InvailidInputArray);
			
            IntPtr pdata = IntPtr.Zero;
			IntPtr typeDescriptor = IntPtr.Zero;
			MarshalPrefix(entryPointDataSpace, terminalIndex, passdi.Input, out pdata, out typeDescriptor);
			IntPtr data = System.Runtime.InteropServices.Marshal.ReadIntPtr(pdata);
            Type dataType = value.GetType().GetElementType();

			if (dataType.IsArray)
				throw new VIAssemblyException(Exceptionstrings.CannotSupportRecursiveArray);

			// Array lengths. There must be length for each array dimension.
			int dataSize = (ByteAlignment((IntPtr)(value.Rank * Marshal.SizeOf(typeof(Int32))), elementSize)).ToInt32() + value.Length * elementSize;

            // if input ptr is allocated by the labview caller, then we call CopyDataTDRPtrFun to copy defalut type descriptor from labview
			if (data != IntPtr.Zero)
			{
				int returnstatus = LVRuntime.CopyDataTDRPtrFunc(typeDescriptor, _nullHandle, pdata);
				if (returnstatus != 0)
					throw new VIAssemblyException(Exceptionstrings.AllocateMemError);
			}

            // allocate memory for arrays if arrays are not null
			if (value != null && value.Length != 0)
                AllocateArrayHandle(pdata, value, elementSize);
			else
				System.Runtime.InteropServices.Marshal.WriteIntPtr(pdata, IntPtr.Zero);

            // return the pointer to access the content of the array
			return pdata;
		}

        /// <summary>
		/// Allocate the memory for a .NET array before SetCLNodeJobSpace
		/// </summary>
		/// <param name="entryPointDataSpace">the pointer associated with the dataspace of the node</param>
		/// <param name="value">a .NET array</param>
		/// <param name="terminalIndex">the index of the terminal that corresponds to the array</param>
        /// <param name="elementSize">the byte size of an element in the .NET array</param>
		/// <returns>The dada space of the terminal at terminalIndex </returns>
		public static IntPtr GetDataPointerWithTDRForArrayIn(IntPtr entryPointDataSpace, System.Array value,
				int terminalIndex, int elementSize, ref IntPtr typeDescriptor)
		{
            if (entryPointDataSpace == IntPtr.Zero)
				throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);
			if (value == null)
				throw new VIAssemblyException(Exceptionstrings.InvailidInputArray);
			
            IntPtr pdata = IntPtr.Zero;
			MarshalPrefix(entryPointDataSpace, terminalIndex, passdi.Input, out pdata, out typeDescriptor);
			IntPtr data = System.Runtime.InteropServices.Marshal.ReadIntPtr(pdata);
            Type dataType = value.GetType().GetElementType();

			if (dataType.IsArray)
				throw new VIAssemblyException(Exceptionstrings.CannotSupportRecursiveArray);
			
			// Array lengths. There must be length for each array dimension.
			int dataSize = (ByteAlignment((IntPtr)(value.Rank * Marshal.SizeOf(typeof(Int32))), CalcSize(dataType))).ToInt32() + value.Length * CalcSize(dataType);
			//LVVariant or Digital Waveform are not supported
            // if input ptr is not allocated by the labview caller, then we call DSNewHClrFunc to allocate the memory.
			if (data == IntPtr.Zero)
			{
				Marshal.WriteIntPtr(pdata, LVRuntime.DSNewHClrFunc(dataSize));
			}
			else
			{
				// The runtime resizes the handle by rank and total element count using the
				// descriptor; a nonzero status is treated as an allocation failure.
				int returnstatus = LVRuntime.ResizeArrayFromTDRFunc(pdata, (uint)value.Rank, (uint)value.Length, typeDescriptor);
				if (returnstatus != 0)
					throw new VIAssemblyException(Exceptionstrings.AllocateMemError);
			}
			
            // return the pointer to access the content of the array
			return pdata;
		}

        // this function is very similar to GetDataPointerWithTDRForArrayIn except that it allow a seperate alignment size for the array
        public static IntPtr GetDataPointerWithTDRForArrayIn2(IntPtr entryPointDataSpace, System.Array value,
				int terminalIndex, int elementSize, int alignmentSize, ref IntPtr typeDescriptor)
		{
            if (entryPointDataSpace == IntPtr.Zero)
				throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);
			if (value == null)
				throw new VIAssemblyException(Exceptionstrings.InvailidInputArray);
			
            IntPtr pdata = IntPtr.Zero;
			MarshalPrefix(entryPointDataSpace, terminalIndex, passdi.Input, out pdata, out typeDescriptor);
			IntPtr data = System.Runtime.InteropServices.Marshal.ReadIntPtr(pdata);
            Type dataType = value.GetType().GetElementType();

			if (dataType.IsArray)
				throw new VIAssemblyException(Exceptionstrings.CannotSupportRecursiveArray);
			
			// Array lengths. There must be length for each array dimension.
			int dataSize = (ByteAlignment((IntPtr)(value.Rank * Marshal.SizeOf(typeof(Int32))), alignmentSize)).ToInt32() + value.Length * elementSize;
			//LVVariant or Digital Waveform are not supported
            // if input ptr is not allocated by the labview caller, then we call DSNewHClrFunc to allocate the memory.
			if (data == IntPtr.Zero)
			{
				Marshal.WriteIntPtr(pdata, LVRuntime.DSNewHClrFunc(dataSize));
			}
			else
			{
				int returnstatus = LVRuntime.ResizeArrayFromTDRFunc(pdata, (uint)value.Rank, (uint)value.Length, typeDescriptor);
				if (returnstatus != 0)
					throw new VIAssemblyException(Exceptionstrings.AllocateMemError);
			}
			
            // return the pointer to access the content of the array			
			return pdata;
		}
		/// <summary>
		/// Marshal a .NET array to an array on VI side
		/// </summary>
		/// <param name="entryPointDataSpace">the pointer associated with the dataspace of the node</param>
		/// <param name="arrayType">the type of the .NET array</param>
		/// <param name="terminalIndex">the index of the terminal that corresponds to the array</param>
		/// <param name="lvClientPtr">the pointer to LabVIEW client</param>
		public static Array MarshalOutputArray(IntPtr entryPointDataSpace, System.Type arrayType,
				int terminalIndex, IntPtr lvClientPtr)
		{
            if (entryPointDataSpace == IntPtr.Zero)
				throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);
			if (arrayType == null)
				throw new System.ArgumentNullException("arrayType");
            
			IntPtr pdata = IntPtr.Zero;
			IntPtr typeDescriptor = IntPtr.Zero;
			MarshalPrefix(entryPointDataSpace, terminalIndex, passdi.Output, out pdata, out typeDescriptor);
			System.String assemblyName = System.Reflection.Assembly.GetCallingAssembly().FullName;
			return MarshalArrayOut(arrayType, pdata);
		}

		/// <summary>
		/// Get a pointer to the memory of a .NET array
		/// </summary>
		/// <param name="entryPointDataSpace">the pointer associated with the dataspace of the node</param>
		/// <param name="arrayType">the type of the .NET array</param>
		/// <param name="terminalIndex">the index of the terminal that corresponds to the array</param>
		public static IntPtr GetDataPointerForArrayOut(IntPtr entryPointDataSpace, System.Type arrayType,
				int terminalIndex)
		{
            if (entryPointDataSpace == IntPtr.Zero)
				throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);
			if (arrayType == null)
				throw new System.ArgumentNullException("arrayType");
			
            IntPtr pdata = IntPtr.Zero;
			IntPtr typeDescriptor = IntPtr.Zero;
			MarshalPrefix(entryPointDataSpace, terminalIndex, passdi.Output, out pdata, out typeDescriptor);
			return pdata;
		}


		/// <summary>
		/// Marshal a .NET object to a structure to VI
		/// </summary>
		/// <param name="value">the .NET object value</param>
		/// <param name="entryPointDataSpace">the pointer associated with the dataspace of the node</param>
		/// <param name="terminalIndex">the index of the terminal that corresponds to the structure</param>
        /// <param name="size">the memory size of the structure</param>
		public static IntPtr GetDataPointerForStructIn(object value, IntPtr entryPointDataSpace,
				 int terminalIndex, int size)
		{
            if (entryPointDataSpace == IntPtr.Zero)
				throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);
			
            IntPtr pdata = IntPtr.Zero;
			IntPtr typeDescriptor = IntPtr.Zero;
			MarshalPrefix(entryPointDataSpace, terminalIndex, passdi.Input, out pdata, out typeDescriptor);
			
            // if the object is null, it means then the call does not create or initialize CLN data save for this object, call CopyDefForLVDLLFunc to get default data from LabVIEW
			if (value == null)
			{
				int returnstatus = LVRuntime.CopyDefForLVDLLFunc(entryPointDataSpace, terminalIndex);
				if (returnstatus != 0)
					throw new VIAssemblyException(Exceptionstrings.FailedinCopyDefForLVDLL);
			}
			else
			{
				// Prepare the memory to pass down the default Type Descriptor form LabVIEW
				IntPtr testpdata = LVRuntime.DSNewHClrFunc(CalcSize(value.GetType()));
				// CopyDataTDRPtr copy the default TD from LabVIEW
				int returnstatus = LVRuntime.CopyDataTDRPtrFunc(typeDescriptor, Marshal.ReadIntPtr(testpdata), pdata);
				// The temporary block only carries the source for the copy and is disposed whether
				// or not the copy succeeded.
				LVRuntime.DSDisposeHandleFunc(testpdata);
				if (returnstatus != 0)
					throw new VIAssemblyException(Exceptionstrings.AllocateMemError);

				// If the pdata (with the default TD from LabVIEW) contains handles,
				// DetachHandle allocates memories for the block and class default and 
				// deals with no default values, since allocating the memory does not mean
				// we need to use this memory. We need to release the memory forcibly.
				// TD of non-default(with default TD but no default value) 1D char array and VIRefnum can not be detected by DetachHandle.
				IntPtr handle = Marshal.ReadIntPtr(pdata);
				// DSCheckHandleFunc returns 0 for a valid handle, so a valid handle left at the
				// start of pdata by the default copy is disposed before the caller writes fields.
				if (handle != IntPtr.Zero && LVRuntime.DSCheckHandleFunc(handle) == 0)
				{
					LVRuntime.DSDisposeHandleFunc(handle);
				}

			}

			return pdata;	
		}

        /// <summary>
		/// Marshal a .NET object to a UDT to VI using output type descriptor
		/// </summary>
		/// <param name="value">the .NET object value</param>
		/// <param name="entryPointDataSpace">the pointer associated with the dataspace of the node</param>
		/// <param name="terminalIndex">the index of the terminal that corresponds to the object</param>
        /// <returns>the data space of the UDT</returns>
		/// <remarks>
		/// It assumes each instance of the same struct has same size.
		/// otherwise this shortcut may write boundary of memory block assigned to struct.
		/// </remarks>
		public static IntPtr GetDataPointerWithTDRForStructIn(object value, IntPtr entryPointDataSpace,
				 int terminalIndex, int size, ref IntPtr typeDescriptor)
		{
			if (entryPointDataSpace == IntPtr.Zero)
				throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);

			IntPtr pdata = IntPtr.Zero;
			MarshalPrefix(entryPointDataSpace, terminalIndex, passdi.Input, out pdata, out typeDescriptor);

			// if the object is null, it means then the call does not create or initialize CLN data save for this object,
			// call CopyDefForLVDLLFunc to get default data from LabVIEW
			if (value == null)
			{
				int returnstatus = LVRuntime.CopyDefForLVDLLFunc(entryPointDataSpace, terminalIndex);
				if (returnstatus != 0)
					throw new VIAssemblyException(Exceptionstrings.FailedinCopyDefForLVDLL);
			}

			return pdata;
        }

        /// <summary>
        /// Resize or allocate memory for an array handle that is an element of a UDT class data.
        /// </summary>
        /// <param name="typeDescriptor">The type descriptor for the parameter.</param>
        /// <param name="data">The class data pointer.</param>
        /// <param name="value">The array object.</param>
        /// <param name="elementSize">The size of the .NET array element associated with this array handle.</param>
        /// <param name="indexes">The path to the array from the top-level UDT.</param>
		public static void AllocateOrResizeArrayHandleInStruct(IntPtr typeDescriptor, IntPtr data, Array value,
				int elementSize, List<int> indexes)
		{
            IntPtr arrayHandle = Marshal.ReadIntPtr(data); 
			if (arrayHandle != IntPtr.Zero)
			{
				// Math.Max keeps the allocation at least one Int32 when indexes is empty, so
				// AllocHGlobal never gets zero bytes.
				IntPtr pIndexes = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(int)) * Math.Max(indexes.Count, 1)); // allocate enough memory for an array of integers
				Marshal.Copy(indexes.ToArray(), 0, pIndexes, indexes.Count); // copy the contents of the array into pIndexes
				// The status of the resize is not checked here.
				LVRuntime.ResizeArrayHandleInContainerFunc(typeDescriptor, pIndexes, (uint)indexes.Count, (uint)value.Length, data, (uint)value.Rank);
                Marshal.FreeHGlobal(pIndexes); // free memory
			}
			else
			{
				AllocateArrayHandle(data, value, elementSize);
			}
		}

        /// <summary>
        /// Resize or allocate memory for an array handle that is an element of a UDT class data.
        /// </summary>
        /// <param name="typeDescriptor">The type descriptor for the parameter.</param>
        /// <param name="data">The class data pointer.</param>
        /// <param name="value">The array object.</param>
        /// <param name="elementSize">The size of the .NET array element associated with this array handle.</param>
        /// <param name="alignmentSize">The alignment of the .NET array element associated with this array handle.</param>
        /// <param name="indexes">The path to the array from the top-level UDT.</param>
		public static void AllocateOrResizeArrayHandleInStruct2(IntPtr typeDescriptor, IntPtr data, Array value,
				int elementSize, int alignmentSize, List<int> indexes)
		{
            IntPtr arrayHandle = Marshal.ReadIntPtr(data);
			if (arrayHandle != IntPtr.Zero)
			{
				IntPtr pIndexes = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(int)) * Math.Max(indexes.Count, 1)); // allocate enough memory for an array of integers
				Marshal.Copy(indexes.ToArray(), 0, pIndexes, indexes.Count); // copy the contents of the array into pIndexes
				LVRuntime.ResizeArrayHandleInContainerFunc(typeDescriptor, pIndexes, (uint)indexes.Count, (uint)value.Length, data, (uint)value.Rank);
				Marshal.FreeHGlobal(pIndexes); // free memory
			}
			else
			{
				AllocateArrayHandle2(data, value, elementSize, alignmentSize);
			}
		}

		/// <summary>
		/// Get pointer to a struct data
		/// </summary>
		/// <param name="entryPointDataSpace">the pointer associated with the dataspace of the node</param>
		/// <param name="clusterType">the .NET type of the structure</param>
		/// <param name="terminalIndex">the index of the terminal that corresponds to the structure</param>
		public static IntPtr GetDataPointerForStructOut(IntPtr entryPointDataSpace, System.Type clusterType,
				int terminalIndex)
		{
			if (entryPointDataSpace == IntPtr.Zero)
				throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);
            if (clusterType == null)
                throw new System.ArgumentNullException("clusterType");
			
            return MarshalPrefix(entryPointDataSpace, terminalIndex, passdi.Output);
		}

		/// <summary>
		/// Marshal ErrorCluster in value to the parameter data of the terminalIndex
		/// </summary>
		/// <param name="entryPointDataSpace">the pointer associated with the dataspace of the node</param>
		/// <param name="value">the error cluster</param>
		/// <param name="terminalIndex">the index of the terminal that corresponds to the error cluster</param>
		public static void MarshalInputErrorCluster(IntPtr entryPointDataSpace, ErrorCluster value,
				int terminalIndex)
		{
			if (entryPointDataSpace == IntPtr.Zero)
				throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);
			
            IntPtr pdata = IntPtr.Zero;
			IntPtr typeDescriptor = IntPtr.Zero;
			MarshalPrefix(entryPointDataSpace, terminalIndex, passdi.Input, out pdata, out typeDescriptor);
			MarshalErrorClusterIn(value, pdata);
		}

        /// <summary>
		/// Marshal default value of ErrorCluster to the paramter data of the terminalIndex
		/// </summary>
		/// <param name="entryPointDataSpace">the pointer associated with the dataspace of the node</param>
		/// <param name="terminalIndex">the index of the terminal that corresponds to the error cluster</param>
		public static void MarshalInputErrorCluster(IntPtr entryPointDataSpace,
				int terminalIndex)
		{
            if (entryPointDataSpace == IntPtr.Zero)
				throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);
			
            // Writes default(ErrorCluster): status false, code 0 and a null source, which
            // MarshalStringIn turns into a zero-length string.
            MarshalInputErrorCluster(entryPointDataSpace, default(ErrorCluster), terminalIndex);
        }

        /// <summary>
		/// Read an ErrorCluster from the parameter data of the terminalIndex
		/// </summary>
		/// <param name="entryPointDataSpace">the pointer associated with the dataspace of the node</param>
		/// <param name="terminalIndex">the index of the terminal that corresponds to the error cluster</param>
		public static ErrorCluster MarshalOutputErrorCluster(IntPtr entryPointDataSpace,
				int terminalIndex)
		{
			if (entryPointDataSpace == IntPtr.Zero)
				throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);
			
            IntPtr pdata = MarshalPrefix(entryPointDataSpace, terminalIndex, passdi.Output);
			return MarshalErrorClusterOut(pdata);
		}

        /// <summary>
		/// Create a ErrorCluster from the parameter value of the terminal at terminalIndex
		/// </summary>
		/// <param name="entryPointDataSpace">the pointer associated with the dataspace of the node</param>
		/// <param name="terminalIndex">the index of the terminal that corresponds to the error cluster</param>
        public static ErrorCluster MarshalOutputErrorClusterNew(IntPtr entryPointDataSpace, int terminalIndex)
        {
            if (entryPointDataSpace == IntPtr.Zero)
				throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);
            
            ErrorCluster errorCluster = MarshalOutputErrorCluster(entryPointDataSpace, terminalIndex);
            return errorCluster;
        }

		/// <summary>
		/// Add the REFNUM to the parameter data of the terminal at the terminalIndex
		/// </summary>
		/// <param name="entryPointDataSpace">the pointer associated with the dataspace of the node</param>
		/// <param name="value">the refnum</param>
		/// <param name="terminalIndex">the index of the terminal that corresponds to the refnum</param>
        public static void MarshalInputReferenceNumber(IntPtr entryPointDataSpace, Int32 value, int terminalIndex,
                List<Int32> cookieList)
        {
            MarshalInputReferenceNumber(entryPointDataSpace, new LVReferenceNumber(value), terminalIndex);
            cookieList.Add(value);
        }

        public static void MarshalInputReferenceNumber(IntPtr entryPointDataSpace, LVReferenceNumber value, int terminalIndex)
        {
            if (entryPointDataSpace == IntPtr.Zero)
                throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);

            IntPtr pdata = IntPtr.Zero;
            IntPtr typeDescriptor = IntPtr.Zero;
            MarshalPrefix(entryPointDataSpace, terminalIndex, passdi.Input, out pdata, out typeDescriptor);

            // A valid refnum is copied through the type descriptor from a temporary unmanaged
            // copy; an invalid one makes the runtime write the terminal's default instead.
            if (value.IsValidLVRef())
            {
                // The temporary block is freed on both the failure and the success path.
                IntPtr intPtr1 = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(LVReferenceNumber)));
                Marshal.StructureToPtr(value, intPtr1, false);
                int returnstatus = LVRuntime.CopyDataTDRPtrFunc(typeDescriptor, intPtr1, pdata);
                if (returnstatus != 0)
                {
                    Marshal.FreeHGlobal(intPtr1);
                    throw new VIAssemblyException(Exceptionstrings.FailedinCopyDefForLVDLL);
                }

                Marshal.FreeHGlobal(intPtr1);
            }
            else
            {
                int returnstatus = LVRuntime.CopyDefForLVDLLFunc(entryPointDataSpace, terminalIndex);
                if (returnstatus != 0)
                    throw new VIAssemblyException(Exceptionstrings.FailedinCopyDefForLVDLL);
            }
        }

		/// <summary>
		/// Get the Path to Refnum from terminal at the terminalIndex
		/// </summary>
		/// <param name="entryPointDataSpace"></param>
		/// <param name="typeDescriptor"></param>
		/// <returns>The refnum for the terminal at terminalIndex</returns>
        public static LVReferenceNumber MarshalOutputReferenceNumber(IntPtr entryPointDataSpace,
				int terminalIndex)
		{
            if (entryPointDataSpace == IntPtr.Zero)
				throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);
			
            IntPtr pdata = IntPtr.Zero;
			IntPtr typeDescriptor = IntPtr.Zero;
			MarshalPrefix(entryPointDataSpace, terminalIndex, passdi.Output, out pdata, out typeDescriptor);
            IntPtr pOut = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(LVReferenceNumber)));
            int returnstatus = LVRuntime.CopyDataTDRPtrFunc(typeDescriptor, pdata, pOut);
            if (returnstatus != 0)
            {
                Marshal.FreeHGlobal(pOut);
                throw new VIAssemblyException(Exceptionstrings.FailedinCopyDefForLVDLL);
            }
            LVReferenceNumber refnum = (LVReferenceNumber)(Marshal.PtrToStructure(pOut, typeof(LVReferenceNumber)));

            Marshal.FreeHGlobal(pOut);
            return refnum;
		}

        /// <summary>
        /// Add the Specific Refnum value to the parameter data of the terminal at the terminalIndex
        /// </summary>
        /// <param name="entryPointDataSpace">the pointer associated with the dataspace of the node</param>
        /// <param name="value">the specific refnum</param>
        /// <param name="terminalIndex">the index of the terminal that corresponds to the refnum</param>
        public static void MarshalInputSpecificReferenceNumber(IntPtr entryPointDataSpace, LVBaseRefnum value, int terminalIndex)
        {
            if (entryPointDataSpace == IntPtr.Zero)
                throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);
            // Unlike the LVReferenceNumber overload, a null specific refnum is rejected instead of
            // falling back to the default.
            if (value == null)
                throw new System.ArgumentNullException("value");

            IntPtr pdata = IntPtr.Zero;
            IntPtr typeDescriptor = IntPtr.Zero;
            MarshalPrefix(entryPointDataSpace, terminalIndex, passdi.Input, out pdata, out typeDescriptor);
            if (value.IsValidLVRef())
            {
                // The block is sized by Marshal.SizeOf(LVBaseRefnum), not by the runtime type of
                // value.
                IntPtr intPtr1 = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(LVBaseRefnum)));
                Marshal.StructureToPtr(value, intPtr1, false);
                int returnstatus = LVRuntime.CopyDataTDRPtrFunc(typeDescriptor, intPtr1, pdata);
                if (returnstatus != 0)
                {
                    Marshal.FreeHGlobal(intPtr1);
                    throw new VIAssemblyException(Exceptionstrings.FailedinCopyDefForLVDLL);
                }
                Marshal.FreeHGlobal(intPtr1);
            }
            else
            {
                int returnstatus = LVRuntime.CopyDefForLVDLLFunc(entryPointDataSpace, terminalIndex);
                if (returnstatus != 0)
                    throw new VIAssemblyException(Exceptionstrings.FailedinCopyDefForLVDLL);
            }
        }

        /// <summary>
        /// Get the Path to Refnum from terminal at the terminalIndex
        /// </summary>
        /// <param name="entryPointDataSpace">the pointer associated with the dataspace of the node</param>
        /// <param name="typeDescriptor">The refnum pointer for the terminal at terminalIndex</param>
        /// <returns>The data of the specific refnum for the terminal at terminalIndex</returns>
        public static LVBaseRefnum MarshalOutputSpecificReferenceNumber(IntPtr entryPointDataSpace, int terminalIndex)
        {
            if (entryPointDataSpace == IntPtr.Zero)
                throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);

            IntPtr pdata = IntPtr.Zero;
            IntPtr typeDescriptor = IntPtr.Zero;
            MarshalPrefix(entryPointDataSpace, terminalIndex, passdi.Output, out pdata, out typeDescriptor);
            IntPtr pOut = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(LVBaseRefnum)));
            int returnstatus = LVRuntime.CopyDataTDRPtrFunc(typeDescriptor, pdata, pOut);
            if (returnstatus != 0)
            {
                Marshal.FreeHGlobal(pOut);
                throw new VIAssemblyException(Exceptionstrings.FailedinCopyDefForLVDLL);
            }
            LVBaseRefnum refnum = (LVBaseRefnum)(Marshal.PtrToStructure(pOut, typeof(LVBaseRefnum)));
            Marshal.FreeHGlobal(pOut);
            return refnum;
        }

		/// <summary>
		/// Add the .NET type object to the parameter data of the terminal at the terminalIndex
		/// </summary>
		/// <param name="entryPointDataSpace"></param>
		/// <param name="value"></param>
		/// <param name="terminalIndex"></param>
		public static void MarshalInputEnum32(IntPtr entryPointDataSpace, Enum value,
			int terminalIndex)
		{
			if (entryPointDataSpace == IntPtr.Zero)
				throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);
			
            if (value == null)
				throw new System.ArgumentNullException("value");
		
            IntPtr pdata = MarshalPrefix(entryPointDataSpace, terminalIndex, passdi.Input);
			// Convert.ToInt32 takes the enum's numeric value; a value outside the Int32 range
			// throws OverflowException.
			Marshal.WriteInt32(pdata, Convert.ToInt32(value, System.Globalization.CultureInfo.InvariantCulture));

		}

		/// <summary>
		/// Get the .NET enum type from the parameter data of the terminal at the terminalIndex
		/// </summary>
		/// <param name="entryPointDataSpace"></param>
		/// <param name="terminalIndex"></param>
		/// <param name="typeDescriptor"></param>
		/// <returns></returns>
		public static Enum MarshalOutputEnum32(IntPtr entryPointDataSpace, System.Type enumType,
				int terminalIndex)
		{
			if (entryPointDataSpace == IntPtr.Zero)
				throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);
			if (enumType == null)
				throw new System.ArgumentNullException("enumType");
			
            IntPtr pdata = MarshalPrefix(entryPointDataSpace, terminalIndex, passdi.Output);
			// Enum.ToObject accepts numbers with no named member, so unnamed values come back
			// unchanged.
			return (Enum)Enum.ToObject(enumType, Marshal.ReadInt32(pdata));
		}

		/// <summary>
		/// Add the .NET type object to the parameter data of the terminal at the terminalIndex
		/// </summary>
		/// <param name="entryPointDataSpace"></param>
		/// <param name="value"></param>
		/// <param name="terminalIndex"></param>
		public static void MarshalInputEnum16(IntPtr entryPointDataSpace, Enum value,
				int terminalIndex)
		{
			if (entryPointDataSpace == IntPtr.Zero)
				throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);
			if (value == null)
				throw new System.ArgumentNullException("value");
			
            IntPtr pdata = MarshalPrefix(entryPointDataSpace, terminalIndex, passdi.Input);
			// An enum whose value does not fit Int16 throws OverflowException during the
			// conversion.
			Marshal.WriteInt16(pdata, Convert.ToInt16(value, System.Globalization.CultureInfo.InvariantCulture));
		}

		/// <summary>
		/// Add the .NET type object to the parameter data of the terminal at the terminalIndex
		/// </summary>
		/// <param name="entryPointDataSpace"></param>
		/// <param name="terminalIndex"></param>
		/// <param name="typeDescriptor"></param>
		/// <returns></returns>
		public static Enum MarshalOutputEnum16(IntPtr entryPointDataSpace, System.Type enumType,
				int terminalIndex)
		{
			if (entryPointDataSpace == IntPtr.Zero)
				throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);
			if (enumType == null)
				throw new System.ArgumentNullException("enumType");
			
            IntPtr pdata = MarshalPrefix(entryPointDataSpace, terminalIndex, passdi.Output);
			return (Enum)Enum.ToObject(enumType, Marshal.ReadInt16(pdata));
		}

		/// <summary>
		/// Add the .NET type object to the parameter data of the terminal at the terminalIndex
		/// </summary>
		/// <param name="entryPointDataSpace"></param>
		/// <param name="value"></param>
		/// <param name="terminalIndex"></param>
		public static void MarshalInputEnum8(IntPtr entryPointDataSpace, Enum value,
				int terminalIndex)
		{
			if (entryPointDataSpace == IntPtr.Zero)
				throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);
			if (value == null)
				throw new System.ArgumentNullException("value");
			
            IntPtr pdata = MarshalPrefix(entryPointDataSpace, terminalIndex, passdi.Input);
			// An enum whose value does not fit a byte throws OverflowException during the
			// conversion.
			Marshal.WriteByte(pdata, Convert.ToByte(value, System.Globalization.CultureInfo.InvariantCulture));

		}

		/// <summary>
		/// Add the .NET type object to the parameter data of the terminal at the terminalIndex
		/// </summary>
		/// <param name="entryPointDataSpace"></param>
		/// <param name="terminalIndex"></param>
		/// <param name="typeDescriptor"></param>
		/// <returns></returns>
		public static Enum MarshalOutputEnum8(IntPtr entryPointDataSpace, System.Type enumType,
				int terminalIndex)
		{
			if (entryPointDataSpace == IntPtr.Zero)
				throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);
			if (enumType == null)
				throw new System.ArgumentNullException("enumType");
			
            IntPtr pdata = MarshalPrefix(entryPointDataSpace, terminalIndex, passdi.Output);
			return (Enum)Enum.ToObject(enumType, Marshal.ReadByte(pdata));
		}

		/// <summary>
		/// Add the .NET type object to the parameter data of the terminal at the terminalIndex
		/// </summary>
		/// <param name="entryPointDataSpace"></param>
		/// <param name="value"></param>
		/// <param name="terminalIndex"></param>
		public static void MarshalInputDateTime(IntPtr entryPointDataSpace, DateTime value,
				int terminalIndex)
		{
			if (entryPointDataSpace == IntPtr.Zero)
				throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);
			
            IntPtr pdata = MarshalPrefix(entryPointDataSpace, terminalIndex, passdi.Input);
			MarshalDateTimeIn(value, pdata);
		}

		/// <summary>
		/// Get the .NET type DateTime object from the parameter data of the terminal at the terminalIndex
		/// </summary>
		/// <param name="entryPointDataSpace"></param>
		/// <param name="terminalIndex"></param>
		/// <param name="typeDescriptor"></param>
		/// <returns></returns>
		public static DateTime MarshalOutputDateTime(IntPtr entryPointDataSpace,
				int terminalIndex)
		{
			if (entryPointDataSpace == IntPtr.Zero)
				throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);
			
            IntPtr pdata = MarshalPrefix(entryPointDataSpace, terminalIndex, passdi.Output);
			return MarshalDateTimeOut(pdata);
		}

		/// <summary>
		/// Add the .NET type object to the parameter data of the terminal at the terminalIndex
		/// </summary>
		/// <param name="entryPointDataSpace"></param>
		/// <param name="value"></param>
		/// <param name="terminalIndex"></param>
		public static void MarshalInputVariant(IntPtr entryPointDataSpace, LVVariant value, int terminalIndex)
		{
			if (entryPointDataSpace == IntPtr.Zero)
				throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);
			
            // Both the wrapper and its payload must be non-null, because the payload is converted
            // to a native VARIANT.
            if (value == null || value.value == null)
				throw new System.ArgumentNullException("value");
			
            IntPtr typeDescriptor = IntPtr.Zero;
			
            IntPtr pdata = MarshalPrefix(entryPointDataSpace, terminalIndex, passdi.Input);

			// A zero slot gets a new runtime variant created in place before its data pointer and
			// type are fetched.
			if (Marshal.ReadIntPtr(pdata) == IntPtr.Zero)
			{
				int returnstatus = LVRuntime.LVVariantCreateLVVariantInVariantFunc(pdata);
				if (returnstatus != 0)
					throw new VIAssemblyException(Exceptionstrings.FailedinLVVariantCreateLVVariantInVariant);
			}
			
            IntPtr data = LVRuntime.LVVariantGetDataPtrFunc(Marshal.ReadIntPtr(pdata));
			if (data == IntPtr.Zero)
				throw new VIAssemblyException(Exceptionstrings.FailedinLVVariantGetDataPtr);
			IntPtr LvVariantPtr = LVRuntime.LVVariantGetTypeFunc(Marshal.ReadIntPtr(pdata));
			if (LvVariantPtr == IntPtr.Zero)
				throw new VIAssemblyException(Exceptionstrings.FailedinLVVariantGetType);
			// Calls the three-argument MarshalVariantIn: the payload is converted into the
			// variant's data using the variant's own type.
			MarshalVariantIn(value.value, data, LvVariantPtr);
		}

		/// <summary>
		/// Get the .NET type object from the parameter data of the terminal at the terminalIndex
		/// </summary>
		/// <param name="entryPointDataSpace"></param>
		/// <param name="terminalIndex"></param>
		/// <param name="typeDescriptor"></param>
		/// <returns></returns>
		public static LVVariant MarshalOutputVariant(IntPtr entryPointDataSpace, int terminalIndex)
		{
			
			if (entryPointDataSpace == IntPtr.Zero)
				throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);
			
            IntPtr pdata = IntPtr.Zero;
			IntPtr typeDescriptor = IntPtr.Zero;
			MarshalPrefix(entryPointDataSpace, terminalIndex, passdi.Output, out pdata, out typeDescriptor);
			// The type is read from the variant the runtime left in the slot, and the value is
			// converted back through a native VARIANT.
			IntPtr t = LVRuntime.LVVariantGetTypeFunc(Marshal.ReadIntPtr(pdata));
			object variant = MarshalVariantOut(pdata, t);
			return new LVVariant(variant);
		}

        /// <summary>
        /// Release the .NET refnums in cookieList and clear the list
        /// </summary>
        /// <param name="cookieList"></param>
        public static void ReleaseDotNetCookies(List<Int32> cookieList)
        {
            foreach (int i in cookieList)
            {
                LVRuntime.DNReleaseRefnumFunc(i);
            }
            cookieList.Clear();
        }

        /// <summary>
		/// Add the object to the parameter data of the terminal at the terminalIndex
		/// </summary>
		/// <param name="entryPointDataSpace"></param>
		/// <param name="value"></param>
		/// <param name="terminalIndex"></param>
		public static void MarshalInputWaveform<T>(IntPtr entryPointDataSpace,
				Waveform<T[]> value, int terminalIndex)
		{
			if (entryPointDataSpace == IntPtr.Zero)
				throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);
			
            if (value == null)
				throw new System.ArgumentNullException("value");
		
            IntPtr typeDescriptor = IntPtr.Zero;
		
            IntPtr pdata = IntPtr.Zero;
			MarshalPrefix(entryPointDataSpace, terminalIndex, passdi.Input, out pdata, out typeDescriptor);
			MarshalWaveformIn(value, pdata, value.YData);
		}

		/// <summary>
		/// Get the .NET type object from the parameter data of the terminal at the terminalIndex
		/// </summary>
		/// <param name="entryPointDataSpace"></param>
		/// <param name="terminalIndex"></param>
		/// <param name="typeDescriptor"></param>
		/// <returns></returns>
		public static R MarshalOutputWaveform<T, R>(IntPtr entryPointDataSpace,
				int terminalIndex) where R : Waveform<T[]>
		{
			if (entryPointDataSpace == IntPtr.Zero)
				throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);
            
			IntPtr pdata = MarshalPrefix(entryPointDataSpace, terminalIndex, passdi.Output);
			// A one-element placeholder; only its runtime type is used, to tell MarshalArrayOut
			// which array type to build.
			System.Array arraySamples = new T[1];
			Waveform<T[]> waveform = MarshalWaveformOut<T[]>(pdata, ref arraySamples);
			// R must have a public constructor taking (Waveform<T[]>, T[]), which Activator
			// resolves at run time.
			R waveformObj = (R)Activator.CreateInstance(typeof(R), waveform, (T[])arraySamples);
			return waveformObj;
		}

		/// <summary>
		/// Add the .NET Digital Waveform to the parameter data of the terminal at the terinalIndex
		/// </summary>
		/// <param name="entryPointDataSpace"></param>
		/// <param name="value"></param>
		/// <param name="terminalIndex"></param>
		public static void MarshalInputDigitalWaveform(IntPtr entryPointDataSpace,
				DigitalWaveform value, int terminalIndex)
		{
			if (entryPointDataSpace == IntPtr.Zero)
				throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);
			
            if (value == null)
				throw new System.ArgumentNullException("value");
		
            IntPtr typeDescriptor = IntPtr.Zero;
			
            IntPtr pdata = IntPtr.Zero;
			MarshalPrefix(entryPointDataSpace, terminalIndex, passdi.Input, out pdata, out typeDescriptor);
			MarshalDigitalWaveformIn(value, pdata);
		}

		/// <summary>
		/// Get .NET Digital Waveform from the parameter data of the terminal at the terminalIndex
		/// </summary>
		/// <param name="entryPointDataSpace"></param>
		/// <param name="terminalIndex"></param>
		/// <param name="typeDescriptor"></param>
		/// <returns></returns>
		public static DigitalWaveform MarshalOutputDigitalWaveform(IntPtr entryPointDataSpace,
				int terminalIndex)
		{
			if (entryPointDataSpace == IntPtr.Zero )
				throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);

            IntPtr pdata = MarshalPrefix(entryPointDataSpace, terminalIndex, passdi.Output);
			return MarshalDigitalWaveformOut(pdata);
		}

		/// <summary>
		/// Add the .NET Digital Table to the parameter data of the terminal at the terinalIndex
		/// </summary>
		/// <param name="entryPointDataSpace"></param>
		/// <param name="value"></param>
		/// <param name="terminalIndex"></param>
		public static void MarshalInputDigitalTable(IntPtr entryPointDataSpace,
				DigitalTable value, int terminalIndex)
		{
			if (entryPointDataSpace == IntPtr.Zero)
				throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);

			if (value == null)
				throw new System.ArgumentNullException("value");

			IntPtr typeDescriptor = IntPtr.Zero;

			IntPtr pdata = IntPtr.Zero;
			MarshalPrefix(entryPointDataSpace, terminalIndex, passdi.Input, out pdata, out typeDescriptor);
			MarshalDigitalTableIn(value, pdata);
		}

		/// <summary>
		/// Get .NET Digital Table from the parameter data of the terminal at the terminalIndex
		/// </summary>
		/// <param name="entryPointDataSpace"></param>
		/// <param name="terminalIndex"></param>
		/// <param name="typeDescriptor"></param>
		/// <returns></returns>
		public static DigitalTable MarshalOutputDigitalTable(IntPtr entryPointDataSpace,
				int terminalIndex)
		{
			if (entryPointDataSpace == IntPtr.Zero)
				throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);

			IntPtr typeDescriptor = IntPtr.Zero;
			IntPtr pdata = IntPtr.Zero;
			MarshalPrefix(entryPointDataSpace, terminalIndex, passdi.Output, out pdata, out typeDescriptor);
			return MarshalDigitalTableOut(pdata);
		}

		/// <summary>
		/// Add .NET string to the parameter data of the terminal at the terminalIndex
		/// </summary>
		/// <param name="entryPointDataSpace"></param>
		/// <param name="value"></param>
		/// <param name="terminalIndex"></param>
		public static void MarshalInputString(IntPtr entryPointDataSpace, string value,
				int terminalIndex)
		{
			if (entryPointDataSpace == IntPtr.Zero)
				throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);
			if (value == null)
				throw new System.ArgumentNullException("value");
			
            IntPtr pdata = MarshalPrefix(entryPointDataSpace, terminalIndex, passdi.Input);
			// The handle and size read here are not used; MarshalStringIn reads and sizes the
			// handle itself.
			IntPtr pstr = Marshal.ReadIntPtr(pdata);      // arrary handle for the string
			int sizeInput = value.Length;               // String size from the string in .NET
            int returnstatus = 0;
			// returnstatus is always 0 at this point, so the string is always written.
			if (returnstatus == 0)
				MarshalStringIn(value, pdata);
			else
				throw new VIAssemblyException(Exceptionstrings.FailedinDSSetHandleSize);
		}

		/// <summary>
		/// Get the .NET string from the parameter data of the terminal at the terminalIndex
		/// </summary>
		/// <param name="entryPointDataSpace"></param>
		/// <param name="terminalIndex"></param>
		/// <param name="typeDescriptor"></param>
		/// <returns></returns>
		public static string MarshalOutputString(IntPtr entryPointDataSpace, int terminalIndex)
		{

			if (entryPointDataSpace == IntPtr.Zero)
				throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);
			
            IntPtr pdata = MarshalPrefix(entryPointDataSpace, terminalIndex, passdi.Output);
			IntPtr pstr = Marshal.ReadIntPtr(pdata);

			return MarshalStringOut(pstr);
		}

		/// <summary>
		/// Add the .NET type object to the parameter data of the terminal at the terminalIndex
		/// </summary>
		/// <param name="entryPointDataSpace"></param>
		/// <param name="value"></param>
		/// <param name="terminalIndex"></param>
		public static void MarshalInputBoolean(IntPtr entryPointDataSpace, bool value,
				int terminalIndex)
		{
			if (entryPointDataSpace == IntPtr.Zero)
				throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);
			
            IntPtr pdata = IntPtr.Zero;
			IntPtr typeDescriptor = IntPtr.Zero;
			MarshalPrefix(entryPointDataSpace, terminalIndex, passdi.Input, out pdata, out typeDescriptor);
			IntPtr pvalue = Marshal.AllocHGlobal(1);
			if (value)
				Marshal.WriteByte(pvalue, 1);
			else
				Marshal.WriteByte(pvalue, 0);

			// The byte is copied through the terminal's type descriptor rather than written
			// directly into pdata.
			int returnstatus = LVRuntime.CopyDataTDRPtrFunc(typeDescriptor, pvalue, pdata);
			if (returnstatus != 0)
			{
				Marshal.FreeHGlobal(pvalue);
				throw new VIAssemblyException(Exceptionstrings.FailedinCopyDataTDRPtr);
			}

			Marshal.FreeHGlobal(pvalue);
		}

		/// <summary>
		/// Get the .NET type object from the parameter data of the terminal at the terminalIndex
		/// </summary>
		/// <param name="entryPointDataSpace"></param>
		/// <param name="terminalIndex"></param>
		/// <param name="typeDescriptor"></param>
		/// <returns></returns>
		public static bool MarshalOutputBoolean(IntPtr entryPointDataSpace, int terminalIndex)
		{
			if (entryPointDataSpace == IntPtr.Zero)
				throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);
			
            // This output reader looks the terminal up with passdi.Input, which also zeroes the
            // parameter flags.
            IntPtr pdata = MarshalPrefix(entryPointDataSpace, terminalIndex, passdi.Input);
			Byte value = Marshal.ReadByte(pdata);
			if (value == 0)
				return false;
			else
				return true;
		}

		/// <summary>
		/// Add the .NET type object to the parameter data of the terminal at the terminalIndex
		/// </summary>
		/// <param name="entryPointDataSpace"></param>
		/// <param name="value"></param>
		/// <param name="terminalIndex"></param>
		public static void MarshalInputSgl(IntPtr entryPointDataSpace, Single value, int terminalIndex)
		{
			if (entryPointDataSpace == IntPtr.Zero)
				throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);
			
            IntPtr pdata = MarshalPrefix(entryPointDataSpace, terminalIndex, passdi.Input);
			MarshalSglIn(value, pdata);
		}

		/// <summary>
		/// Get the .NET type object from the parameter data of the terminal at the terminalIndex
		/// </summary>
		/// <param name="entryPointDataSpace"></param>
		/// <param name="terminalIndex"></param>
		/// <param name="typeDescriptor"></param>
		/// <returns></returns>
		public static Single MarshalOutputSgl(IntPtr entryPointDataSpace, int terminalIndex)
		{
            if (entryPointDataSpace == IntPtr.Zero)
				throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);
			
            IntPtr pdata = MarshalPrefix(entryPointDataSpace, terminalIndex, passdi.Output);
			return MarshalSglOut(pdata);
		}

		/// <summary>
		/// Add the .NET type object to the parameter data of the terminal at the terminalIndex
		/// </summary>
		/// <param name="entryPointDataSpace"></param>
		/// <param name="value"></param>
		/// <param name="terminalIndex"></param>
		public static void MarshalInputDbl(IntPtr entryPointDataSpace, Double value, int terminalIndex)
		{
			if (entryPointDataSpace == IntPtr.Zero)
				throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);
			
            IntPtr pdata = MarshalPrefix(entryPointDataSpace, terminalIndex, passdi.Input);
			MarshalDblIn(value, pdata);
		}

        /// <summary>
        /// Add the .NET type object to the parameter data of the terminal at the terminalIndex
        /// </summary>
        /// <param name="entryPointDataSpace"></param>
        /// <param name="value"></param>
        /// <param name="terminalIndex"></param>
        public static void MarshalInputFxp(IntPtr entryPointDataSpace, Decimal value, int terminalIndex)
        {
            if (entryPointDataSpace == IntPtr.Zero)
                throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);

            IntPtr pdata = MarshalPrefix(entryPointDataSpace, terminalIndex, passdi.Input);
            MarshalFxpIn(value, pdata);
        }

        /// <summary>
		/// Get the .NET type object from the parameter data of the terminal at the terminalIndex
		/// </summary>
		/// <param name="entryPointDataSpace"></param>
		/// <param name="terminalIndex"></param>
		/// <param name="typeDescriptor"></param>
		/// <returns></returns>
		public static Decimal MarshalOutputFxp(IntPtr entryPointDataSpace, int terminalIndex)
		{
			if (entryPointDataSpace == IntPtr.Zero)
				throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);
			
            IntPtr pdata = MarshalPrefix(entryPointDataSpace, terminalIndex, passdi.Output);
			Int64 value = Marshal.ReadInt64(pdata);
			// FXP values travel as OLE Automation currency, an Int64 scaled by 10,000. Example:
			// 15000 reads as 1.5M.
			return Decimal.FromOACurrency(value);
		}

        /// <summary>
		/// Get the .NET type object from the parameter data of the terminal at the terminalIndex
		/// </summary>
		/// <param name="entryPointDataSpace"></param>
		/// <param name="terminalIndex"></param>
		/// <param name="typeDescriptor"></param>
		/// <returns></returns>
		public static Double MarshalOutputDbl(IntPtr entryPointDataSpace, int terminalIndex)
		{
			if (entryPointDataSpace == IntPtr.Zero)
				throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);
			
            IntPtr pdata = MarshalPrefix(entryPointDataSpace, terminalIndex, passdi.Output);
			return MarshalDblOut(pdata);
		}


		#region primitives writing
		/// <summary>
		/// write a signed byte to the specified pointer
		/// </summary>
		/// <param name="entryPointDataSpace"></param>
		/// <param name="value"></param>
		/// <param name="terminalIndex"></param>
		public static void MarshalInputSByte(IntPtr entryPointDataSpace, SByte value, int terminalIndex)
		{
			if (entryPointDataSpace == IntPtr.Zero)
				throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);
			
            IntPtr pdata = MarshalPrefix(entryPointDataSpace, terminalIndex, passdi.Input);
			// The cast keeps the bit pattern: -1 is written as 0xFF.
			Marshal.WriteByte(pdata, (Byte)value);
		}

		/// <summary>
		/// Add the .NET type object to the parameter data of the terminal at the terminalIndex
		/// </summary>
		/// <param name="entryPointDataSpace"></param>
		/// <param name="value"></param>
		/// <param name="terminalIndex"></param>
		public static void MarshalInputInt16(IntPtr entryPointDataSpace, Int16 value, int terminalIndex)
		{
			if (entryPointDataSpace == IntPtr.Zero)
				throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);
			
            IntPtr pdata = MarshalPrefix(entryPointDataSpace, terminalIndex, passdi.Input);
			Marshal.WriteInt16(pdata, value);
		}

		/// <summary>
		/// Add the .NET type object to the parameter data of the terminal at the terminalIndex
		/// </summary>
		/// <param name="entryPointDataSpace"></param>
		/// <param name="value"></param>
		/// <param name="terminalIndex"></param>
		public static void MarshalInputInt32(IntPtr entryPointDataSpace, Int32 value, int terminalIndex)
		{
			if (entryPointDataSpace == IntPtr.Zero)
				throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);
			
            IntPtr pdata = MarshalPrefix(entryPointDataSpace, terminalIndex, passdi.Input);
			Marshal.WriteInt32(pdata, value);
		}

		/// <summary>
		/// Add the .NET type object to the parameter data of the terminal at the terminalIndex
		/// </summary>
		/// <param name="entryPointDataSpace"></param>
		/// <param name="value"></param>
		/// <param name="terminalIndex"></param>
		public static void MarshalInputInt64(IntPtr entryPointDataSpace, Int64 value, int terminalIndex)
		{
			if (entryPointDataSpace == IntPtr.Zero)
				throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);
			
            IntPtr pdata = MarshalPrefix(entryPointDataSpace, terminalIndex, passdi.Input);
			Marshal.WriteInt64(pdata, value);
		}

		/// <summary>
		/// Add the .NET type object to the parameter data of the terminal at the terminalIndex
		/// </summary>
		/// <param name="entryPointDataSpace"></param>
		/// <param name="value"></param>
		/// <param name="terminalIndex"></param>
		public static void MarshalInputByte(IntPtr entryPointDataSpace, Byte value, int terminalIndex)
		{
			if (entryPointDataSpace == IntPtr.Zero)
				throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);
			
            IntPtr pdata = MarshalPrefix(entryPointDataSpace, terminalIndex, passdi.Input);
			Marshal.WriteByte(pdata, value);
		}

		/// <summary>
		/// Add the .NET type object to the parameter data of the terminal at the terminalIndex
		/// </summary>
		/// <param name="entryPointDataSpace"></param>
		/// <param name="value"></param>
		/// <param name="terminalIndex"></param>
		public static void MarshalInputUInt16(IntPtr entryPointDataSpace, UInt16 value, int terminalIndex)
		{
			if (entryPointDataSpace == IntPtr.Zero)
				throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);
			
            IntPtr pdata = MarshalPrefix(entryPointDataSpace, terminalIndex, passdi.Input);
			// Unsigned values are stored by bit pattern through the signed writer. Example: 65535
			// is written as Int16 -1.
			Marshal.WriteInt16(pdata, (Int16)value);
		}

		/// <summary>
		/// Add the .NET type object to the parameter data of the terminal at the terminalIndex
		/// </summary>
		/// <param name="entryPointDataSpace"></param>
		/// <param name="value"></param>
		/// <param name="terminalIndex"></param>
		public static void MarshalInputUInt32(IntPtr entryPointDataSpace, UInt32 value, int terminalIndex)
		{
			if (entryPointDataSpace == IntPtr.Zero)
				throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);
			
            IntPtr pdata = MarshalPrefix(entryPointDataSpace, terminalIndex, passdi.Input);
			Marshal.WriteInt32(pdata, (Int32)value);
		}

		/// <summary>
		/// Add the .NET type object to the parameter data of the terminal at the terminalIndex
		/// </summary>
		/// <param name="entryPointDataSpace"></param>
		/// <param name="value"></param>
		/// <param name="terminalIndex"></param>
		public static void MarshalInputUInt64(IntPtr entryPointDataSpace, UInt64 value, int terminalIndex)
		{
			if (entryPointDataSpace == IntPtr.Zero)
				throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);
			
            IntPtr pdata = MarshalPrefix(entryPointDataSpace, terminalIndex, passdi.Input);
			Marshal.WriteInt64(pdata, (Int64)value);
		}

		/// <summary>
		/// Get the .NET type object from the parameter data of the terminal at the terminalIndex
		/// </summary>
		/// <param name="entryPointDataSpace"></param>
		/// <param name="terminalIndex"></param>
		/// <param name="typeDescriptor"></param>
		/// <returns></returns>
		public static SByte MarshalOutputSByte(IntPtr entryPointDataSpace, int terminalIndex)
		{
			if (entryPointDataSpace == IntPtr.Zero)
				throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);
			
            IntPtr pdata = MarshalPrefix(entryPointDataSpace, terminalIndex, passdi.Output);
			return (SByte)Marshal.ReadByte(pdata);
		}

		public static Byte MarshalOutputByte(IntPtr entryPointDataSpace, int terminalIndex)
		{
			if (entryPointDataSpace == IntPtr.Zero)
				throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);
			
            IntPtr pdata = MarshalPrefix(entryPointDataSpace, terminalIndex, passdi.Output);
			return Marshal.ReadByte(pdata);
		}

		public static Int32 MarshalOutputInt32(IntPtr entryPointDataSpace, int terminalIndex)
		{
			if (entryPointDataSpace == IntPtr.Zero)
				throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);
			
            IntPtr pdata = MarshalPrefix(entryPointDataSpace, terminalIndex, passdi.Output);
			return Marshal.ReadInt32(pdata);
		}

		public static Int16 MarshalOutputInt16(IntPtr entryPointDataSpace, int terminalIndex)
		{
			if (entryPointDataSpace == IntPtr.Zero)
				throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);
			
            IntPtr pdata = MarshalPrefix(entryPointDataSpace, terminalIndex, passdi.Output);
			return Marshal.ReadInt16(pdata);
		}

		public static Int64 MarshalOutputInt64(IntPtr entryPointDataSpace, int terminalIndex)
		{
			if (entryPointDataSpace == IntPtr.Zero)
				throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);
			
            IntPtr pdata = MarshalPrefix(entryPointDataSpace, terminalIndex, passdi.Output);
			return Marshal.ReadInt64(pdata);
		}

		public static UInt32 MarshalOutputUInt32(IntPtr entryPointDataSpace, int terminalIndex)
		{
			if (entryPointDataSpace == IntPtr.Zero)
				throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);
			
            IntPtr pdata = MarshalPrefix(entryPointDataSpace, terminalIndex, passdi.Output);
			return (UInt32)Marshal.ReadInt32(pdata);
		}

		public static UInt16 MarshalOutputUInt16(IntPtr entryPointDataSpace, int terminalIndex)
		{
			if (entryPointDataSpace == IntPtr.Zero)
				throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);
			
            IntPtr pdata = MarshalPrefix(entryPointDataSpace, terminalIndex, passdi.Output);
			return (UInt16)Marshal.ReadInt16(pdata);
		}

		public static UInt64 MarshalOutputUInt64(IntPtr entryPointDataSpace, int terminalIndex)
		{
			if (entryPointDataSpace == IntPtr.Zero)
				throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);
			
            IntPtr pdata = MarshalPrefix(entryPointDataSpace, terminalIndex, passdi.Output);
			return (UInt64)Marshal.ReadInt64(pdata);
		}

		/// <summary>
		/// Add the .NET type object to the parameter data of the terminal at the terminalIndex
		/// </summary>
		/// <param name="entryPointDataSpace"></param>
		/// <param name="value"></param>
		/// <param name="terminalIndex"></param>
		public static void MarshalInputCsg(IntPtr entryPointDataSpace, Cmplx64 value, int terminalIndex)
		{
			if (entryPointDataSpace == IntPtr.Zero)
				throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);
			IntPtr pdata = MarshalPrefix(entryPointDataSpace, terminalIndex, passdi.Input);

			// fDeleteOld is false, so the struct is written over pdata without releasing the prior
			// contents.
			Marshal.StructureToPtr(value, pdata, false);
		}

		public static Cmplx64 MarshalOutputCsg(IntPtr entryPointDataSpace, int terminalIndex)
		{
			if (entryPointDataSpace == IntPtr.Zero)
				throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);
			IntPtr pdata = MarshalPrefix(entryPointDataSpace, terminalIndex, passdi.Output);
			return (Cmplx64)Marshal.PtrToStructure(pdata, typeof(Cmplx64));
		}

		/// <summary>
		/// Add the .NET type object to the parameter data of the terminal at the terminalIndex
		/// </summary>
		/// <param name="entryPointDataSpace"></param>
		/// <param name="value"></param>
		/// <param name="terminalIndex"></param>
		public static void MarshalInputCdb(IntPtr entryPointDataSpace, Cmplx128 value, int terminalIndex)
		{
			if (entryPointDataSpace == IntPtr.Zero)
				throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);
						
            IntPtr pdata = MarshalPrefix(entryPointDataSpace, terminalIndex, passdi.Input);

			Marshal.StructureToPtr(value, pdata, false);
		}

		public static Cmplx128 MarshalOutputCdb(IntPtr entryPointDataSpace, int terminalIndex)
		{
			if (entryPointDataSpace == IntPtr.Zero)
				throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);
			IntPtr pdata = MarshalPrefix(entryPointDataSpace, terminalIndex, passdi.Output);
			return (Cmplx128)Marshal.PtrToStructure(pdata, typeof(Cmplx128));
		}

		/// <summary>
		/// Add the .NET type object to the parameter data of the terminal at the terminalIndex
		/// </summary>
		/// <param name="entryPointDataSpace"></param>
		/// <param name="value"></param>
		/// <param name="terminalIndex"></param>
		public static void MarshalInputLVClass(IntPtr entryPointDataSpace, LVClassRoot value,
                                               int terminalIndex, IntPtr lvClient)
		{
			if (entryPointDataSpace == IntPtr.Zero)
				throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);
			
            if (value == null)
				throw new System.ArgumentNullException("value");
			
            if (lvClient == IntPtr.Zero)
				throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);
			
            IntPtr pdata = IntPtr.Zero;
			IntPtr typeDescriptor = IntPtr.Zero;
			int returnstatus = 0;

			MarshalPrefix(entryPointDataSpace, terminalIndex, passdi.Input, out pdata, out typeDescriptor);
			// An invalid class object falls back to the terminal's default data instead of being
			// looked up.
			if (value.IsValid())
			{
				// The runtime writes the context and the cookie jar through these pointer-sized
				// out-blocks; a zero result counts as failure alongside a nonzero status.
				IntPtr pLvContext = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(System.IntPtr)));
				IntPtr pCookieJar = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(System.IntPtr)));
				returnstatus = LVRuntime.GetClientLVContextFunc(lvClient, pLvContext);
				if ((returnstatus != 0) || (Marshal.ReadIntPtr(pLvContext) == IntPtr.Zero))
				{
					Marshal.FreeHGlobal(pLvContext);
					Marshal.FreeHGlobal(pCookieJar);
					throw new VIAssemblyException(Exceptionstrings.FailedinGetClientLVContext);
				}

				returnstatus = LVRuntime.GetClientCookieJarFunc(lvClient, pCookieJar);
				if ((returnstatus != 0) || (Marshal.ReadIntPtr(pCookieJar) == IntPtr.Zero))
				{
					Marshal.FreeHGlobal(pLvContext);
					Marshal.FreeHGlobal(pCookieJar);
					throw new VIAssemblyException(Exceptionstrings.FailedinGetClientCookieJar);
				}

				IntPtr lvClassInstance = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(System.IntPtr)));
				IntPtr instanceIndex = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(System.IntPtr)));
				Marshal.WriteIntPtr(instanceIndex, Marshal.ReadIntPtr(value.InstanceIndex));
				// Resolves the stored instance by its index in the client's cookie jar; the
				// instance reference then supplies the source for the copy through the descriptor.
				returnstatus = LVRuntime.GetLVClassInstanceRefByCookieFunc(Marshal.ReadIntPtr(pLvContext), Marshal.ReadIntPtr(pCookieJar),
														instanceIndex, lvClassInstance, false);
				if (returnstatus != 0)
				{
					// Each failure path frees all four unmanaged blocks before throwing.
					Marshal.FreeHGlobal(lvClassInstance);
					Marshal.FreeHGlobal(instanceIndex);
					Marshal.FreeHGlobal(pLvContext);
					Marshal.FreeHGlobal(pCookieJar);
					throw new VIAssemblyException(Exceptionstrings.InvalidLVClassInstance);
				}

				returnstatus = LVRuntime.CopyDataTDRPtrFunc(typeDescriptor, Marshal.ReadIntPtr(lvClassInstance), pdata);
				if (returnstatus != 0)
				{
					Marshal.FreeHGlobal(lvClassInstance);
					Marshal.FreeHGlobal(instanceIndex);
					Marshal.FreeHGlobal(pLvContext);
					Marshal.FreeHGlobal(pCookieJar);
					throw new VIAssemblyException(Exceptionstrings.FailedinCopyDataTDRPtr);
				}
				Marshal.FreeHGlobal(lvClassInstance);
				Marshal.FreeHGlobal(instanceIndex);
				Marshal.FreeHGlobal(pLvContext);
				Marshal.FreeHGlobal(pCookieJar);
			}
			else
			{
				returnstatus = LVRuntime.CopyDefForLVDLLFunc(entryPointDataSpace, terminalIndex);
				if (returnstatus != 0)
					throw new VIAssemblyException(Exceptionstrings.FailedinCopyDefForLVDLL);
			}
		}

		/// <summary>
		/// Get the .NET type object from the parameter data of the terminal at the terminalIndex
		/// </summary>
		/// <param name="entryPointDataSpace"></param>
		/// <param name="terminalIndex"></param>
		/// <param name="typeDescriptor"></param>
		/// <returns></returns>
		public static LVClassRoot MarshalOutputLVClass(IntPtr entryPointDataSpace,
			System.Type lvClassType, int terminalIndex, IntPtr lvClient)
		{
			if (entryPointDataSpace == IntPtr.Zero)
				throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);
			if (lvClassType == null)
				throw new System.ArgumentNullException("lvClassType");
			if (lvClient == IntPtr.Zero)
				throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);
			
            IntPtr pdata = IntPtr.Zero;
			IntPtr typeDescriptor = IntPtr.Zero;
			int returnstatus = 0;

			// This output reader looks the terminal up with passdi.Input, which also zeroes the
			// parameter flags.
			MarshalPrefix(entryPointDataSpace, terminalIndex, passdi.Input, out pdata, out typeDescriptor);
			IntPtr pLvContext = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(System.IntPtr)));
			IntPtr pCookieJar = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(System.IntPtr)));
			returnstatus = LVRuntime.GetClientLVContextFunc(lvClient, pLvContext);
			// Only the block addresses are tested here, not the values the runtime wrote into
			// them.
			if ((returnstatus != 0) || (pLvContext == IntPtr.Zero))
			{
				Marshal.FreeHGlobal(pLvContext);
				Marshal.FreeHGlobal(pCookieJar);
				throw new VIAssemblyException(Exceptionstrings.FailedinGetClientLVContext);
			}

			returnstatus = LVRuntime.GetClientCookieJarFunc(lvClient, pCookieJar);
			if ((returnstatus != 0) || (pCookieJar == IntPtr.Zero))
			{
				Marshal.FreeHGlobal(pLvContext);
				Marshal.FreeHGlobal(pCookieJar);
				throw new VIAssemblyException(Exceptionstrings.FailedinGetClientCookieJar);
			}

			// The class data is copied into a fresh cleared handle so the runtime can register it
			// as a new instance, by value, in the cookie jar.
			IntPtr typeDescriptors = LVRuntime.DSNewHClrFunc(Marshal.SizeOf(typeof(System.IntPtr)));
			returnstatus = LVRuntime.CopyDataTDRPtrFunc(typeDescriptor, pdata, Marshal.ReadIntPtr(typeDescriptors));
			IntPtr instruct = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(System.IntPtr)));
			LVRuntime.AddLVClassInstanceByValueFunc(typeDescriptors, Marshal.ReadIntPtr(pLvContext), Marshal.ReadIntPtr(pCookieJar), false, instruct);
			object[] param = new object[2];
			IntPtr pInstruct = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(System.IntPtr)));
			Marshal.WriteIntPtr(pInstruct, instruct);
			param[0] = instruct;
			param[1] = lvClient;
			// The class type must have a constructor taking (IntPtr instance, IntPtr lvClient),
			// which Activator resolves at run time.
			LVClassRoot instance = (LVClassRoot)Activator.CreateInstance(lvClassType, param);

			// The copy status is checked only after the instance has been created.
			if (returnstatus != 0)
			{
				Marshal.FreeHGlobal(instruct);
				Marshal.FreeHGlobal(pInstruct);
				Marshal.FreeHGlobal(pLvContext);
				Marshal.FreeHGlobal(pCookieJar);
				throw new VIAssemblyException(Exceptionstrings.FailedinCopyDataTDRPtr);
			}
			Marshal.FreeHGlobal(pLvContext);
			Marshal.FreeHGlobal(pCookieJar);
			return instance;
		}

		/// <summary>
		/// Add the .NET type object to the parameter data of the terminal at the terminalIndex
		/// </summary>
		/// <param name="entryPointDataSpace"></param>
		/// <param name="value"></param>
		/// <param name="terminalIndex"></param>
		public static void MarshalInputLVDataAcquisitionChannel(IntPtr entryPointDataSpace,
				LVDataAcquisitionChannel value, int terminalIndex)
		{
			if (entryPointDataSpace == IntPtr.Zero)
				throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);
			
            IntPtr pdata = IntPtr.Zero;
			IntPtr typeDescriptor = IntPtr.Zero;
			MarshalPrefix(entryPointDataSpace, terminalIndex, passdi.Input, out pdata, out typeDescriptor);

			// A null channel makes the runtime write the terminal's default instead of an empty
			// string.
			if (value.Channel != null)
			{
				MarshalLvDataAcquisitionChannelIn(value, pdata);
			}
			else
			{
				int returnstatus = LVRuntime.CopyDefForLVDLLFunc(entryPointDataSpace, terminalIndex);
				if (returnstatus != 0)
					throw new VIAssemblyException(Exceptionstrings.FailedinCopyDefForLVDLL);
			}
		}

		/// <summary>
		/// Get the .NET type object from the parameter data of the terminal at the terminalIndex
		/// </summary>
		/// <param name="entryPointDataSpace"></param>
		/// <param name="terminalIndex"></param>
		/// <param name="typeDescriptor"></param>
		/// <returns></returns>
		public static LVDataAcquisitionChannel MarshalOutputLVDataAcquisitionChannel(IntPtr entryPointDataSpace,
				int terminalIndex)
		{
			if (entryPointDataSpace == IntPtr.Zero)
				throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);

			// A channel output is read exactly like a string output.
			return new LVDataAcquisitionChannel(MarshalOutputString(entryPointDataSpace, terminalIndex));
		}

		/// <summary>
		/// Add the .NET type object to the parameter data of the terminal at the terminalIndex
		/// </summary>
		/// <param name="entryPointDataSpace"></param>
		/// <param name="value"></param>
		/// <param name="terminalIndex"></param>
		public static void MarshalInputPath(IntPtr entryPointDataSpace, LVPath value, int terminalIndex)
		{
			if (entryPointDataSpace == IntPtr.Zero)
				throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);
			
            IntPtr pdata = IntPtr.Zero;
			IntPtr typeDescriptor = IntPtr.Zero;
			MarshalPrefix(entryPointDataSpace, terminalIndex, passdi.Input, out pdata, out typeDescriptor);

			// A null path string makes the runtime write the terminal's default path.
			if (value.Path != null)
			{
				MarshalPathIn(value, pdata);
			}
			else
			{
				int returnstatus = LVRuntime.CopyDefForLVDLLFunc(entryPointDataSpace, terminalIndex);
				if (returnstatus != 0)
					throw new VIAssemblyException(Exceptionstrings.FailedinCopyDefForLVDLL);
			}
		}

		/// <summary>
		/// Get the .NET type object from the parameter data of the terminal at the terminalIndex
		/// </summary>
		/// <param name="entryPointDataSpace"></param>
		/// <param name="terminalIndex"></param>
		/// <param name="typeDescriptor"></param>
		/// <returns></returns>
		public static LVPath MarshalOutputPath(IntPtr entryPointDataSpace, int terminalIndex)
		{
			if (entryPointDataSpace == IntPtr.Zero)
				throw new VIAssemblyException(Exceptionstrings.FailedinInitLVClient);
			
            IntPtr pdata = MarshalPrefix(entryPointDataSpace, terminalIndex, passdi.Output);
			IntPtr arrayHandle = Marshal.ReadIntPtr(pdata);
			LVPath path = MarshalPathOut(arrayHandle);

			return path;
		}
		#endregion
		#endregion
		#region MarshalData
		/// <summary>
		/// Writes an error cluster and returns its byte size. On 64-bit: status at 0, code aligned
		/// to 4, source handle aligned to 8, size 16. On 32-bit no alignment is applied: code at 1,
		/// source at 5, size 9. The waveform helpers hard-code the same 16 and 9.
		/// </summary>
		internal static int MarshalErrorClusterIn(ErrorCluster value, IntPtr data)
		{
			int Offset = 0;
			MarshalBooleanIn(value.status, new IntPtr(data.ToInt64() + Offset));
			Offset = Offset + 1;

			Offset = (int)ByteAlignment((IntPtr)Offset, System.Runtime.InteropServices.Marshal.SizeOf(typeof(Int32)));
			Marshal.WriteInt32(data, Offset, value.code);
			Offset = Offset + Marshal.SizeOf(typeof(Int32));
			Offset = (int)ByteAlignment((IntPtr)Offset, System.Runtime.InteropServices.Marshal.SizeOf(typeof(System.IntPtr)));
			string newString = value.source;

			MarshalStringIn(newString, new IntPtr(data.ToInt64() + Offset));
			Offset = Offset + System.Runtime.InteropServices.Marshal.SizeOf(typeof(System.IntPtr));
			return Offset;
		}

		/// <summary>
		/// Reads the same layout that MarshalErrorClusterIn writes; the offsets must stay in step
		/// with it.
		/// </summary>
		internal static ErrorCluster MarshalErrorClusterOut(IntPtr data)
		{
			ErrorCluster errorCluster = new ErrorCluster();
			int Offset = 0;
			// Aligning offset 0 to 1 is a no-op; status always sits at byte 0.
			Offset = (int)ByteAlignment((IntPtr)Offset, 1);
			errorCluster.status = MarshalBooleanOut(new IntPtr(data.ToInt64() + Offset));
			Offset = Offset + 1;
			Offset = (int)ByteAlignment((IntPtr)Offset, System.Runtime.InteropServices.Marshal.SizeOf(typeof(Int32)));
			errorCluster.code = Marshal.ReadInt32(data, Offset);
			Offset = Offset + Marshal.SizeOf(typeof(Int32));
			Offset = (int)ByteAlignment((IntPtr)Offset, System.Runtime.InteropServices.Marshal.SizeOf(typeof(System.IntPtr)));
			IntPtr pStringHandle = Marshal.ReadIntPtr(data, Offset);

			errorCluster.source = MarshalStringOut(pStringHandle);
			return errorCluster;
		}

		#endregion
        /// <summary>
        /// Builds an empty .NET array sized from the handle's dimension prefix. arrayPointer is
        /// left past the prefix, or at the aligned element start after a bulk copy. hasMarshalled
        /// is true only when a 1D bulk copy ran; otherwise the caller must fill the elements.
        /// </summary>
        public static System.Array CreateArrayOut(IntPtr data, System.Type arrayType, out IntPtr arrayPointer, out Int32[] DimLenArray, out bool hasMarshalled, Marshal1DArray val)
        {
            IntPtr intPtr2 = Marshal.ReadIntPtr(data);
            Array array;
            System.Type arraytype = arrayType.GetElementType();
            Int32 rank = arrayType.GetArrayRank();
            DimLenArray = (Int32[])Array.CreateInstance(typeof(Int32), rank);
            // A zero handle means every dimension has length 0, and arrayPointer is returned zero.
            if (IntPtr.Zero.Equals(intPtr2))
            {
                for (int i = 0; i < DimLenArray.Length; i++)
                    DimLenArray[i] = 0;

                array = Array.CreateInstance(arraytype, DimLenArray);
                arrayPointer = IntPtr.Zero;
                hasMarshalled = false;
                return array;
            }
            else
            {
                arrayPointer = Marshal.ReadIntPtr(intPtr2);
                for (int j = 0; j < DimLenArray.Length; j++)
                {
                    // The prefix holds one Int32 length per dimension, in order.
                    DimLenArray[j] = Marshal.ReadInt32(arrayPointer);
                    arrayPointer = (IntPtr)(arrayPointer.ToInt64() + Marshal.SizeOf(typeof(System.Int32)));
                }//get the dimension length                      

                array = Array.CreateInstance(arraytype, DimLenArray);
                hasMarshalled = false;
                if (DimLenArray.Length == 1)
                {
                    hasMarshalled = true;
                    switch (val)
                    {
                        case Marshal1DArray.Int8:
                            arrayPointer = ByteAlignment(arrayPointer, Marshal.SizeOf(arraytype));
                            Marshal.Copy(arrayPointer, (byte[])array, 0, DimLenArray[0]);
                            break;
                        case Marshal1DArray.Int16:
                            arrayPointer = ByteAlignment(arrayPointer, Marshal.SizeOf(arraytype));
                            Marshal.Copy(arrayPointer, (Int16[])array, 0, DimLenArray[0]);
                            break;
                        case Marshal1DArray.Int32:
                            arrayPointer = ByteAlignment(arrayPointer, Marshal.SizeOf(arraytype));
                            Marshal.Copy(arrayPointer, (Int32[])array, 0, DimLenArray[0]);
                            break;
                        case Marshal1DArray.Int64:
                            arrayPointer = ByteAlignment(arrayPointer, Marshal.SizeOf(arraytype));
                            Marshal.Copy(arrayPointer, (Int64[])array, 0, DimLenArray[0]);
                            break;
                        case Marshal1DArray.Single:
                            arrayPointer = ByteAlignment(arrayPointer, Marshal.SizeOf(arraytype));
                            Marshal.Copy(arrayPointer, (float[])array, 0, DimLenArray[0]);
                            break;
                        case Marshal1DArray.Double:
                            arrayPointer = ByteAlignment(arrayPointer, Marshal.SizeOf(arraytype));
                            Marshal.Copy(arrayPointer, (double[])array, 0, DimLenArray[0]);
                            break;
                        default:
                            hasMarshalled = false;
                            break;
                    }
                }
                
                return array;
            }
        }

        /// <summary>
        /// Turns a flat row-major element number into per-dimension indexes, with the last
        /// dimension varying fastest. Example: DimLenArray {2,3} and mod 4 gives {1,1}, because 4/3
        /// = 1 remainder 1.
        /// </summary>
        public static Int32[] InitArrayIndex(Int32[] DimLenArray, Int32 dimension, Int32 mod)
        {

            Int32[] ArrayIndex = new Int32[dimension];
            for (int i = dimension - 1; i > 0; i--)
            {
                Int32 Multiples = 1;
                for (int j = 0; j < i; j++)
                {
                    Multiples = Multiples * DimLenArray[dimension - j - 1];
                }
                ArrayIndex[dimension - i - 1] = mod / Multiples;
                mod = mod % Multiples;
            }
            ArrayIndex[dimension - 1] = mod;
            return ArrayIndex;
        }

        #region Marshal primitives

		/// <summary>
		/// marshal the .NET data to a string
		/// </summary>
		/// <param name="stringValue">the .NET string value</param>
		/// <param name="ptrToStrHandle">pointer to data of the string in</param>
		private static void MarshalStringIn(String stringValue, IntPtr ptrToStrHandle)
		{
			// get the size of the ANSI representation of the string (not whether a 
			// null is written).

			int stringSize;

			if (stringValue == null)
				stringSize = 0;
			else
				stringSize = System.Text.Encoding.Default.GetByteCount(stringValue);

			IntPtr strHandle = Marshal.ReadIntPtr(ptrToStrHandle);

			// A slot without a valid handle gets a new cleared handle of 4 + stringSize; a valid
			// one is resized to exactly that size.
			if (LVRuntime.DSCheckHandleFunc(strHandle) != 0)
			{
				Marshal.WriteIntPtr(ptrToStrHandle, LVRuntime.DSNewHClrFunc(Marshal.SizeOf(typeof(Int32)) + stringSize));
				strHandle = Marshal.ReadIntPtr(ptrToStrHandle);
			}
			else
			{
				LVRuntime.DSSetHandleSizeFunc(strHandle, Marshal.SizeOf(typeof(Int32)) + stringSize);
			}
			IntPtr strPtr = Marshal.ReadIntPtr(strHandle);

			Marshal.WriteInt32(strPtr, stringSize);

			if (stringSize != 0)
			{
				// create an ANSI null-terminated string and copy it to the LabVIEW string handle
				IntPtr ansiString = Marshal.StringToHGlobalAnsi(stringValue);

				// The bytes go just past the 4-byte length; the terminator that
				// StringToHGlobalAnsi appended is not copied.
				LVRuntime.MoveBlockFunc(ansiString, new IntPtr(strPtr.ToInt64() + 4), stringSize);

				Marshal.FreeHGlobal(ansiString);
			}
		}

		/// <summary>
		/// read a LabVIEW array handle into a new .NET array of arrayType
		/// </summary>
		/// <param name="arrayType">the .NET array type</param>
		/// <param name="data">the pointer to array handle</param>
		/// <returns>the .NET array</returns>
		private static System.Array MarshalArrayOut(System.Type arrayType, IntPtr data)
		{
			IntPtr intPtr2 = Marshal.ReadIntPtr(data);
			Array array;
			System.Type arraytype = arrayType.GetElementType();
			Int32 rank = arrayType.GetArrayRank();
			Int32[] DimLenArray = (Int32[])Array.CreateInstance(typeof(Int32), rank);
			if (IntPtr.Zero.Equals(intPtr2))
			{
				for (int i = 0; i < DimLenArray.Length; i++)
					DimLenArray[i] = 0;

				array = Array.CreateInstance(arraytype, DimLenArray);
				return array;
			}
			else
			{
				Boolean hasZero = false;
				IntPtr arrayPointer;
				arrayPointer = Marshal.ReadIntPtr(intPtr2);
				for (int j = 0; j < DimLenArray.Length; j++)
				{
					DimLenArray[j] = Marshal.ReadInt32(arrayPointer);
					// Any zero dimension means no elements, so the array is returned empty without
					// reading past the prefix.
					if (DimLenArray[j] == 0)
						hasZero = true;

					arrayPointer = (IntPtr)(((IntPtr)arrayPointer).ToInt64() + Marshal.SizeOf(typeof(System.Int32)));
				}//get the dimension length                      

				Array instanceArray = Array.CreateInstance(arraytype, DimLenArray);
				if (rank > 1)
					array = Array.CreateInstance(arraytype, instanceArray.Length);
				else
					array = instanceArray;

				if (hasZero)
					return instanceArray;

				// Signed and unsigned types of the same width share one copy path, because the
				// bits are moved unchanged.
				if (arraytype == typeof(byte) || arraytype == typeof(sbyte))
				{
					arrayPointer = ByteAlignment(arrayPointer, Marshal.SizeOf(arraytype));
					Marshal.Copy(arrayPointer, (byte[])array, 0, array.Length);
				}

				else if (arraytype == typeof(Int16) || arraytype == typeof(UInt16))
				{
					arrayPointer = ByteAlignment(arrayPointer, Marshal.SizeOf(arraytype));
					Marshal.Copy(arrayPointer, (Int16[])array, 0, array.Length);
				}

				else if (arraytype == typeof(Int32) || arraytype == typeof(UInt32))
				{
					arrayPointer = ByteAlignment(arrayPointer, Marshal.SizeOf(arraytype));
					Marshal.Copy(arrayPointer, (Int32[])array, 0, array.Length);
				}

				else if (arraytype == typeof(Int64) || arraytype == typeof(UInt64))
				{
					arrayPointer = ByteAlignment(arrayPointer, Marshal.SizeOf(arraytype));
					Marshal.Copy(arrayPointer, (Int64[])array, 0, array.Length);
				}

				else if (arraytype == typeof(Single))
				{
					arrayPointer = ByteAlignment(arrayPointer, Marshal.SizeOf(arraytype));
					Marshal.Copy(arrayPointer, (float[])array, 0, array.Length);
				}
				else if (arraytype == typeof(Double))
				{
					arrayPointer = ByteAlignment(arrayPointer, Marshal.SizeOf(arraytype));
					Marshal.Copy(arrayPointer, (double[])array, 0, array.Length);
				}
				else if (arraytype == typeof(Cmplx128) || arraytype == typeof(Cmplx64))
				{
					Int32[] ArrayIndex;
					for (int i = 0; i < array.Length; i++)
					{
						ArrayIndex = new Int32[rank];
						Int32 mod = i;
						for (int dimension = rank - 1; dimension > 0; dimension--)
						{
							Int32 Multiples = 1;
							for (int j = 0; j < dimension; j++)
							{
								Multiples = Multiples * DimLenArray[rank - j - 1];
							}
							ArrayIndex[rank - dimension - 1] = (Int32)((Int32)mod / Multiples);
							mod = mod % Multiples;
						}

						ArrayIndex[rank - 1] = mod;
						// A complex element is aligned to its component size (half its total
						// size), not to its full size. Example: a 16-byte Cmplx128 is aligned to
						// 8.
						arrayPointer = ByteAlignment(arrayPointer, Marshal.SizeOf(arraytype) / 2);
						array.SetValue(Marshal.PtrToStructure(arrayPointer, arraytype), ArrayIndex);
						arrayPointer = (IntPtr)(arrayPointer.ToInt64() + Marshal.SizeOf(arraytype));
					}
				}

				if (rank > 1)
	            	Buffer.BlockCopy(array, 0, instanceArray, 0, Marshal.SizeOf(arraytype) * array.Length);

        		return instanceArray;
			}
		}

		/// <summary>
		/// Get the .NET string from a LabVIEW string handle
		/// </summary>
		/// <param name="strHandle">the string handle</param>
		/// <returns>string read from the string handle</returns>
		private static String MarshalStringOut(IntPtr strHandle)
		{
			// Both a zero handle and a zero length come back as an empty string, never null.
			if (strHandle == IntPtr.Zero)
				return "";
			IntPtr strPtr = Marshal.ReadIntPtr(strHandle);

			// read the size of the string. Leave the next 4 bytes for the array dimension size
			int stringSize = Marshal.ReadInt32(strPtr);
			// don't attempt to read if the ansi string pointer is null

			if (stringSize == 0)
				return "";
			// read the ANSI representation of the string back out
			strPtr = (IntPtr)(((IntPtr)strPtr).ToInt64() + 4);
			return Marshal.PtrToStringAnsi(strPtr, stringSize);
		}

		/// <summary>
		/// Allocate the memory for a .NET array before SetCLNodeJobSpace
		/// </summary>
		/// <param name="data">the output test descriptor pointer for returned array</param>
		/// <param name="value">.NET array</param>
		/// <param name="elementSize">the byte size of an element in the array, not prefix size.</param>
		public static void AllocateArrayHandle(IntPtr data, Array value, int elementSize)
		{
			IntPtr arrayHandle = Marshal.ReadIntPtr(data);//get the pointer to empty array handle 
			if (arrayHandle != IntPtr.Zero)
				LVRuntime.DSDisposeHandleFunc(arrayHandle);//DSDisposeHandle,free handle 
			int prefixSize = ((IntPtr)ByteAlignment((IntPtr)(value.Rank * Marshal.SizeOf(typeof(Int32))), elementSize)).ToInt32();
			// prefix size: find the start of the array
			int arraySize = prefixSize + value.Length * elementSize;
			//array size: length * size of array element, exclude square brackets
			arrayHandle = LVRuntime.DSNewHClrFunc(arraySize);//DSNewHClr(arraysize)
			Marshal.WriteIntPtr(data, arrayHandle); //store pointer to array handle back in parameter data
		}


		/// <summary>
		/// Allocate the memory for a .NET array before SetCLNodeJobSpace
		/// </summary>
		/// <param name="data">the output test descriptor pointer for returned array</param>
		/// <param name="value">.NET array</param>
		/// <param name="elementSize">the byte size of an element in the array, not prefix size.</param>
		public static void AllocateArrayHandle2(IntPtr data, Array value, int elementSize, int alignmentSize)
		{
			IntPtr arrayHandle = Marshal.ReadIntPtr(data);//get the pointer to empty array handle 
			if (arrayHandle != IntPtr.Zero)
				LVRuntime.DSDisposeHandleFunc(arrayHandle);//DSDisposeHandle,free handle 
			// prefix size: find the start of the array
			int prefixSize = ((IntPtr)ByteAlignment((IntPtr)(value.Rank * Marshal.SizeOf(typeof(Int32))), alignmentSize)).ToInt32();
			//array size: length * size of array element, exclude square brackets
			int arraySize = prefixSize + value.Length * elementSize;
			arrayHandle = LVRuntime.DSNewHClrFunc(arraySize);//DSNewHClr(arraysize)
			Marshal.WriteIntPtr(data, arrayHandle); //store pointer to array handle back in parameter data
		}
		/// <summary>
		/// Write the array dimension length to the prefix
		/// </summary>
		/// <param name="data">The pointer pointing to the array handle</param>
		/// <param name="array">the .NET array</param>
		/// <returns>The pointer to the start of the array content </returns>

		public static IntPtr InitMarshalArrayIn(IntPtr data, System.Array array, Marshal1DArray val)
		{
			IntPtr hArray = Marshal.ReadIntPtr(data);
			System.Type dataType = array.GetType().GetElementType();
			Int32 rank = array.GetType().GetArrayRank();
			IntPtr arrayPointer = Marshal.ReadIntPtr(hArray);
			for (int i = 0; i < array.Rank; i++)
			{
				Marshal.WriteInt32(arrayPointer, array.GetLength(i));
				arrayPointer = (IntPtr)(((IntPtr)arrayPointer).ToInt64() + 4);
			}//write the array dimension length on the prefix

			if (array.Rank == 1)
			{
				switch (val)
				{
					case Marshal1DArray.Int8:
						arrayPointer = ByteAlignment(arrayPointer, Marshal.SizeOf(dataType));
						Marshal.Copy((byte[])array, 0, arrayPointer, array.Length);
						break;
					case Marshal1DArray.Int16:
						arrayPointer = ByteAlignment(arrayPointer, Marshal.SizeOf(dataType));
						Marshal.Copy((Int16[])array, 0, arrayPointer, array.Length);
						break;
					case Marshal1DArray.Int32:
						arrayPointer = ByteAlignment(arrayPointer, Marshal.SizeOf(dataType));
						Marshal.Copy((Int32[])array, 0, arrayPointer, array.Length);
						break;
					case Marshal1DArray.Int64:
						arrayPointer = ByteAlignment(arrayPointer, Marshal.SizeOf(dataType));
						Marshal.Copy((Int64[])array, 0, arrayPointer, array.Length);
						break;
					case Marshal1DArray.Single:
						arrayPointer = ByteAlignment(arrayPointer, Marshal.SizeOf(dataType));

						Marshal.Copy((float[])array, 0, arrayPointer, array.Length);
						break;
					case Marshal1DArray.Double:
						arrayPointer = ByteAlignment(arrayPointer, Marshal.SizeOf(dataType));

						Marshal.Copy((double[])array, 0, arrayPointer, array.Length);
						break;
				}
			}
			return arrayPointer;
		}

		/// <summary>
		/// marshal the .NET array data to an array
		/// </summary>
		/// <param name="value">the .NET array value</param>
		/// <param name="data">the pointer to the array handle</param>
		private static void MarshalFlatArrayIn(Array value, IntPtr data)
		{
			int typeSize = CalcSize(value.GetType().GetElementType());
			//LVVariant is not supported
			IntPtr dataPtr = Marshal.ReadIntPtr(data);
			if (value == null || value.Length == 0)
			{
				if (dataPtr != IntPtr.Zero)
				{
					LVRuntime.DSDisposeHandleFunc(dataPtr);
					Marshal.WriteIntPtr(data, IntPtr.Zero);
				}
				return;
			}

			// Prefix aligned to the element size, then the packed elements, as in the public
			// allocators.
			Int32 dimensionSize = ((IntPtr)ByteAlignment((IntPtr)(value.Rank * Marshal.SizeOf(typeof(Int32))), typeSize)).ToInt32();
			//dimensionSize size of prefix
			Int32 arraySize = dimensionSize + value.Length * typeSize;
			//arraySize prefix+array size
			if (dataPtr == IntPtr.Zero)
			{
				dataPtr = LVRuntime.DSNewHClrFunc(arraySize);
				if (dataPtr == IntPtr.Zero)
					throw new VIAssemblyException(Exceptionstrings.AllocateMemError);
				Marshal.WriteIntPtr(data, dataPtr);
			}
			else
			{
				int returnstatus = LVRuntime.DSSetHandleSizeFunc(dataPtr, arraySize);//realloc returned handle
				if (returnstatus != 0)
					throw new VIAssemblyException(Exceptionstrings.AllocateMemError);
			}

			MarshalFlatArrayInCore(value, data);
		}

		/// <summary>
		/// Fills a handle that is already sized: the per-dimension lengths first, then the
		/// elements.
		/// </summary>
		private static void MarshalFlatArrayInCore(Array values, IntPtr data)
		{
			IntPtr hArray = Marshal.ReadIntPtr(data);
			System.Type dataType = values.GetType().GetElementType();
			Int32 rank = values.GetType().GetArrayRank();
			IntPtr arrayPointer = Marshal.ReadIntPtr(hArray);
			for (int i = 0; i < values.Rank; i++)
			{
				Marshal.WriteInt32(arrayPointer, values.GetLength(i));
				arrayPointer = (IntPtr)(((IntPtr)arrayPointer).ToInt64() + 4);
			}//write the array dimension length on the prefix

			Array array = null;
			// Multi-rank arrays are flattened with BlockCopy so the 1D Marshal.Copy overloads can
			// be used; BlockCopy accepts only primitive element types.
			if(rank > 1)
			{
				array = Array.CreateInstance(dataType, values.Length);
	            Buffer.BlockCopy(values, 0, array, 0, Marshal.SizeOf(dataType) * values.Length);
			}
			else
			{
				array = values;
			}

			// Complex elements are written one at a time, each aligned to its component size.
			if (dataType == typeof(Cmplx128) || dataType == typeof(Cmplx64))
			{
				foreach (object value in array)
				{
					arrayPointer = ByteAlignment(arrayPointer, Marshal.SizeOf(dataType) / 2);
					MarshalArrayInStruct(value, arrayPointer);
					arrayPointer = (IntPtr)(((IntPtr)arrayPointer).ToInt64() + Marshal.SizeOf(dataType));
				}
			}
			else
			{
				if (dataType == typeof(Byte) || dataType == typeof(SByte))
				{
					arrayPointer = ByteAlignment(arrayPointer, Marshal.SizeOf(dataType));
					Marshal.Copy((byte[])array, 0, arrayPointer, array.Length);
				}  
				else if (dataType == typeof(Int16) || dataType == typeof(UInt16))
				{
					arrayPointer = ByteAlignment(arrayPointer, Marshal.SizeOf(dataType));
					Marshal.Copy((Int16[])array, 0, arrayPointer, array.Length);
				}
				else if (dataType == typeof(Int32) || dataType == typeof(UInt32))
				{
					arrayPointer = ByteAlignment(arrayPointer, Marshal.SizeOf(dataType));
					Marshal.Copy((Int32[])array, 0, arrayPointer, array.Length);
				}
				else if (dataType == typeof(Int64) || dataType == typeof(UInt64))
				{
					arrayPointer = ByteAlignment(arrayPointer, Marshal.SizeOf(dataType));
					Marshal.Copy((Int64[])array, 0, arrayPointer, array.Length);
				}
				else if (dataType == typeof(Single))
				{
					arrayPointer = ByteAlignment(arrayPointer, Marshal.SizeOf(dataType));
					Marshal.Copy((float[])array, 0, arrayPointer, array.Length);
				}
				else if (dataType == typeof(Double))
				{
					arrayPointer = ByteAlignment(arrayPointer, Marshal.SizeOf(dataType));
					Marshal.Copy((double[])array, 0, arrayPointer, array.Length);
				}
			}
		}


		#endregion Marshal primitives

		#region Handling alignment and offset

		/// <summary>
		/// Native size of dataType as it would be laid out from offset 0.
		/// </summary>
		internal static int CalcSize(System.Type dataType)
		{
			return CalcSizeWithOffset(dataType, 0);
		}

		/// <summary>
		/// Returns the offset just past dataType when placed at Offset, applying the same
		/// 64-bit-only alignment as ByteAlignment. Example on 64-bit: a struct of {byte, double}
		/// gives 1, then double aligned to 8, then 16.
		/// </summary>
		public static int CalcSizeWithOffset(System.Type dataType, int Offset)
		{
			if (dataType == typeof(byte) || dataType == typeof(sbyte) || dataType == typeof(Int16)
				|| dataType == typeof(UInt16) || dataType == typeof(Int32) || dataType == typeof(UInt32)
				|| dataType == typeof(Int64) || dataType == typeof(UInt64) || dataType == typeof(Single)
				|| dataType == typeof(Double) || dataType == typeof(Cmplx64) || dataType == typeof(Cmplx128))
			{
				Offset = (int)ByteAlignment((IntPtr)Offset, System.Runtime.InteropServices.Marshal.SizeOf(dataType));
				Offset = Offset + System.Runtime.InteropServices.Marshal.SizeOf(dataType);
				return Offset;
			}
			else if (dataType == typeof(bool))
			{
				// A bool is one byte with no alignment.
				return Offset + 1;
			}
			else if (dataType == typeof(string) || dataType.IsArray || dataType == typeof(LVPath))
			{
				Offset = (int)ByteAlignment((IntPtr)Offset, System.Runtime.InteropServices.Marshal.SizeOf(typeof(System.IntPtr)));
				Offset = Offset + System.Runtime.InteropServices.Marshal.SizeOf(typeof(System.IntPtr));
				return Offset;
			}
			else if (dataType.BaseType == typeof(System.Enum))
			{
				Offset = (int)ByteAlignment((IntPtr)Offset, System.Runtime.InteropServices.Marshal.SizeOf(Enum.GetUnderlyingType(dataType)));
				Offset = Offset + System.Runtime.InteropServices.Marshal.SizeOf(Enum.GetUnderlyingType(dataType));
				return Offset;
			}
			else if (dataType == typeof(System.DateTime))
			{
				// Since LvDateTime is not a valid type for GetSizeOfFields call, we have to do it manually.

				int offsetInitial = Marshal.SizeOf(typeof(LvDateTime));
				// DateTime is aligned to 8, while its size comes from LvDateTime.
				Offset = (int)ByteAlignment((IntPtr)Offset, 8);
				Offset = Offset + offsetInitial;
				return Offset;
			}
			else if (dataType.IsValueType)
			{
				int newOffset = GetSizeOfFields(dataType, Offset, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				return newOffset;
			}
			else if (dataType == typeof(DigitalTable))
			{
				int newOffset3 = GetSizeOfFields(dataType, Offset, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				return newOffset3;
			}
			else if (dataType.BaseType != null &&
					dataType.BaseType.IsGenericType && dataType.BaseType.GetGenericTypeDefinition() == typeof(Waveform<>))
			{
				int newOffset = GetSizeOfFields(dataType.BaseType, Offset, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				newOffset = GetSizeOfFields(dataType, newOffset, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				return newOffset;
			}
			else
			{// Possible object handle
				Int32 size = Marshal.SizeOf(typeof(System.IntPtr));
				Offset = (int)ByteAlignment((IntPtr)Offset, size);
				Offset = Offset + size;
				return Offset;
			}
		}

		public static IntPtr ByteAlignment(IntPtr pointer, Int32 typelen)
		{
			// Rounds the pointer or offset up to the next multiple of typelen, but only in a
			// 64-bit process; in a 32-bit process the value is returned unchanged, so every layout
			// built on this method is packed there. Example on 64-bit: offset 5 with typelen 4
			// gives 8, and offset 8 with typelen 8 stays 8. A typelen of zero would divide by
			// zero.
			if (Marshal.SizeOf(typeof(IntPtr)) == 8)// 64-bit machine
			{
				long align = (pointer.ToInt64() % typelen);
				if (align != 0)
				{
					pointer = (IntPtr)((long)pointer.ToInt64() + typelen - align);
				}
			}
			return pointer;
		}



		/// <summary>
		/// Accumulates each field's size in reflection order. GetFields does not guarantee
		/// declaration order, so the result relies on the order the runtime returns.
		/// </summary>
		private static int GetSizeOfFields(System.Type dataType, int size, BindingFlags flags)
		{
			FieldInfo[] fields = dataType.GetFields(flags);
			foreach (FieldInfo data in fields)
			{
				size = CalcSizeWithOffset(data.FieldType, size);
			}
			return size;
		}
		#endregion Handling alignment and offset

		#region Marshal other data type
		/// <summary>
		/// Copy the boolean value in to the prescribed parameter for
		/// an boolean variable or arrays of boolean variables.   Values of true or false are directly copied,
		/// not left as LabVIEW booleans. 
		/// </summary>
		/// <param name="value">the boolean input or a member in the in/out array, to pass to VI</param>
		/// <param name="data">the pointer to boolean data in source VI</param>
		private static void MarshalBooleanIn(bool value, IntPtr data)
		{
			if (value)
				Marshal.WriteByte(data, 1);
			else
				Marshal.WriteByte(data, 0);
		}

		/// <summary>
		/// copy data from instrument driver memory and return it as a boolean value.
		/// </summary>
		/// <param name="data">instrument driver memory</param>
		/// <returns>a boolean value</returns>
		private static bool MarshalBooleanOut(IntPtr data)
		{
			Byte value = Marshal.ReadByte(data);
			if (value == 0)
				return false;
			else
				return true;
		}

		private static void MarshalLvDataAcquisitionChannelIn(LVDataAcquisitionChannel value, IntPtr data)
		{
			MarshalStringIn(value.Channel, data);
		}

		private static LVDataAcquisitionChannel MarshalLvDataAcquisitionChannelOut(IntPtr data)
		{
			return new LVDataAcquisitionChannel(MarshalStringOut(data));
		}

		private static void MarshalPathIn(LVPath value, IntPtr data)
		{
			String pathString = value.Path;
			if (pathString == null)
				pathString = "";
			IntPtr ansi = Marshal.StringToHGlobalAnsi(pathString);

			int returnstatus = LVRuntime.FTextToPathFunc(ansi, pathString.Length, data);
			if (returnstatus != 0)
			{
				Marshal.FreeHGlobal(ansi);
				throw new VIAssemblyException(Exceptionstrings.FailedinFTextToPath);
			}
			Marshal.FreeHGlobal(ansi);
		}

		private static LVPath MarshalPathOut(IntPtr data)
		{
			IntPtr pCString = LVRuntime.PathToCStringFunc(data);
			LVPath path = new LVPath();
			if (pCString != IntPtr.Zero)
			{
				path.Path = Marshal.PtrToStringAnsi(Marshal.ReadIntPtr(pCString));
			}
			LVRuntime.DSDisposeHandleFunc(pCString);
			return path;
		}

		/// <summary>
		/// The timestamp is four 32-bit words: lsb at 0, tsb at 4, ssb at 8 and msb at 12, for 16
		/// bytes in all.
		/// </summary>
		private static void MarshalDateTimeIn(System.DateTime value, System.IntPtr data)
		{
			LvDateTime tstruct = LvDateTime.DateTimetoLvtime(value);
			Marshal.WriteInt32(new IntPtr(data.ToInt64() + 12), (Int32)tstruct.msb);
			Marshal.WriteInt32(new IntPtr(data.ToInt64() + 8), (Int32)tstruct.ssb);
			Marshal.WriteInt32(new IntPtr(data.ToInt64() + 4), (Int32)tstruct.tsb);
			Marshal.WriteInt32(data, (Int32)tstruct.lsb);
		}

		private static System.DateTime MarshalDateTimeOut(System.IntPtr data)
		{
			LvDateTime validLvDate = new LvDateTime((uint)Marshal.ReadInt32(new IntPtr(data.ToInt64() + 12)),
					(uint)Marshal.ReadInt32(new IntPtr(data.ToInt64() + 8)), (uint)Marshal.ReadInt32(new IntPtr(data.ToInt64() + 4)),
					(uint)Marshal.ReadInt32(data));
			System.DateTime date = LvDateTime.LvtimetoDateTime(validLvDate);
			return date;
		}

		private static void MarshalSglIn(float value, IntPtr data)
		{
			// Copies the float's bit pattern, so no numeric conversion or rounding happens.
			Marshal.WriteInt32(data, BitConverter.ToInt32(BitConverter.GetBytes((float)value), 0));
		}

        private static void MarshalFxpIn(Decimal value, IntPtr data)
        {
            // Scales by 10,000 into an Int64. Example: 1.5M is written as 15000. Values beyond the
            // currency range throw OverflowException.
            Marshal.WriteInt64(data, Decimal.ToOACurrency(value));
        }

		private static Single MarshalSglOut(IntPtr data)
		{
			Int32 value = Marshal.ReadInt32(data);
			return BitConverter.ToSingle(BitConverter.GetBytes(value), 0);
		}

		private static void MarshalDblIn(double value, IntPtr data)
		{
			Marshal.WriteInt64(data, BitConverter.ToInt64(BitConverter.GetBytes(value), 0));
		}

		private static Double MarshalDblOut(IntPtr data)
		{
			Int64 value = Marshal.ReadInt64(data);
			return BitConverter.Int64BitsToDouble(value);
		}

		private static void MarshalVatiantIn(object value, IntPtr data, IntPtr typeDescriptor, IntPtr LvVariantPtr)
		{
			IntPtr variantPointer = IntPtr.Zero;
			int status = 0;
			IntPtr dataptr = LVRuntime.LVVariantGetDataPtrFunc(LvVariantPtr);
			// Strings are set through the runtime's string setter; every other type goes through a
			// native VARIANT.
			if (value.GetType() != typeof(string))
			{
				variantPointer = Marshal.AllocHGlobal(10 * Marshal.SizeOf(value.GetType()));
				try
				{
					Marshal.GetNativeVariantForObject(value, variantPointer);
				}
				catch
				{
					Marshal.FreeHGlobal(variantPointer);
					throw;
				}
				status = LVRuntime.BldDllConvertToLVDataTDRFunc(variantPointer, typeDescriptor, data);
			}
			else
			{
				variantPointer = LVRuntime.DSNewHClrFunc(4 + ((string)value).Length);
				MarshalStringIn((string)value, variantPointer);
				IntPtr pointerHandle = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(IntPtr)));
				Marshal.WriteIntPtr(pointerHandle, variantPointer);
				status = LVRuntime.LvVariantSetLStrFunc(LvVariantPtr, variantPointer);
				dataptr = LVRuntime.LVVariantGetDataPtrFunc(LvVariantPtr);
				MarshalStringIn((string)value, variantPointer);
				Marshal.WriteIntPtr(dataptr, variantPointer);
			}
			if (status != 0)
				throw new VIAssemblyException(Exceptionstrings.CannotConvertObjecttoVariant);
		}

		private static void MarshalVariantIn(object value, IntPtr data, IntPtr typeDescriptor)
		{
			IntPtr variantPointer = IntPtr.Zero;
			int status = 0;
			// A native VARIANT is 16 bytes in a 32-bit process and 24 in a 64-bit one.
			int variantSize = 16;
			if (Marshal.SizeOf(typeof(IntPtr)) == 8)
			{
				variantSize = 24;
			}
			variantPointer = Marshal.AllocHGlobal(variantSize);

			try
			{
				Marshal.GetNativeVariantForObject(value, variantPointer);
			}
			catch (Exception e)
			{
				// The VARIANT is cleared before its memory is freed, so that anything it owns is
				// released; this happens on failure as well as on success.
				VariantClear(variantPointer);
				Marshal.FreeHGlobal(variantPointer);
				throw e;
			}
			status = LVRuntime.BldDllConvertToLVDataTDRFunc(variantPointer, typeDescriptor, data);
			VariantClear(variantPointer);
			Marshal.FreeHGlobal(variantPointer);

			if (status != 0)
				throw new VIAssemblyException(Exceptionstrings.CannotConvertObjecttoVariant);
		}

		/// <summary>
		/// data points at the slot holding the runtime variant handle, not at the handle itself.
		/// </summary>
		private static object MarshalVariantOut(IntPtr data, IntPtr typeDescriptor)
		{
			IntPtr dataPtr = LVRuntime.LVVariantGetDataPtrFunc(Marshal.ReadIntPtr(data));
			int variantSize = 16;
			if (Marshal.SizeOf(typeof(IntPtr)) == 8)
			{
				variantSize = 24;
			}
			IntPtr variantPointer = Marshal.AllocHGlobal(variantSize);
			int status = LVRuntime.BldDllConvertToAXVariantTDRFunc(dataPtr, typeDescriptor, variantPointer);
			if (status != 0)
			{
				VariantClear(variantPointer);
				Marshal.FreeHGlobal(variantPointer);
				throw new VIAssemblyException(Exceptionstrings.CannotConvertObjecttoVariant);
			}
			object instance = null;
			// The finally block clears and frees the VARIANT whether or not the conversion
			// succeeded.
			try
			{
				instance = Marshal.GetObjectForNativeVariant(variantPointer);
			}
			catch
			{
				throw new VIAssemblyException(Exceptionstrings.CannotConvertObjecttoVariant);
			}
			finally
			{
				VariantClear(variantPointer);
				Marshal.FreeHGlobal(variantPointer);
			}
			return instance;
		}

		/// <summary>
		/// Waveform layout: timestamp 16 bytes, dt double at 16, Y array handle at 24, error
		/// cluster after that pointer, then the attributes variant after the error cluster.
		/// </summary>
		private static Waveform<T> MarshalWaveformOut<T>(IntPtr data, ref System.Array arraySamples)
		{
			Waveform<T> waveform = new Waveform<T>();
			waveform.StartTime = MarshalDateTimeOut(data);
			waveform.DeltaT = MarshalDblOut(new IntPtr(data.ToInt64() + 4 * Marshal.SizeOf(typeof(Int32))));
			arraySamples = MarshalArrayOut(arraySamples.GetType(), new IntPtr(data.ToInt64() + 4 * Marshal.SizeOf(typeof(Int32)) + Marshal.SizeOf(typeof(Double))));
			waveform.WaveformError = MarshalErrorClusterOut(new IntPtr(data.ToInt64() + 4 * Marshal.SizeOf(typeof(Int32))
					+ Marshal.SizeOf(typeof(Double)) + Marshal.SizeOf(typeof(IntPtr))));
			// A set error status in the stored waveform is raised as an exception instead of being
			// returned.
			if (waveform.WaveformError.Status)
				throw new VIAssemblyException(waveform.WaveformError);

			int newOffset;
			// 16 and 9 are the error cluster sizes on 64-bit and 32-bit, as computed in
			// MarshalErrorClusterIn.
			if (Marshal.SizeOf(typeof(IntPtr)) == 8)
			{
				newOffset = 16;
			}
			else
			{
				newOffset = 9;
			}
			IntPtr pointerHandle = new IntPtr(data.ToInt64() + 4 * Marshal.SizeOf(typeof(Int32))
					+ Marshal.SizeOf(typeof(Double)) + Marshal.SizeOf(typeof(IntPtr)) + newOffset);
			IntPtr variantPointer = Marshal.ReadIntPtr(pointerHandle);
			if (variantPointer != IntPtr.Zero)
			{
				IntPtr typeDescriptor = LVRuntime.LVVariantGetTypeFunc(variantPointer);
				if (typeDescriptor == IntPtr.Zero)
					throw new VIAssemblyException(Exceptionstrings.FailedinLVVariantGetType);
				waveform.WaveformAttributes = MarshalVariantOut(pointerHandle, typeDescriptor);
			}
			return waveform;
		}

		private static void MarshalWaveformIn<T>(Waveform<T> value, IntPtr data, System.Array arrSamples)
		{
			Int32 returnstatus = 0;
			MarshalDateTimeIn(value.StartTime, data);
			MarshalDblIn(value.DeltaT, new IntPtr(data.ToInt64() + 4 * Marshal.SizeOf(typeof(Int32))));
			IntPtr pointerHandle = (IntPtr)(data.ToInt64() + 4 * Marshal.SizeOf(typeof(Int32)) + Marshal.SizeOf(typeof(Double)));
			IntPtr arrayPointer = Marshal.ReadIntPtr(pointerHandle);
			System.Type dataType = arrSamples.GetType().GetElementType();
			if (dataType.IsArray)
				throw new VIAssemblyException(Exceptionstrings.CannotSupportRecursiveArray);
			// Sized like the other array helpers; MarshalFlatArrayIn below sizes the handle again
			// for the same array.
			int dataSize = (ByteAlignment((IntPtr)(arrSamples.Rank * Marshal.SizeOf(typeof(Int32))), CalcSize(dataType))).ToInt32() + arrSamples.Length * CalcSize(dataType);
			//LVVariant and Digitial waveform are not supported
			if (LVRuntime.DSCheckHandleFunc(arrayPointer) != 0)
			{
				Marshal.WriteIntPtr(pointerHandle, LVRuntime.DSNewHClrFunc(dataSize));
			}
			else
			{
				returnstatus = LVRuntime.DSSetHandleSizeFunc(arrayPointer, dataSize);
				if (returnstatus != 0)
					throw new VIAssemblyException(Exceptionstrings.AllocateMemError);
			}
			MarshalFlatArrayIn(arrSamples, pointerHandle);
			//Marshal waveform error cluster
			MarshalErrorClusterIn(value.WaveformError, new IntPtr(((IntPtr)pointerHandle).ToInt64() + Marshal.SizeOf(typeof(IntPtr))));

			int newOffset;
			if (value.WaveformAttributes != null)
			{
				if (Marshal.SizeOf(typeof(IntPtr)) == 8)
				{
					newOffset = 16;
				}
				else
				{
					newOffset = 9;
				}
				IntPtr variantHandle = new IntPtr(((IntPtr)pointerHandle).ToInt64() + Marshal.SizeOf(typeof(IntPtr)) + newOffset);

				// An attributes variant is created in place only when the slot is still zero.
				if (Marshal.ReadIntPtr(variantHandle) == IntPtr.Zero)
				{						

					returnstatus = LVRuntime.LVVariantCreateLVVariantInVariantFunc(variantHandle);
					if (returnstatus != 0)
						throw new VIAssemblyException(Exceptionstrings.FailedinLVVariantCreateLVVariantInVariant);
				}

				IntPtr data1 = LVRuntime.LVVariantGetDataPtrFunc(Marshal.ReadIntPtr(variantHandle));
				if (data1 == IntPtr.Zero)
					throw new VIAssemblyException(Exceptionstrings.FailedinLVVariantGetDataPtr);
				IntPtr typeDescriptor1 = LVRuntime.LVVariantGetTypeFunc(Marshal.ReadIntPtr(variantHandle));

				if (typeDescriptor1 == IntPtr.Zero)
					throw new VIAssemblyException(Exceptionstrings.FailedinLVVariantGetType);

				//Marshal attributes
				MarshalVariantIn(value.WaveformAttributes, data1, typeDescriptor1);

			}
		}

		/// <summary>
		/// The digital waveform's Y data is a digital table made of two pointer-sized handles, so
		/// the error cluster starts 2 pointers after dt.
		/// </summary>
		private static void MarshalDigitalWaveformIn(DigitalWaveform value, System.IntPtr data)
		{
			Int32 returnstatus = 0;
			MarshalDateTimeIn(value.StartTime, data);
			MarshalDblIn(value.DeltaT, new IntPtr(data.ToInt64() + 4 * Marshal.SizeOf(typeof(Int32))));
			MarshalDigitalTableIn(value.YData, new IntPtr(data.ToInt64() + 4 * Marshal.SizeOf(typeof(Int32)) + Marshal.SizeOf(typeof(Double))));
			//Marshal waveform error cluster
			MarshalErrorClusterIn(value.WaveformError, new IntPtr(data.ToInt64() + 4 * Marshal.SizeOf(typeof(Int32)) + Marshal.SizeOf(typeof(Double))
				+ 2 * Marshal.SizeOf(typeof(System.IntPtr))));
			if (value.WaveformAttributes != null)
			{
				int newOffset;
				if (Marshal.SizeOf(typeof(IntPtr)) == 8)
				{
					newOffset = 16;
				}
				else
				{
					newOffset = 9;
				}
				IntPtr variantHandle = new IntPtr(data.ToInt64() + 4 * Marshal.SizeOf(typeof(Int32)) + Marshal.SizeOf(typeof(Double))
					+ 2 * Marshal.SizeOf(typeof(System.IntPtr)) + newOffset);
				// Unlike MarshalWaveformIn, a new variant is created whether or not the slot
				// already holds one.
				returnstatus = LVRuntime.LVVariantCreateLVVariantInVariantFunc(variantHandle);
				if (returnstatus != 0)
					throw new VIAssemblyException(Exceptionstrings.FailedinLVVariantCreateLVVariantInVariant);
				IntPtr data1 = LVRuntime.LVVariantGetDataPtrFunc(Marshal.ReadIntPtr(variantHandle));
				if (data1 == IntPtr.Zero)
					throw new VIAssemblyException(Exceptionstrings.FailedinLVVariantGetDataPtr);
				IntPtr typeDescriptor1 = LVRuntime.LVVariantGetTypeFunc(Marshal.ReadIntPtr(variantHandle));
				if (typeDescriptor1 == IntPtr.Zero)
					throw new VIAssemblyException(Exceptionstrings.FailedinLVVariantGetType);
				MarshalVariantIn(value.WaveformAttributes, data1, typeDescriptor1);
			}
		}

		private static DigitalWaveform MarshalDigitalWaveformOut(IntPtr data)
		{
			DigitalWaveform waveform = new DigitalWaveform();
			waveform.StartTime = MarshalDateTimeOut(data);
			waveform.DeltaT = MarshalDblOut(new IntPtr(data.ToInt64() + 4 * Marshal.SizeOf(typeof(Int32))));
			waveform.YData = MarshalDigitalTableOut(new IntPtr(data.ToInt64() + 4 * Marshal.SizeOf(typeof(Int32))
					+ Marshal.SizeOf(typeof(Double))));
			waveform.WaveformError = MarshalErrorClusterOut(new IntPtr(data.ToInt64() + 4 * Marshal.SizeOf(typeof(Int32))
					+ Marshal.SizeOf(typeof(Double)) + 2 * Marshal.SizeOf(typeof(IntPtr))));
			if (waveform.WaveformError.Status)
				throw new VIAssemblyException(waveform.WaveformError);

			int newOffset;
			if (Marshal.SizeOf(typeof(IntPtr)) == 8)
			{
				newOffset = 16;
			}
			else
			{
				newOffset = 9;
			}
			IntPtr pointerHandle = (IntPtr)(data.ToInt64() + 4 * Marshal.SizeOf(typeof(Int32))
					+ Marshal.SizeOf(typeof(Double)) + 2 * Marshal.SizeOf(typeof(IntPtr)) + newOffset);
			IntPtr variantPointer = Marshal.ReadIntPtr(pointerHandle);
			if (variantPointer != IntPtr.Zero)
			{
				IntPtr typeDescriptor = LVRuntime.LVVariantGetTypeFunc(variantPointer);
				if (typeDescriptor == IntPtr.Zero)
					throw new VIAssemblyException(Exceptionstrings.FailedinLVVariantGetType);
				waveform.WaveformAttributes = MarshalVariantOut(pointerHandle, typeDescriptor);
			}
			return waveform;
		}

		/// <summary>
		/// A digital table is two consecutive handles: the transitions int array, then the 2D byte
		/// data.
		/// </summary>
		private static void MarshalDigitalTableIn(DigitalTable value, System.IntPtr data)
		{
			MarshalFlatArrayIn((Array)value.Transitions, data);
			MarshalFlatArrayIn((Array)value.YData, (IntPtr)(data.ToInt64() + Marshal.SizeOf(typeof(IntPtr))));
		}

		private static DigitalTable MarshalDigitalTableOut(IntPtr data)
		{
			// The (1,1,1) instance only supplies the field types that MarshalArrayOut uses to
			// build the real arrays.
			DigitalTable dt = new DigitalTable(1, 1, 1);
			dt.Transitions = (int[])MarshalArrayOut(dt.Transitions.GetType(), data);
			dt.YData = (byte[,])MarshalArrayOut(dt.YData.GetType(), new IntPtr(data.ToInt64() + Marshal.SizeOf(typeof(IntPtr))));
			return dt;
		}
		#endregion Marshal other data type

        #region Marshal prefix functions

        /// <summary>
        /// Same lookup as the overload below, without fetching the type descriptor, for callers
        /// that write plain fixed-size values.
        /// </summary>
        private static IntPtr MarshalPrefix(IntPtr entryPointDataSpace, int terminalIndex, passdi type)
        {
            IntPtr Param;
            Int32 paramSize;
            Int32 paramFlagOffset;
            Int32 pdataOffset;
            IntPtr structOffset;
            structOffset = Marshal.OffsetOf(typeof(EntryPointDSRec), "Parameter");
            Param = Marshal.ReadIntPtr(entryPointDataSpace, structOffset.ToInt32());
            paramSize = Marshal.SizeOf(typeof(VIParam));
            paramFlagOffset = Marshal.OffsetOf(typeof(VIParam), "flags").ToInt32();
            pdataOffset = terminalIndex * paramSize;
            if (type == passdi.Input)
                Marshal.WriteInt32(Param, pdataOffset + paramFlagOffset, 0); //set passedInd = 0

            return Marshal.ReadIntPtr(Param, pdataOffset);
        }

        /// <summary>
        /// Locates terminal terminalIndex in the node's dataspace. Each VIParam entry is paramSize
        /// bytes, and its first pointer-sized field is the data pointer. The type descriptor table
        /// is the first pointer stored at entryPointDataSpace and is indexed by terminal. Example:
        /// with a 16-byte VIParam, terminal 3 starts at byte 48 of the parameter block.
        /// </summary>
        private static void MarshalPrefix(IntPtr entryPointDataSpace, int terminalIndex, passdi type, out IntPtr pdata, out IntPtr typeDescriptor)
        {
            IntPtr Param;
            Int32 paramSize;
            Int32 paramFlagOffset;
            Int32 pdataOffset;
            IntPtr structOffset;
            structOffset = Marshal.OffsetOf(typeof(EntryPointDSRec), "Parameter");
            Param = Marshal.ReadIntPtr(entryPointDataSpace, structOffset.ToInt32());
            paramSize = Marshal.SizeOf(typeof(VIParam));
            paramFlagOffset = Marshal.OffsetOf(typeof(VIParam), "flags").ToInt32();
            pdataOffset = terminalIndex * paramSize;
            // For inputs only, the entry's flags field is zeroed before the data is written;
            // outputs leave the flags untouched.
            if (type == passdi.Input)
                Marshal.WriteInt32(Param, pdataOffset + paramFlagOffset, 0); //set passedInd = 0

            pdata = Marshal.ReadIntPtr(Param, pdataOffset);
            // The first read gives the descriptor table; the second picks the pointer-sized slot
            // for this terminal.
            typeDescriptor = Marshal.ReadIntPtr(entryPointDataSpace);
            typeDescriptor = Marshal.ReadIntPtr(typeDescriptor, terminalIndex * Marshal.SizeOf(typeof(IntPtr)));

        }

        #endregion

        #region Marshal array functions

        #region Write array element
        /// <summary>
        /// The element writers store one element at the current position and then advance by size,
        /// so consecutive calls fill the array in row-major order. Callers pass a size that matches
        /// the stride used when the handle was sized.
        /// </summary>
        public static void MarshalElementByte(ref IntPtr arrayPointer, Int32 size, Byte element)
        {
            Marshal.WriteByte(arrayPointer, element);
            arrayPointer = (IntPtr)(arrayPointer.ToInt64() + size);
        }

        public static void MarshalElementSByte(ref IntPtr arrayPointer, Int32 size, SByte element)
        {
            MarshalElementByte(ref arrayPointer, size, (Byte)element);
        }

        public static void MarshalElementInt16(ref IntPtr arrayPointer, Int32 size, Int16 element)
        {
            arrayPointer = ByteAlignment(arrayPointer, size);
            Marshal.WriteInt16(arrayPointer, element);
            arrayPointer = (IntPtr)(arrayPointer.ToInt64() + size);
        }

        public static void MarshalElementUInt16(ref IntPtr arrayPointer, Int32 size, UInt16 element)
        {
            MarshalElementInt16(ref arrayPointer, size, (Int16)element);
        }

        public static void MarshalElementInt32(ref IntPtr arrayPointer, Int32 size, Int32 element)
        {
            arrayPointer = ByteAlignment(arrayPointer, size);
            Marshal.WriteInt32(arrayPointer, element);
            arrayPointer = (IntPtr)(arrayPointer.ToInt64() + size);
        }

        public static void MarshalElementUInt32(ref IntPtr arrayPointer, Int32 size, UInt32 element)
        {
            MarshalElementInt32(ref arrayPointer, size, (Int32)element);
        }

        public static void MarshalElementInt64(ref IntPtr arrayPointer, Int32 size, Int64 element)
        {
            arrayPointer = ByteAlignment(arrayPointer, size);
            Marshal.WriteInt64(arrayPointer, element);
            arrayPointer = (IntPtr)(arrayPointer.ToInt64() + size);
        }

        public static void MarshalElementUInt64(ref IntPtr arrayPointer, Int32 size, UInt64 element)
        {
            MarshalElementInt64(ref arrayPointer, size, (Int64)element);
        }

        public static void MarshalElementSingle(ref IntPtr arrayPointer, Int32 size, Single element)
        {
            arrayPointer = ByteAlignment(arrayPointer, size);
            MarshalSglIn((Single)element, arrayPointer);
            arrayPointer = (IntPtr)(arrayPointer.ToInt64() + size);
        }

        public static void MarshalElementDouble(ref IntPtr arrayPointer, Int32 size, Double element)
        {
            arrayPointer = ByteAlignment(arrayPointer, size);
            MarshalDblIn((Double)element, arrayPointer);
            arrayPointer = (IntPtr)(arrayPointer.ToInt64() + size);
        }

        public static void MarshalElementDecimal(ref IntPtr arrayPointer, Int32 size, Decimal element)
        {
            arrayPointer = ByteAlignment(arrayPointer, size);
            MarshalFxpIn(element, arrayPointer);
            arrayPointer = (IntPtr)(arrayPointer.ToInt64() + size);
        }

        public static void MarshalElementCmplx64(ref IntPtr arrayPointer, Int32 size, Cmplx64 element)
        {
            // Complex values are aligned to their component size (size / 2).
            arrayPointer = ByteAlignment(arrayPointer, size / 2);
            MarshalArrayInStruct(element, arrayPointer);
            Marshal.SizeOf(element);
            arrayPointer = (IntPtr)(arrayPointer.ToInt64() + size);
        }

        public static void MarshalElementCmplx128(ref IntPtr arrayPointer, Int32 size, Cmplx128 element)
        {
            arrayPointer = ByteAlignment(arrayPointer, size / 2);
            MarshalArrayInStruct(element, arrayPointer);
            arrayPointer = (IntPtr)(arrayPointer.ToInt64() + size);
        }

        public static void MarshalElementString(ref IntPtr arrayPointer, Int32 size, String element)
        {

            arrayPointer = ByteAlignment(arrayPointer, size);
            String localInput = "";
            if (element != null)
                localInput = element;

            // A null string is written as an empty string.
            MarshalStringIn(localInput, arrayPointer);
            arrayPointer = (IntPtr)(arrayPointer.ToInt64() + size);

        }

        public static void MarshalElementLVPath(ref IntPtr arrayPointer, Int32 size, LVPath element)
        {

            arrayPointer = ByteAlignment(arrayPointer, size);
            MarshalPathIn(element, arrayPointer);
            arrayPointer = (IntPtr)(arrayPointer.ToInt64() + size);
        }

        public static void MarshalElementLVDataAcquisitionChannel(ref IntPtr arrayPointer, Int32 size, LVDataAcquisitionChannel element)
        {

            arrayPointer = ByteAlignment(arrayPointer, size);
            if (element.Channel != null)
                 element.Channel.ToString();
            MarshalLvDataAcquisitionChannelIn(element, arrayPointer);
            arrayPointer = (IntPtr)(arrayPointer.ToInt64() + size);
        }

        public static void MarshalElementLVReferenceNumber(ref IntPtr arrayPointer, Int32 size, LVReferenceNumber element)
        {

            arrayPointer = ByteAlignment(arrayPointer, size);
            Marshal.StructureToPtr(element, arrayPointer, false);
            arrayPointer = (IntPtr)(arrayPointer.ToInt64() + size);
        }

        public static void MarshalElementLVSpecificReferenceNumber(ref IntPtr arrayPointer, Int32 size, LVBaseRefnum element)
        {
            arrayPointer = ByteAlignment(arrayPointer, size);
            Marshal.StructureToPtr(element, arrayPointer, false);
            arrayPointer = (IntPtr)(arrayPointer.ToInt64() + size);
        }

        public static void MarshalElementBoolean(ref IntPtr arrayPointer, Int32 size, Boolean element)
        {

            // Booleans are one byte and are written with no alignment.
            MarshalBooleanIn(element, arrayPointer);
            arrayPointer = (IntPtr)(arrayPointer.ToInt64() + size);
        }

        public static void MarshalElementDateTime(ref IntPtr arrayPointer, Int32 size, System.DateTime element)
        {

            // DateTime is always aligned to 8 and advances 16 bytes, ignoring size.
            arrayPointer = ByteAlignment(arrayPointer, 8);
            MarshalDateTimeIn(element, arrayPointer);
            arrayPointer = (IntPtr)(arrayPointer.ToInt64() + 16);
        }

        public static void MarshalElementEnumByte(ref IntPtr arrayPointer, Int32 size, Byte element)
        {

            arrayPointer = ByteAlignment(arrayPointer, size);
            Marshal.WriteByte(arrayPointer, Convert.ToByte(element, System.Globalization.CultureInfo.InvariantCulture));
            arrayPointer = (IntPtr)(arrayPointer.ToInt64() + size);
        }

        public static void MarshalElementEnumUInt16(ref IntPtr arrayPointer, Int32 size, UInt16 element)
        {

            arrayPointer = ByteAlignment(arrayPointer, size);
            Marshal.WriteInt16(arrayPointer, Convert.ToInt16(element, System.Globalization.CultureInfo.InvariantCulture));
            arrayPointer = (IntPtr)(arrayPointer.ToInt64() + size);
        }

        public static void MarshalElementEnumUInt32(ref IntPtr arrayPointer, Int32 size, UInt32 element)
        {

            arrayPointer = ByteAlignment(arrayPointer, size);
            Marshal.WriteInt32(arrayPointer, Convert.ToInt32(element, System.Globalization.CultureInfo.InvariantCulture));
            arrayPointer = (IntPtr)(arrayPointer.ToInt64() + size);
        }

        public static void MarshalElementDigitalTable(ref IntPtr arrayPointer, Int32 size, DigitalTable element)
        {
            arrayPointer = ByteAlignment(arrayPointer, Marshal.SizeOf(typeof(IntPtr)));
            MarshalDigitalTableIn(element, arrayPointer);
            arrayPointer = (IntPtr)(arrayPointer.ToInt64() + size);
        }

        public static void MarshalElementDigitalWaveform(ref IntPtr arrayPointer, Int32 size, DigitalWaveform element)
        {
            arrayPointer = ByteAlignment(arrayPointer, 8);
            MarshalDigitalWaveformIn(element, arrayPointer);
            arrayPointer = (IntPtr)(arrayPointer.ToInt64() + size);
        }

        public static void MarshalElementWaveform<T>(ref IntPtr arrayPointer, Int32 size, Waveform<T[]> element)
        {
            arrayPointer = ByteAlignment(arrayPointer, 8);
            if (element != null)
            {
                MarshalWaveformIn(element, arrayPointer, element.YData);
                arrayPointer = (IntPtr)(arrayPointer.ToInt64() + size);
            }
            else
            {
                throw new System.ArgumentException(Exceptionstrings.InvaildInputArrayElement);
            }
        }

        public static void MarshalElementDotNetObject(ref IntPtr arrayPointer, Int32 size, Object element, IntPtr lvClientPtr, 
                                                      List<Int32> dotNetCookieList)
        {
            arrayPointer = ByteAlignment(arrayPointer, size);
            // The GCHandle keeps the object alive while the runtime holds its refnum; this method
            // does not free it.
            GCHandle objHandle = GCHandle.Alloc(element);
            Int32 refNum = LVRuntime.DNGetRefnumForObjectFunc(lvClientPtr, GCHandle.ToIntPtr(objHandle));
            LVReferenceNumber lvRef = new LVReferenceNumber(refNum);
            Marshal.StructureToPtr(lvRef, arrayPointer, false);
            // The refnum is recorded so ReleaseDotNetCookies can release it after the call.
            dotNetCookieList.Add(refNum);

            arrayPointer = (IntPtr)(arrayPointer.ToInt64() + size);
        }

        public static void MarshalElementLVVariant(ref IntPtr arrayPointer, Int32 size, LVVariant element)
        {
            arrayPointer = ByteAlignment(arrayPointer, size);
            // A null element or null payload throws, because there is no value to convert.
            if (element == null || element.value == null)
            {
                throw new System.ArgumentException(Exceptionstrings.InvaildInputArrayElement);
            }
            int returnstatus;
            if (Marshal.ReadIntPtr(arrayPointer) == IntPtr.Zero)
            {
                returnstatus = LVRuntime.LVVariantCreateLVVariantInVariantFunc(arrayPointer);
                if (returnstatus != 0)
                    throw new VIAssemblyException(Exceptionstrings.FailedinLVVariantCreateLVVariantInVariant);

            }
            IntPtr variantDesc = LVRuntime.LVVariantGetTypeFunc(Marshal.ReadIntPtr(arrayPointer));
            if (variantDesc == IntPtr.Zero)
                throw new VIAssemblyException(Exceptionstrings.FailedinLVVariantGetType);

            IntPtr data = LVRuntime.LVVariantGetDataPtrFunc(Marshal.ReadIntPtr(arrayPointer));
            if (data == IntPtr.Zero)
                throw new VIAssemblyException(Exceptionstrings.FailedinLVVariantGetDataPtr);
            MarshalVariantIn(element.value, data, variantDesc);
            arrayPointer = (IntPtr)(arrayPointer.ToInt64() + size);
        }

        #endregion

        #region Read array Element

        /// <summary>
        /// The readers mirror the element writers: read at the current position, store at
        /// ArrayIndex, then advance by size.
        /// </summary>
        public static void MarshalOutputByteInArray(ref IntPtr arrayPointer, System.Array OutputArray, Int32[] ArrayIndex, Int32 size)
        {
            OutputArray.SetValue(Marshal.ReadByte(arrayPointer), ArrayIndex);
            arrayPointer = (IntPtr)(arrayPointer.ToInt64() + size);
        }

        public static void MarshalOutputSByteInArray(ref IntPtr arrayPointer, System.Array OutputArray, Int32[] ArrayIndex, Int32 size)
        {
            OutputArray.SetValue((SByte)Marshal.ReadByte(arrayPointer), ArrayIndex);
            arrayPointer = (IntPtr)(arrayPointer.ToInt64() + size);
        }

        public static void MarshalOutputInt16InArray(ref IntPtr arrayPointer, System.Array OutputArray, Int32[] ArrayIndex, Int32 size)
        {
            arrayPointer = ByteAlignment(arrayPointer, size);
            OutputArray.SetValue(Marshal.ReadInt16(arrayPointer), ArrayIndex);
            arrayPointer = (IntPtr)(arrayPointer.ToInt64() + size);
        }

        public static void MarshalOutputUInt16InArray(ref IntPtr arrayPointer, System.Array OutputArray, Int32[] ArrayIndex, Int32 size)
        {
            arrayPointer = ByteAlignment(arrayPointer, size);
            OutputArray.SetValue((UInt16)Marshal.ReadInt16(arrayPointer), ArrayIndex);
            arrayPointer = (IntPtr)(arrayPointer.ToInt64() + size);
        }

        public static void MarshalOutputInt32InArray(ref IntPtr arrayPointer, System.Array OutputArray, Int32[] ArrayIndex, Int32 size)
        {
            arrayPointer = ByteAlignment(arrayPointer, size);
            OutputArray.SetValue(Marshal.ReadInt32(arrayPointer), ArrayIndex);
            arrayPointer = (IntPtr)(arrayPointer.ToInt64() + size);
        }

        public static void MarshalOutputUInt32InArray(ref IntPtr arrayPointer, System.Array OutputArray, Int32[] ArrayIndex, Int32 size)
        {
            arrayPointer = ByteAlignment(arrayPointer, size);
            OutputArray.SetValue((UInt32)Marshal.ReadInt32(arrayPointer), ArrayIndex);
            arrayPointer = (IntPtr)(arrayPointer.ToInt64() + size);
        }

        public static void MarshalOutputInt64InArray(ref IntPtr arrayPointer, System.Array OutputArray, Int32[] ArrayIndex, Int32 size)
        {
            arrayPointer = ByteAlignment(arrayPointer, size);
            OutputArray.SetValue(Marshal.ReadInt64(arrayPointer), ArrayIndex);
            arrayPointer = (IntPtr)(arrayPointer.ToInt64() + size);
        }

        public static void MarshalOutputUInt64InArray(ref IntPtr arrayPointer, System.Array OutputArray, Int32[] ArrayIndex, Int32 size)
        {
            arrayPointer = ByteAlignment(arrayPointer, size);
            OutputArray.SetValue((UInt64)Marshal.ReadInt64(arrayPointer), ArrayIndex);
            arrayPointer = (IntPtr)(arrayPointer.ToInt64() + size);
        }

        public static void MarshalOutputSingleInArray(ref IntPtr arrayPointer, System.Array OutputArray, Int32[] ArrayIndex, Int32 size)
        {
            arrayPointer = ByteAlignment(arrayPointer, size);
            OutputArray.SetValue(MarshalSglOut(arrayPointer), ArrayIndex);
            arrayPointer = (IntPtr)(arrayPointer.ToInt64() + size);
        }

        public static void MarshalOutputDoubleInArray(ref IntPtr arrayPointer, System.Array OutputArray, Int32[] ArrayIndex, Int32 size)
        {
            arrayPointer = ByteAlignment(arrayPointer, size);
            OutputArray.SetValue(MarshalDblOut(arrayPointer), ArrayIndex);
            arrayPointer = (IntPtr)(arrayPointer.ToInt64() + size);
        }

        public static void MarshalOutputCmplx64InArray(ref IntPtr arrayPointer, System.Array OutputArray, Int32[] ArrayIndex, Int32 size)
        {
            arrayPointer = ByteAlignment(arrayPointer, size / 2);
            OutputArray.SetValue(Marshal.PtrToStructure(arrayPointer, typeof(Cmplx64)), ArrayIndex);
            arrayPointer = (IntPtr)(arrayPointer.ToInt64() + size);
        }

        public static void MarshalOutputCmplx128InArray(ref IntPtr arrayPointer, System.Array OutputArray, Int32[] ArrayIndex, Int32 size)
        {
            arrayPointer = ByteAlignment(arrayPointer, size / 2);
            OutputArray.SetValue(Marshal.PtrToStructure(arrayPointer, typeof(Cmplx128)), ArrayIndex);
            arrayPointer = (IntPtr)(arrayPointer.ToInt64() + size);
        }

        public static void MarshalOutputStringInArray(ref IntPtr arrayPointer, System.Array OutputArray, Int32[] ArrayIndex, Int32 size)
        {
            arrayPointer = ByteAlignment(arrayPointer, size);
            IntPtr pstr = Marshal.ReadIntPtr(arrayPointer);
            OutputArray.SetValue(MarshalStringOut(pstr), ArrayIndex);
            arrayPointer = (IntPtr)(arrayPointer.ToInt64() + size);
        }

        public static void MarshalOutputLVPathInArray(ref IntPtr arrayPointer, System.Array OutputArray, Int32[] ArrayIndex, Int32 size)
        {
            arrayPointer = ByteAlignment(arrayPointer, size);
            IntPtr Path = Marshal.ReadIntPtr(arrayPointer);
            OutputArray.SetValue(MarshalPathOut(Path), ArrayIndex);
            arrayPointer = (IntPtr)(arrayPointer.ToInt64() + size);
        }

        public static void MarshalOutputLVDataAcquisitionChannelInArray(ref IntPtr arrayPointer, System.Array OutputArray, Int32[] ArrayIndex, Int32 size)
        {
            arrayPointer = ByteAlignment(arrayPointer, size);
            IntPtr Path = Marshal.ReadIntPtr(arrayPointer);

            LVDataAcquisitionChannel value;
            value = MarshalLvDataAcquisitionChannelOut(Path);
            OutputArray.SetValue(value, ArrayIndex);
            arrayPointer = (IntPtr)(arrayPointer.ToInt64() + size);
        }

        public static void MarshalOutputLVReferenceNumberInArray(ref IntPtr arrayPointer, System.Array OutputArray, Int32[] ArrayIndex, Int32 size)
        {
            arrayPointer = ByteAlignment(arrayPointer, size);
            OutputArray.SetValue(Marshal.PtrToStructure(arrayPointer, typeof(LVReferenceNumber)), ArrayIndex);
            arrayPointer = (IntPtr)(arrayPointer.ToInt64() + size);
        }

        public static void MarshalOutputLVSpecificReferenceNumberInArray(ref IntPtr arrayPointer, System.Array OutputArray, Int32[] ArrayIndex, Int32 size)
        {
            arrayPointer = ByteAlignment(arrayPointer, size);
            OutputArray.SetValue(Marshal.PtrToStructure(arrayPointer, typeof(LVBaseRefnum)), ArrayIndex);
            arrayPointer = (IntPtr)(arrayPointer.ToInt64() + size);
        }

        public static void MarshalOutputBooleanInArray(ref IntPtr arrayPointer, System.Array OutputArray, Int32[] ArrayIndex, Int32 size)
        {
            byte value = Marshal.ReadByte(arrayPointer);
            if (value == 0)
                OutputArray.SetValue(false, ArrayIndex);
            else
                OutputArray.SetValue(true, ArrayIndex);

            arrayPointer = (IntPtr)(arrayPointer.ToInt64() + size);
        }

        public static void MarshalOutputLvDateTimeInArray(ref IntPtr arrayPointer, System.Array OutputArray, Int32[] ArrayIndex, Int32 size)
        {
            arrayPointer = ByteAlignment(arrayPointer, 8);
            OutputArray.SetValue(LvDateTime.LvtimetoDateTime(
                            new LvDateTime((uint)Marshal.ReadInt32(new IntPtr(arrayPointer.ToInt64() + 12)),
                                           (uint)Marshal.ReadInt32(new IntPtr(arrayPointer.ToInt64() + 8)),
                                           (uint)Marshal.ReadInt32(new IntPtr(arrayPointer.ToInt64() + 4)),
                                           (uint)Marshal.ReadInt32(arrayPointer))), ArrayIndex);
            arrayPointer = (IntPtr)(arrayPointer.ToInt64() + 16);
        }

        public static void MarshalOutputDecimalInArray(ref IntPtr arrayPointer, System.Array OutputArray, 
                            Int32[] ArrayIndex, Int32 size, IntPtr data)
        {
            // This reader takes its value from data, while the position advances from
            // arrayPointer.
            OutputArray.SetValue(Decimal.FromOACurrency(Marshal.ReadInt64(data)), ArrayIndex);
            arrayPointer = (IntPtr)(arrayPointer.ToInt64() + size);
        }

        public static void MarshalOutputDigitalTableInArray(ref IntPtr arrayPointer, System.Array OutputArray, Int32[] ArrayIndex, Int32 size)
        {
            arrayPointer = ByteAlignment(arrayPointer, Marshal.SizeOf(typeof(IntPtr)));
            OutputArray.SetValue(MarshalDigitalTableOut(arrayPointer), ArrayIndex);
            arrayPointer = (IntPtr)(arrayPointer.ToInt64() + size);

        }

        public static void MarshalOutputDigitalWaveformInArray(ref IntPtr arrayPointer, System.Array OutputArray, Int32[] ArrayIndex, Int32 size)
        {
            arrayPointer = ByteAlignment(arrayPointer, 8);
            OutputArray.SetValue(MarshalDigitalWaveformOut(arrayPointer), ArrayIndex);
            arrayPointer = (IntPtr)(arrayPointer.ToInt64() + size);
        }

        public static void MarshalOutputWaveformInArray<T, R>(ref IntPtr arrayPointer, System.Array OutputArray, Int32[] ArrayIndex, Int32 size) where R : Waveform<T[]>
        {
            System.Array arraySamples = new T[1];
            arrayPointer = ByteAlignment(arrayPointer, 8);
            R waveformObj;
            Waveform<T[]> waveform = MarshalWaveformOut<T[]>(arrayPointer, ref arraySamples);
            waveformObj = (R)Activator.CreateInstance(typeof(R), waveform, (T[])arraySamples);
            OutputArray.SetValue(waveformObj, ArrayIndex);
            arrayPointer = (IntPtr)(arrayPointer.ToInt64() + size);

        }

        public static void MarshalOutputLVVariantInArray(ref IntPtr arrayPointer, System.Array OutputArray, Int32[] ArrayIndex, Int32 size)
        {
            arrayPointer = ByteAlignment(arrayPointer, size);
            IntPtr variantHandle = Marshal.ReadIntPtr(arrayPointer);
            if (variantHandle != IntPtr.Zero)
            {
                IntPtr pInstance = LVRuntime.LVVariantGetDataPtrFunc(variantHandle);
                if (pInstance == IntPtr.Zero)
                    throw new VIAssemblyException(Exceptionstrings.FailedinLVVariantGetDataPtr);
                IntPtr typeDescriptor1 = LVRuntime.LVVariantGetTypeFunc(variantHandle);
                if (typeDescriptor1 == IntPtr.Zero)
                    throw new VIAssemblyException(Exceptionstrings.FailedinLVVariantGetType);
                LVVariant value = new LVVariant(MarshalVariantOut(arrayPointer, typeDescriptor1));
                OutputArray.SetValue(value, ArrayIndex);
            }
            arrayPointer = (IntPtr)(arrayPointer.ToInt64() + size);

        }

        public static void MarshalOutputDotNetObjectInArray(ref IntPtr arrayPointer, System.Array OutputArray, Int32[] ArrayIndex, Int32 size, IntPtr lvClientPtr)
        {
            arrayPointer = ByteAlignment(arrayPointer, size);
            LVReferenceNumber lvRefnum = (LVReferenceNumber)(
                       Marshal.PtrToStructure(arrayPointer, typeof(LVReferenceNumber)));
            // The object is taken from its GCHandle and the refnum is then released, so each
            // refnum can be read out only once.
            IntPtr objHandle = LVRuntime.DNGetObjectFromRefnumFunc(lvClientPtr, lvRefnum.magicCookie);
            Object dotNetObj = GCHandle.FromIntPtr(objHandle).Target;
            
            LVRuntime.DNReleaseRefnumFunc(lvRefnum.magicCookie);
            OutputArray.SetValue(dotNetObj, ArrayIndex);
            arrayPointer = (IntPtr)(arrayPointer.ToInt64() + size);

        }

        public static void MarshalOutputEnumByteInArray(ref IntPtr arrayPointer, System.Array OutputArray, Int32[] ArrayIndex, Int32 size)
        {
            System.Type arraytype = OutputArray.GetType().GetElementType();
            arrayPointer = ByteAlignment(arrayPointer, size);
            // A number with no named member is stored as the enum's zero value.
            String strEnum = Enum.GetName(arraytype, Marshal.ReadByte(arrayPointer));
            if (strEnum == null)
                OutputArray.SetValue(Enum.Parse(arraytype, "0"), ArrayIndex);
            else
                OutputArray.SetValue(Enum.Parse(arraytype, strEnum), ArrayIndex);
            arrayPointer = (IntPtr)(arrayPointer.ToInt64() + size);

        }

        public static void MarshalOutputEnumUInt16InArray(ref IntPtr arrayPointer, System.Array OutputArray, Int32[] ArrayIndex, Int32 size)
        {
            System.Type arraytype = OutputArray.GetType().GetElementType();
            arrayPointer = ByteAlignment(arrayPointer, size);
            String strEnum = Enum.GetName(arraytype, (UInt16)Marshal.ReadInt16(arrayPointer));
            if (strEnum == null)
                OutputArray.SetValue(Enum.Parse(arraytype, "0"), ArrayIndex);
            else
                OutputArray.SetValue(Enum.Parse(arraytype, strEnum), ArrayIndex);

            arrayPointer = (IntPtr)(arrayPointer.ToInt64() + size);

        }

        public static void MarshalOutputEnumUInt32InArray(ref IntPtr arrayPointer, System.Array OutputArray, Int32[] ArrayIndex, Int32 size)
        {
            System.Type arraytype = OutputArray.GetType().GetElementType();
            arrayPointer = ByteAlignment(arrayPointer, size);
            String strEnum = Enum.GetName(arraytype, (UInt32)Marshal.ReadInt32(arrayPointer));
            if (strEnum == null)
                OutputArray.SetValue(Enum.Parse(arraytype, "0"), ArrayIndex);
            else
                OutputArray.SetValue(Enum.Parse(arraytype, strEnum), ArrayIndex);
            arrayPointer = (IntPtr)(arrayPointer.ToInt64() + size);

        }

        public static void MarshalOutputDateTimeInArray(ref IntPtr arrayPointer, Array outputArray, Int32[] arrayIndex, Int32 size)
        {

            arrayPointer = ByteAlignment(arrayPointer, 8);
            System.DateTime valueTime = MarshalDateTimeOut(arrayPointer);
            outputArray.SetValue(valueTime, arrayIndex);
            arrayPointer = (IntPtr)(arrayPointer.ToInt64() + size);
        }

        #endregion 

        #region Marshal data from struct

        #region Read structure field
		/// <summary>
		/// The struct readers take a byte offset that the caller computed with the
		/// CalcSizeWithOffset rules; they neither align nor advance.
		/// </summary>
		public static Byte MarshalOutputByteInStruct(IntPtr data, Int32 Offset)
        {
            Byte value = System.Runtime.InteropServices.Marshal.ReadByte(data, Offset);
            return value;
        }

        public static SByte MarshalOutputSByteInStruct(IntPtr data, Int32 Offset)
        {
            SByte value = (SByte)Marshal.ReadByte(data, Offset);
            return value;
        }

        public static Int16 MarshalOutputInt16InStruct(IntPtr data, Int32 Offset)
        {
            return Marshal.ReadInt16(data, Offset);
        }

        public static UInt16 MarshalOutputUInt16InStruct(IntPtr data, Int32 Offset)
        {
            return (UInt16)Marshal.ReadInt16(data, Offset);
        }

        public static Int32 MarshalOutputInt32InStruct(IntPtr data, Int32 Offset)
        {
            return Marshal.ReadInt32(data, Offset);
        }

        public static UInt32 MarshalOutputUInt32InStruct(IntPtr data, Int32 Offset)
        {
            return (UInt32)Marshal.ReadInt32(data, Offset);
        }

        public static Int64 MarshalOutputInt64InStruct(IntPtr data, Int32 Offset)
        {
            return Marshal.ReadInt64(data, Offset);
        }

        public static UInt64 MarshalOutputUInt64InStruct(IntPtr data, Int32 Offset)
        {
            return (UInt64)Marshal.ReadInt64(data, Offset);
        }

        public static Decimal MarshalOutputDecimalInStruct(IntPtr data, Int32 Offset)
        {
            return Decimal.FromOACurrency(Marshal.ReadInt64(new IntPtr(data.ToInt64() + Offset)));
        }

        public static Single MarshalOutputSingleInStruct(IntPtr data, Int32 Offset)
        {
            float value = MarshalSglOut(new IntPtr(data.ToInt64() + Offset));
            return value;
        }

        public static Double MarshalOutputDoubleInStruct(IntPtr data, Int32 Offset)
        {
            double value = MarshalDblOut(new IntPtr(data.ToInt64() + Offset));
            return value;
        }

        public static Cmplx64 MarshalOutputCmplx64InStruct(IntPtr data, Int32 Offset)
        {
            System.Type arraytype = typeof(Cmplx64);
            return (Cmplx64)Marshal.PtrToStructure(new IntPtr(data.ToInt64() + Offset), arraytype);
        }

        public static Cmplx128 MarshalOutputCmplx128InStruct(IntPtr data, Int32 Offset)
        {
            System.Type arraytype = typeof(Cmplx128);
            return (Cmplx128)Marshal.PtrToStructure(new IntPtr(data.ToInt64() + Offset), arraytype);
        }

        public static LVReferenceNumber MarshalOutputLVReferenceNumberInStruct(IntPtr data, Int32 Offset)
        {
            return (LVReferenceNumber)Marshal.PtrToStructure(new IntPtr(data.ToInt64() + Offset), typeof(LVReferenceNumber));
        }

        public static LVBaseRefnum MarshalOutputLVSpecificReferenceNumberInStruct(IntPtr data, Int32 Offset)
        {
            return (LVBaseRefnum)Marshal.PtrToStructure(new IntPtr(data.ToInt64() + Offset), typeof(LVBaseRefnum));
        }

        public static Boolean MarshalOutputBooleanInStruct(IntPtr data, Int32 Offset)
        {
            return MarshalBooleanOut(new IntPtr(data.ToInt64() + Offset));
        }

        public static String MarshalOutputStringInStruct(IntPtr data, Int32 Offset)
        {
            IntPtr strHandle = Marshal.ReadIntPtr(data, Offset);
            return MarshalStringOut(strHandle);
        }

        public static LVPath MarshalOutputLVPathInStruct(IntPtr data, Int32 Offset)
        {
            IntPtr Path = Marshal.ReadIntPtr(new IntPtr(data.ToInt64() + Offset));
		return MarshalPathOut(Path);
        }

        public static LVDataAcquisitionChannel MarshalOutputLVDataAcquisitionChannelInStruct(IntPtr data, Int32 Offset)
        {
            IntPtr Path = Marshal.ReadIntPtr(new IntPtr(data.ToInt64() + Offset));
            IntPtr pCString = LVRuntime.PathToCStringFunc(Path);
            LVDataAcquisitionChannel value = new LVDataAcquisitionChannel();
            // The channel is read back through the path-to-string conversion, and the returned
            // handle is not disposed here.
            value.Channel = Marshal.PtrToStringAnsi(Marshal.ReadIntPtr(pCString));
            return value;
        }

        public static DateTime MarshalOutputDateTimeInStruct(IntPtr data, Int32 Offset)
        {
            return MarshalDateTimeOut(new IntPtr(data.ToInt64() + Offset));
        }

        public static DigitalTable MarshalOutputDigitalTableInStruct(IntPtr data, Int32 Offset)
        {
            return MarshalDigitalTableOut(new IntPtr(data.ToInt64() + Offset));
        }

        public static DigitalWaveform MarshalOutputDigitalWaveformInStruct(IntPtr data, Int32 Offset)
        {
            return MarshalDigitalWaveformOut(new IntPtr(data.ToInt64() + Offset));
        }

        public static R MarshalOutputWaveformInStruct<T, R>(IntPtr data, Int32 Offset) where R : Waveform<T[]>
        {
            System.Array arraySamples = new T[1];
            R waveformObj;
            Waveform<T[]> waveform = MarshalWaveformOut<T[]>(new IntPtr(data.ToInt64() + Offset), ref arraySamples);
            waveformObj = (R)Activator.CreateInstance(typeof(R), waveform, (T[])arraySamples);
            return waveformObj;
        }

        public static LVVariant MarshalOutputLVVariantInStruct(IntPtr data, Int32 Offset)
        {

            // variantHandle is the address of the slot, which MarshalVariantOut dereferences
            // itself.
            IntPtr variantHandle = new IntPtr(data.ToInt64() + Offset);
            IntPtr Data = LVRuntime.LVVariantGetDataPtrFunc(Marshal.ReadIntPtr(variantHandle));
            if (Data == IntPtr.Zero)
                throw new VIAssemblyException(Exceptionstrings.FailedinLVVariantGetDataPtr);
            IntPtr typeDescriptor = LVRuntime.LVVariantGetTypeFunc(Marshal.ReadIntPtr(variantHandle));
            if (typeDescriptor == IntPtr.Zero)
                throw new VIAssemblyException(Exceptionstrings.FailedinLVVariantGetType);
            return new LVVariant(MarshalVariantOut(variantHandle, typeDescriptor));
        }

        public static Object MarshalOutputDotNetObjectInStruct(System.IntPtr data, Int32 Offset, IntPtr lvClientPtr)
        {
            LVReferenceNumber lvRefnum = (LVReferenceNumber)(
                        Marshal.PtrToStructure(new IntPtr(data.ToInt64() + Offset), typeof(LVReferenceNumber)));
            IntPtr objHandle = LVRuntime.DNGetObjectFromRefnumFunc(lvClientPtr, lvRefnum.magicCookie);
            Object dotNetObj = GCHandle.FromIntPtr(objHandle).Target;
            // Releasing the refnum after the read means the same struct field cannot be read again
            // as an object.
            LVRuntime.DNReleaseRefnumFunc(lvRefnum.magicCookie);
            return dotNetObj;
        }

        public static Byte MarshalOutputEnumByteInStruct(System.IntPtr data, Int32 Offset, System.Type enumType)
        {
            // Enum.GetName returns null for a number with no named member, and Enum.Parse then
            // throws.
            return (Byte)(Enum.Parse(enumType, Enum.GetName(enumType, Marshal.ReadByte(new IntPtr(data.ToInt64() + Offset)))));

        }

        public static UInt16 MarshalOutputEnumUInt16InStruct(System.IntPtr data, Int32 Offset, System.Type enumType)
        {
            return ((UInt16)(Enum.Parse(enumType, Enum.GetName(enumType, (UInt16)Marshal.ReadInt16(new IntPtr(data.ToInt64() + Offset))))));

        }

        public static UInt32 MarshalOutputEnumUInt32InStruct(System.IntPtr data, Int32 Offset, System.Type enumType)
        {
            return ((UInt32)(Enum.Parse(enumType, Enum.GetName(enumType, (UInt32)Marshal.ReadInt32(new IntPtr(data.ToInt64() + Offset))))));
        }
		#endregion Read structure field
        #endregion
        #endregion
        #endregion
	}
}
