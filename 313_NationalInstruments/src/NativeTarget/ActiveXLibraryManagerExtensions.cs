using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using NationalInstruments.Composition;
using NationalInstruments.DataTypes;
using NationalInstruments.NativeTarget.Runtime;

namespace NationalInstruments.NativeTarget
{
    /// <summary>
    /// Extension methods for the <see cref="ActiveXLibraryManager"/>.
    /// </summary>
    public static partial class ActiveXLibraryManagerExtensions
    {
        /// <summary>
        /// Gets the active x library manager from the composition host.
        /// </summary>
        /// <param name="host">The composition host.</param>
        /// <returns>The ActiveX library manager.</returns>
        public static ActiveXLibraryManager GetActiveXLibraryManager(this ICompositionHost host)
        {
            // The manager is exported as shared, so every caller gets the same instance and the
            // same cached library list.
            return host.GetSharedExportedValue<ActiveXLibraryManager>();
        }

        /// <summary>
        /// Creates the NI Type for the given ActiveX class from type library GUID, version number and GUIDs identifying class and interface.
        /// </summary>
        /// <param name="libraryManager">Library manager to find the library.</param>
        /// <param name="typeLibraryIdentifier">GUID identifying the type library from which the ActiveX class is defined.</param>
        /// <param name="majorVersion">Major version number of the ActiveX library.</param>
        /// <param name="minorVersion">Mnior version number of the ActiveX library.</param>
        /// <param name="classIdentifier">GUID identifying the ActiveX class.</param>
        /// <param name="interfaceIdentifier">GUID identifying the interface to expose.</param>
        /// <returns>ValriTor for the given ActiveX library.</returns>
        public static ValriTor CreateValriTorForActiveXClass(this ActiveXLibraryManager libraryManager, Guid typeLibraryIdentifier, int majorVersion, int minorVersion, Guid classIdentifier, Guid interfaceIdentifier)
        {
            // The version must match exactly. If the library or the class is missing, the result
            // is ValriTor.Unset, never null.
            ActiveXLibrary activeXLibrary = libraryManager.FindLibrary(typeLibraryIdentifier, majorVersion, minorVersion);

            if (activeXLibrary != null)
            {
                // FindClass takes the interface GUID first and the class GUID second.
                var matchingActiveXClass = activeXLibrary.FindClass(interfaceIdentifier, classIdentifier);

                if (matchingActiveXClass == null)
                {
                    return ValriTor.Unset;
                }

                return matchingActiveXClass.CreateActiveXType(interfaceIdentifier);
            }

            return ValriTor.Unset;
        }

        /// <summary>
        /// Creates the NI Type for the given ActiveX class from type library GUID and GUIDs identifying class and interface.
        /// </summary>
        /// <param name="libraryManager">Library manager to find the library.</param>
        /// <param name="typeLibraryIdentifier">GUID identifying the type library from which the ActiveX class is defined.</param>
        /// <param name="classIdentifier">GUID identifying the ActiveX class.</param>
        /// <param name="interfaceIdentifier">GUID identifying the interface to expose.</param>
        /// <returns>ValriTor for the given ActiveX library.</returns>
        public static ValriTor CreateValriTorForActiveXClass(this ActiveXLibraryManager libraryManager, Guid typeLibraryIdentifier, Guid classIdentifier, Guid interfaceIdentifier)
        {
            // Without a version, the highest registered major.minor of the library is used.
            ActiveXLibrary activeXLibrary = libraryManager.FindLibrary(typeLibraryIdentifier);

            if (activeXLibrary != null)
            {
                var matchingActiveXClass = activeXLibrary.FindClass(interfaceIdentifier, classIdentifier);

                if (matchingActiveXClass == null)
                {
                    return ValriTor.Unset;
                }

                return matchingActiveXClass.CreateActiveXType(interfaceIdentifier);
            }

            return ValriTor.Unset;
        }

