using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace NationalInstruments.NativeTarget
{
    /// <summary>
    /// Helper class to convert from unmanaged OMID method structure to a marshaled managed 
    /// ActiveX method OMID.
    /// The current implementation is compatible with the existing node support and that means
    /// that methods that are CLR unsafe may be returned.
    /// </summary>
    internal sealed class MethodInformation : IDisposable
    {
        private MethodStruct _methodStruct;

        /// <summary>
        /// Initializes a new instance of the <see cref="MethodInformation"/> class.
        /// </summary>
        /// <param name="methodInformationStructPointer">Pointer to an unmanaged method information OMID.</param>
        internal MethodInformation(IntPtr methodInformationStructPointer)
        {
            // The struct must be copied first, because building the parameter list reads its count
            // and array pointer.
            _methodStruct = methodInformationStructPointer.GetMarshaledStruct<MethodStruct>();
            ParameterInformationList = CreateParameterInformationList(_methodStruct);
        }

        /// <summary>
        /// Gets the parameter information list present in the method.
        /// </summary>
        /// <value>Enumerable of parameter informations that the method holds, Enumerable.Empty if the list has already been disposed.</value>
        internal IEnumerable<ParameterInformation> ParameterInformationList
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the method description.
        /// </summary>
        /// <value>Description of the methods.</value>
        internal string HelpDescription
        {
            get { return Marshal.PtrToStringAnsi(_methodStruct.HelpDescription); }
        }

        /// <summary>
        /// Gets the unlocalized method name.
        /// </summary>
        /// <value>Unlocalized method name including the data name in the hierarchy.</value>
        internal string DataName
        {
            get { return Marshal.PtrToStringAnsi(_methodStruct.DataName); }
        }

        /// <summary>
        /// Gets the method short name.
        /// </summary>
        /// <value>Localized method display name.</value>
        internal string ShortName
        {
            get { return Marshal.PtrToStringAnsi(_methodStruct.ShortName); }
        }

        /// <summary>
        /// Gets the method long name.
        /// </summary>
        /// <value>Localized method disaplye name including its hierarchy.</value>
        internal string LongName
        {
            get { return Marshal.PtrToStringAnsi(_methodStruct.LongName); }
        }

        /// <summary>
        /// Implements IDisposable. Called internally.
        /// </summary>
        /// <param name="isDispose"><see langword="true"/> if called from a Dispose method, <see langword="false"/> if called from a finalizer.</param>
        private void Dispose(bool isDispose)
        {
            // Only an explicit Dispose touches the parameter objects. From the finalizer, only
            // this object's own unmanaged fields are released.
            if (isDispose)
            {
                // Dispose the method parameters
                foreach (ParameterInformation parameter in ParameterInformationList)
                {
                    parameter.Dispose();
                }
            }

            // Release the method parameters
            ParameterInformationList = Enumerable.Empty<ParameterInformation>();

            // Free marshaled unmanaged memory
            MarshalingHelper.FreeComAllocationAndSetToZero(ref _methodStruct.HelpDescription);
            // Fields are passed by ref, so the helper works on _methodStruct's own fields rather
            // than a copy.
            MarshalingHelper.FreeComAllocationAndSetToZero(ref _methodStruct.DataName);
            MarshalingHelper.FreeComAllocationAndSetToZero(ref _methodStruct.LongName);
            MarshalingHelper.FreeComAllocationAndSetToZero(ref _methodStruct.ShortName);
            // The array is freed last, after the parameters that were read from offsets into it
            // have been disposed.
            MarshalingHelper.FreeComAllocationAndSetToZero(ref _methodStruct.ParameterStructArrayPointer);
        }

        /// <summary>
        /// Safety net in case someone forgets to call Dispose() on this instance.
        /// </summary>
        ~MethodInformation()
        {
            // Frees only the unmanaged strings and the parameter array; parameter objects are not
            // touched.
            Dispose(false);
        }

        #region IDisposable Implementation
        /// <summary>
        /// Implements the IDisposable interface.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Suppressed because everything the finalizer would release has already been freed.
            GC.SuppressFinalize(this);
        }
        #endregion

        private List<ParameterInformation> CreateParameterInformationList(MethodStruct methodStruct)
        {
            // Parameter i lies at the array base plus i times the marshaled size of
            // ParameterStruct. With a 40-byte struct, parameter 2 starts 80 bytes in. A count of
            // zero gives an empty list; a negative count throws from the List constructor.
            List<ParameterInformation> parameters = new List<ParameterInformation>(methodStruct.NumberOfParameters);
            for (int i = 0; i < methodStruct.NumberOfParameters; i++)
            {
                IntPtr currentParameterStruct = IntPtr.Add(methodStruct.ParameterStructArrayPointer, i * Marshal.SizeOf(typeof(ParameterStruct)));
                parameters.Add(new ParameterInformation(currentParameterStruct));
            }

            return parameters;
        }
    }
}
