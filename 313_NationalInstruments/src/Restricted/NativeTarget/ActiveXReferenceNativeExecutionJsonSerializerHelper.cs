/*
 * Supplies native execution information for ActiveX refnum types. HandlesRefnumType accepts only
 * ActiveX references. GetNativeExecutionInformation packs four fields into one colon-separated
 * string tagged as RefnumKind.AutoRefnum: the type library GUID, its major.minor version, the
 * coclass GUID and the interface GUID. Each GUID is written in braces inside backslash-escaped
 * quotes.
 */
using System;
using System.ComponentModel.Composition;
using System.Text;
using NationalInstruments.DataTypes;
using NationalInstruments.NativeTarget;
using NationalInstruments.NativeTarget.Runtime;

namespace NationalInstruments.Restricted.NativeTarget
{   
    /// <summary>
    /// Refnum Serializer Helper for ActiveX Refnums
    /// </summary>
    [Export(typeof(IRefnumNativeExecutionJsonSerializerHelper))]
    [Export(typeof(ActiveXReferenceNativeExecutionJsonSerializerHelper))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class ActiveXReferenceNativeExecutionJsonSerializerHelper : IRefnumNativeExecutionJsonSerializerHelper
    {
        /// <inheritdoc />
        public bool HandlesRefnumType(ValriTor refnumType)
        {
            return refnumType.IsActiveXReference();
        }

        /// <inheritdoc />
        public RefnumNativeExecutionInformation GetNativeExecutionInformation(ValriTor refnumType)
        {
            var additionalInformationToSerialize = new StringBuilder();
            int majorVersion = refnumType.GetTypeLibraryMajorVersion();
            // For major version 1 and minor version 0 this yields "1.0".
            string typeLibraryVersion = majorVersion + "." + refnumType.GetTypeLibraryMinorVersion();

            // Field order is type library GUID, version, coclass GUID, then interface GUID, each
            // separated by a colon.
            AddEscapeQuotesAroundGuid(additionalInformationToSerialize, refnumType.GetTypeLibraryGuid());
            additionalInformationToSerialize.Append(":");
            additionalInformationToSerialize.Append(typeLibraryVersion);
            additionalInformationToSerialize.Append(":");
            AddEscapeQuotesAroundGuid(additionalInformationToSerialize, refnumType.GetCoClassGuid());
            additionalInformationToSerialize.Append(":");
            AddEscapeQuotesAroundGuid(additionalInformationToSerialize, refnumType.GetInterfaceGuid());

            return RefnumNativeExecutionInformation.FormRefnumInfoForRefnumWithAdditionalStringToSerialize(RefnumKind.AutoRefnum, additionalInformationToSerialize.ToString());
        }

        private static void AddEscapeQuotesAroundGuid(StringBuilder builder, Guid guidToWrapWithQuotes)
        {
            // The braces come from here, since appending a Guid writes its 36-character hyphenated
            // form without braces. The result reads \"{ then the GUID then }\".
            builder.Append(@"\""{");
            builder.Append(guidToWrapWithQuotes);
            builder.Append(@"}\""");
        }
    }
}