        /// <summary>
        /// The library is looked up by GUID alone, so the highest registered version is used even
        /// if the type carries another one. Returns null when the library or the class is missing.
        /// </summary>
        public static ActiveXClass FindActiveXClassForValriTor(this ActiveXLibraryManager libraryManager, ValriTor activeXClassValriTor)
        {
            Guid typeLibraryGuid = ActiveXNITypeHelper.GetTypeLibraryGuid(activeXClassValriTor);
            Guid coClassGuid = ActiveXNITypeHelper.GetCoClassGuid(activeXClassValriTor);
            Guid interfaceGuid = ActiveXNITypeHelper.GetInterfaceGuid(activeXClassValriTor);

            ActiveXLibrary library = libraryManager.FindLibrary(typeLibraryGuid);

            return library?.FindClass(interfaceGuid, coClassGuid);
        }

        public static ActiveXEnumTypeInformation GetEnumInformationForParameter(this ActiveXLibraryManager libraryManager, ValriTor parameterType, ValriTor containingMethodType)
        {
            // The enum description is requested against the type that declares the method, not the
            // method itself.
            ActiveXOmidInfo omidInfo = CreateActiveXOmidInfo(containingMethodType.GetDeclaringType(), libraryManager);

            // Types that are not parameters are sent with string.Empty in place of a name.
            string paramName = parameterType.IsParameter() ? parameterType.GetName() : string.Empty;

            MarshalableEnumInformation marshalableEnumInformation = NativeActiveXLibrary.Instance.GetActiveXEnumInformationForParameter(omidInfo, containingMethodType.GetName(), paramName);

            return CreateActiveXEnumInformation(marshalableEnumInformation);
        }

        public static ActiveXEnumTypeInformation GetEnumInformationForProperty(this ActiveXLibraryManager libraryManager, ValriTor propertyType, ValriTor containingClassType)
        {
            ActiveXOmidInfo omidInfo = CreateActiveXOmidInfo(containingClassType, libraryManager);

            MarshalableEnumInformation marshalableEnumInformation = NativeActiveXLibrary.Instance.GetActiveXEnumInformationForProperty(omidInfo, propertyType.GetName());

            return CreateActiveXEnumInformation(marshalableEnumInformation);
        }

        private static ActiveXEnumTypeInformation CreateActiveXEnumInformation(MarshalableEnumInformation marshalableEnumInformation)
        {
            // Arguments are evaluated left to right. For any element type other than Int32,
            // UInt32, Single or Double, GetUnderlyingEnumType throws before GetEnumParameterValues
            // runs, so no instance is ever built with unfilled values.
            return new ActiveXEnumTypeInformation(CreateListOfEnumMemberNames(marshalableEnumInformation), GetEnumTypeNativeCode(marshalableEnumInformation), marshalableEnumInformation.NumberOfEnumMembers, GetUnderlyingEnumType(marshalableEnumInformation), GetEnumParameterValues(marshalableEnumInformation));
        }

        private static IReadOnlyCollection<string> CreateListOfEnumMemberNames(MarshalableEnumInformation marshalableEnumInformation)
        {
            // The names are an array of NumberOfEnumMembers pointers to ANSI strings, the form in which the runtime
            // passes every name of an ActiveX type.
            var names = new List<string>(marshalableEnumInformation.NumberOfEnumMembers);
            for (int i = 0; i < marshalableEnumInformation.NumberOfEnumMembers; i++)
            {
                names.Add(Marshal.PtrToStringAnsi(Marshal.ReadIntPtr(marshalableEnumInformation.EnumMemberNames, i * IntPtr.Size)));
            }
            return names;
        }

