/*
 * Wraps native ActiveX library and type descriptions and frees their COM-allocated arrays.
 * ActiveXLibraryInformation keeps a copied library struct and marshals each class entry into an
 * ActiveXOmidInfo when its list is read. ActiveXTypeInformation copies a type struct from a
 * pointer and builds property, event and method wrappers, one for each element of the struct's
 * native arrays. Both classes free their native arrays in Dispose or in the finalizer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace NationalInstruments.NativeTarget
{
    #region ActiveXLibraryInformation

    /// <summary>
    /// Owns the class-info array pointed to by the struct passed in and frees it when disposed or
    /// finalized.
    /// </summary>
    internal sealed class ActiveXLibraryInformation : IDisposable
    {
        #region Constructors

        internal ActiveXLibraryInformation(ActiveXLibraryInfoStruct libraryInfo)
        {
            _activeXLibraryInfo = libraryInfo;
            
        }
       
        #endregion

        #region Finalizer

        ~ActiveXLibraryInformation()
        {
            DisposeClassInformationStruct();
        }

        #endregion

        #region Public Properties
        public int NumberOfClasses => _activeXLibraryInfo.NumberOfClasses;

        /// <summary>
        /// A new list is built and every entry is marshaled again on each access; read it before
        /// Dispose, which frees the array the entries come from.
        /// </summary>
        public IEnumerable<ActiveXOmidInfo> ClassInformationList
        {
            get
            {
                var classInfoList = new List<ActiveXOmidInfo>(_activeXLibraryInfo.NumberOfClasses);
                // The loop runs NumberOfClasses times, so a count of zero gives an empty list.
                for (int i = 0; i < _activeXLibraryInfo.NumberOfClasses; i++)
                {
                    var classInfo = NativeActiveXLibrary.Instance.MarshalActiveXOmidInfoFromPointer(_activeXLibraryInfo.ActiveXClassInfoPointer, i);
                        classInfoList.Add(classInfo);
                }
                return classInfoList;
            }
        }
        #endregion

        #region IDisposable Implementation

        public void Dispose()
        {
            DisposeClassInformationStruct();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The pointer field is passed by ref so the helper can act on the stored struct's field
        /// itself, not a copy.
        /// </summary>
        private void DisposeClassInformationStruct()
        {
            MarshalingHelper.FreeComAllocationAndSetToZero(ref _activeXLibraryInfo.ActiveXClassInfoPointer);
        }

        #endregion

        #region Private Members

        private ActiveXLibraryInfoStruct _activeXLibraryInfo;

        #endregion
    }

    #endregion

    #region ActiveXTypeInformation

    internal sealed class ActiveXTypeInformation : IDisposable
    {
        #region Constructor

        /// <summary>
        /// The struct must be copied first, because the three lists read their counts and array
        /// pointers from it.
        /// </summary>
        internal ActiveXTypeInformation(IntPtr typeInfoStructPointer)
        {
            _activeXTypeInfo = MarshalingHelper.GetMarshaledStruct<ActiveXTypeInfoStruct>(typeInfoStructPointer);
            PropertyInformationList = CreatePropertyInformationList(_activeXTypeInfo);
            EventInformationList = CreateEventInformationList(_activeXTypeInfo);
            MethodInformationList = CreateMethodInformationList(_activeXTypeInfo);
        }

        #endregion

        #region Finalizer

        ~ActiveXTypeInformation()
        {
            Dispose(false);
        }

        #endregion

        #region Internal Properties

        internal IEnumerable<PropertyInformation> PropertyInformationList { get; private set; }

        internal IEnumerable<MethodInformation> MethodInformationList { get; private set; }

        internal IEnumerable<EventInformation> EventInformationList { get; private set; }

        #endregion

        #region IDisposable Implementation

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only an explicit Dispose disposes the wrapper objects; both paths replace the lists with
        /// empty sequences and free the three native arrays.
        /// </summary>
        private void Dispose(bool isDispose)
        {
            if (isDispose)
            {
                foreach (var eventInformation in EventInformationList)
                {
                    eventInformation.Dispose();
                }

                foreach (var propertyInformation in PropertyInformationList)
                {
                    propertyInformation.Dispose();
                }

                foreach (var methodInformation in MethodInformationList)
                {
                    methodInformation.Dispose();
                }
            }

            // After this, the lists are empty, so a later Dispose has no wrappers to dispose a
            // second time.
            EventInformationList = Enumerable.Empty<EventInformation>();
            PropertyInformationList = Enumerable.Empty<PropertyInformation>();
            MethodInformationList = Enumerable.Empty<MethodInformation>();

            MarshalingHelper.FreeComAllocationAndSetToZero(ref _activeXTypeInfo.EventStruct);
            MarshalingHelper.FreeComAllocationAndSetToZero(ref _activeXTypeInfo.MethodStruct);
            MarshalingHelper.FreeComAllocationAndSetToZero(ref _activeXTypeInfo.PropertyStruct);
        }

        #endregion

        #region Private Members

        private ActiveXTypeInfoStruct _activeXTypeInfo;

        private List<PropertyInformation> CreatePropertyInformationList(ActiveXTypeInfoStruct activeXTypeInfo)
        {
            var propertyInfoList = new List<PropertyInformation>(activeXTypeInfo.NumberOfProperties);
            for (int i = 0; i < activeXTypeInfo.NumberOfProperties; i++)
            {
                // Element i lies i struct-sizes past the array start; for example, with a 24-byte
                // struct, element 2 is at offset 48.
                var propertyStructPointer = IntPtr.Add(activeXTypeInfo.PropertyStruct, i * Marshal.SizeOf(typeof(PropertyStruct)));
                propertyInfoList.Add(new PropertyInformation(propertyStructPointer));
            }
            return propertyInfoList;
        }

        private List<MethodInformation> CreateMethodInformationList(ActiveXTypeInfoStruct activeXTypeInfo)
        {
            var methodInfoList = new List<MethodInformation>(activeXTypeInfo.NumberOfMethods);
            for (int i = 0; i < activeXTypeInfo.NumberOfMethods; i++)
            {
                var methodStructPointer = IntPtr.Add(activeXTypeInfo.MethodStruct, i * Marshal.SizeOf(typeof(MethodStruct)));
                methodInfoList.Add(new MethodInformation(methodStructPointer));
            }
            return methodInfoList;
        }

        private List<EventInformation> CreateEventInformationList(ActiveXTypeInfoStruct activeXTypeInfo)
        {
            var eventInfoList = new List<EventInformation>(activeXTypeInfo.NumberOfEvents);
            for (int i = 0; i < activeXTypeInfo.NumberOfEvents; i++)
            {
                var eventStructPointer = IntPtr.Add(activeXTypeInfo.EventStruct, i * Marshal.SizeOf(typeof(EventStruct)));
                eventInfoList.Add(new EventInformation(eventStructPointer));
            }
            return eventInfoList;
        }

        #endregion
    }

    #endregion
}
