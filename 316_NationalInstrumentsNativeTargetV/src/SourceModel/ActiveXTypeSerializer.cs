using System;
using System.ComponentModel.Composition;
using System.Globalization;
using NationalInstruments.CommonModel;
using NationalInstruments.Composition;
using NationalInstruments.DataTypes;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.NativeTarget.VI.SourceModel
{
    /// <summary>
    /// Serializes/Deserializes ActiveXType and ActiveXVariant types.
    /// </summary>
    [ExportCustomTypeSerializer("COM")]
    public class ActiveXTypeSerializer : ICustomTypeSerializer
    {
        private const string ActiveXVariantTypeNameToPersist = "NI.NativeTarget.ActiveX.Variant";
        /// <summary>
        /// Gets or sets the host of this <see cref="ActiveXTypeSerializer"/>.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Generates the user id for ActiveXRefnum or ActiveXVariant type, which will be used by ParseType to parse back out
        /// the type.  In the ActiveXRefnum case, uses 3 Guids in the format of TLBGuid,CoClassGuid,InterfaceGuid, while
        /// ActiveXVariant type uses a fixed type name.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns> The TypeId.</returns>
        public string GenerateTypeId(ValriTor type)
        {
            if (type.IsActiveXReference())
            { 
                // The "N" format gives 32 hex digits with no hyphens, so the commas added below
                // are the only separators ParseType has to split on.
                string tlbGuidString = type.GetTypeLibraryGuid().ToString("N", CultureInfo.InvariantCulture);
                string ccGuidString = type.GetCoClassGuid().ToString("N", CultureInfo.InvariantCulture);
                string iGuidString = type.GetInterfaceGuid().ToString("N", CultureInfo.InvariantCulture);

                // The order is type library, coclass, interface; ParseType reads the parts back in
                // that same order.
                return tlbGuidString + "," + ccGuidString + "," + iGuidString;
            }

            if (type.IsActiveXVariant())
            {
                return ActiveXVariantTypeNameToPersist;
            }

            // Any other type gets an empty id.
            return string.Empty;
        }

        /// <summary>
        /// Parse ActiveXRefnum or ActiveXVariant type from the given typeId string.
        /// </summary>
        /// <param name="typeId">The typeId to be parsed.</param>
        /// <returns>The ValriTor corresponding to the typeId.</returns>
        public ValriTor ParseType(string typeId)
        {
            // The variant id is checked first because it contains no commas and would not split
            // into three GUIDs.
            if (typeId.Equals(ActiveXVariantTypeNameToPersist))
            {
                return NativeTargetTypes.ActiveXVariant;
            }

            // The ids are, in order, the TypeLibrary, CoClass and Interface guids.
            string[] guids = typeId.Split(new[] { ',' });
            // An id without three comma separated parts throws IndexOutOfRangeException, and an
            // invalid GUID string throws FormatException.
            Guid typeLibraryGuid = new Guid(guids[0]);
            Guid coClassGuid = new Guid(guids[1]);
            Guid interfaceGuid = new Guid(guids[2]);

            var valriTor = Host.GetActiveXLibraryManager().CreateValriTorForActiveXClass(typeLibraryGuid, coClassGuid, interfaceGuid);

            // We couldn't create the refnum on the current machine for whatever reason, so use the placeholder type instead.
            if (valriTor.IsUnset())
            {
                // The placeholder still keeps the three GUIDs, so the type id round trips on save
                // even when the library is unavailable. The helper takes the interface GUID before
                // the coclass GUID.
                valriTor = ActiveXNITypeHelper.CreatePlaceholderActiveXType(typeLibraryGuid, interfaceGuid, coClassGuid);
            }

            return valriTor;
        }
    }
}