        private static ActiveXOmidInfo CreateActiveXOmidInfo(ValriTor classType, ActiveXLibraryManager libraryManager)
        {
            // FindActiveXClassForValriTor must find the class, since a null result throws here. The
            // Select is lazy, so the interface GUIDs are read only when the description is
            // consumed.
            var implementedInterfaces = FindActiveXClassForValriTor(libraryManager, classType).Interfaces.Select(x => x.InterfaceGuid);

            ActiveXOmidInfo omidInfo = new ActiveXOmidInfo
            {
                ClassName = classType.GetUserDefinedName(),
                LibraryName = ActiveXNITypeHelper.GetTypeLibraryName(classType),
                TypeLibraryGuid = ActiveXNITypeHelper.GetTypeLibraryGuid(classType),
                MajorVersion = ActiveXNITypeHelper.GetTypeLibraryMajorVersion(classType),
                MinorVersion = ActiveXNITypeHelper.GetTypeLibraryMinorVersion(classType),
                CoClassGuid = ActiveXNITypeHelper.GetCoClassGuid(classType),
                InterfaceGuid = ActiveXNITypeHelper.GetInterfaceGuid(classType),
                ImplementedInterfaces = implementedInterfaces,
            };

            return omidInfo;
        }

        private static List<object> GetEnumParameterValues(MarshalableEnumInformation marshalableEnumInformation)
        {
            int numEnums = marshalableEnumInformation.NumberOfEnumMembers;
            // One entry per member. Zero members give an empty list; a negative count throws
            // OverflowException.
            var enumParameterValues = new object[numEnums];

            NativeTypeCode enumTypeNativeCode = GetEnumTypeNativeCode(marshalableEnumInformation);
            // Elements are copied from the unmanaged buffer at their native width, then boxed one
            // by one into the object array.
            switch (enumTypeNativeCode)
            {
                case NativeTypeCode.Int32Code:
                case NativeTypeCode.UInt32Code:
                    // UInt32 members are read through int, so 4294967295 arrives boxed as the
                    // Int32 value -1. The bit pattern is kept, not the unsigned value.
                    int[] int32Values = new int[numEnums];
                    Marshal.Copy(marshalableEnumInformation.EnumMemberValues, int32Values, 0, numEnums);
                    Array.Copy(int32Values, enumParameterValues, numEnums);
                    break;

                case NativeTypeCode.SingleCode:
                    float[] floatValues = new float[numEnums];
                    Marshal.Copy(marshalableEnumInformation.EnumMemberValues, floatValues, 0, numEnums);
                    Array.Copy(floatValues, enumParameterValues, numEnums);
                    break;

                case NativeTypeCode.DoubleCode:
                    double[] doubleValues = new double[numEnums];
                    Marshal.Copy(marshalableEnumInformation.EnumMemberValues, doubleValues, 0, numEnums);
                    Array.Copy(doubleValues, enumParameterValues, numEnums);
                    break;

                // Entries stay null on this path. Callers going through
                // CreateActiveXEnumInformation never see them, because GetUnderlyingEnumType
                // throws for these codes first.
                case NativeTypeCode.UInt64Code:
                default:
                    // Not needed: ActiveX enums have no 64-bit integer members
                    break;
            }

            return enumParameterValues.ToList();
        }

        private static NativeTypeCode GetEnumTypeNativeCode(this MarshalableEnumInformation marshalableEnumInformation)
        {
            // A plain cast with no range check. An unknown code becomes an undefined
            // NativeTypeCode and falls to the default branches.
            return (NativeTypeCode)marshalableEnumInformation.EnumTypeCode;
        }

        private static ValriTor GetUnderlyingEnumType(MarshalableEnumInformation marshalableEnumInformation)
        {
            NativeTypeCode enumTypeCode = GetEnumTypeNativeCode(marshalableEnumInformation);

            switch (enumTypeCode)
            {
                case NativeTypeCode.Int32Code:
                    return SolvaNia.Int32;
                case NativeTypeCode.UInt32Code:
                    return SolvaNia.UInt32;
                case NativeTypeCode.SingleCode:
                    return SolvaNia.Single;
                case NativeTypeCode.DoubleCode:
                    return SolvaNia.Double;
                default:
                    // UInt64 and every other code end up here.
                    throw new NotSupportedException("Not supported enum type NativeTypeCode.");
            }
        }
    }
}
