/*
 * Converts a classic network stream refnum type into a DataComms reference type. It reads the
 * refnum's tag, turns the tag's user data type into a generic parameter, and maps an access
 * attribute on the tag's user data to read or write access on the builder. SupportsRefnumType
 * accepts only the NetworkStream class with the DataExchange type. Values are returned unchanged,
 * and signature dependencies are taken from the external refnum type.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.Restricted.DataComms.VI.Dfir;

namespace NationalInstruments.Restricted.DataComms.VI.Conversion
{
   [Export(typeof(IRefnumConverter))]
   [PartCreationPolicy(CreationPolicy.Shared)]
   internal class NetworkStreamsRefnumConverter : IRefnumConverterWithDependencies
   {
      public async Task<TypeConversionResult> ConvertRefnumTypeAsync(RefnumType refnumType, ITypeConverter typeConverter, IMessageLog errorLog)
      {
         var tag = GetTagType(refnumType);

         var niVariant = tag.UserData;
         // The access rights come from an attribute on the tag's user data variant. When that
         // attribute is absent, the builder adds no access at all.
         var accessRights = niVariant.GetAttribute ("NI_VAR_ACCESS");
         var refDataType = tag.UserDataType;

         // datumType stays Unset when the tag has no user data type, so the later check skips
         // setting a generic parameter.
         var datumType = ValriTor.Unset;
         if (refDataType != null)
         {
            var convertedType = await typeConverter.ConvertTypeAsync(refDataType);
            datumType = convertedType.ConvertedType;
         }

         // With no user data type the plain reference type is used; with one, the generic
         // reference type is used, and it then receives the converted type as its parameter.
         var baseType = refDataType == null
                           ? NetworkStreamsBaseNode.NetworkStreamsReferenceType
                           : NetworkStreamsBaseNode.NetworkStreamsGenericReferenceType;

         var builder = new NetworkStreamsTypeBuilder(baseType);
         if (datumType != ValriTor.Unset)
            builder.SetGenericParameter (datumType);

         if (accessRights != null)
         {
            // The attribute data is compared as text: "1" adds read access, "2" adds write access,
            // and any other value adds neither.
            var accessValue = accessRights.Data.ToString();
            if (accessValue == "1")
               builder.AddReadAccess();
            if (accessValue == "2")
               builder.AddWriteAccess();
         }

         return new TypeConversionResult(builder.CreateType());
      }

      private static TagBaseType GetTagType(RefnumType refnumType)
      {
         // Both casts assume the identifier is an ExternalRefnumID whose tag is a TagBaseType; any
         // other shape throws InvalidCastException.
         var id = (ExternalRefnumID) refnumType.Identifier;
         return (TagBaseType) id.TagType;
      }

      public bool SupportsRefnumType(string className, string typeName)
      {
         return className == "NetworkStream" && typeName == "DataExchange";
      }

      public object ConvertRefnumValue(ValueConversionContext context, object value)
      {
         // Refnum values need no conversion here, so the input object is returned as is.
         return value;
      }

      public IEnumerable<ScheduledDependency> FindTypeSignatureDependencies(ITypeDependencyVisitor visitor, RefnumType refnumType, ConversionPhase usagePhase)
      {
         // Casts to ExternalRefnumType and lets it build the dependencies for the given phase.
         return ((ExternalRefnumType) refnumType).CreateDependencies(visitor, usagePhase);
      }
   }
}
