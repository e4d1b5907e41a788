/*
 * Two MEF metadata views for exported type converters: one gives the converted type as a string,
 * the other adds a tag. Each names its implementing class.
 */
using System.ComponentModel.Composition;
using Foundation;

namespace NationalInstruments.RuntimeSerialization;

[Preserve(AllMembers = true)]
[MetadataViewImplementation(typeof(TypeConverterMetadataImplementation))]
public interface ITypeConverterMetadata
{
    string ConvertedType { get; }
}

[Preserve(AllMembers = true)]
[MetadataViewImplementation(typeof(TypeConverterTagMetadataImplementation))]
public interface ITypeConverterTagMetadata
{
    string ConvertedType { get; }

    string ConvertedTypeTag { get; }
}
