#pragma warning disable 1591

namespace NationalInstruments.RuntimeSerialization
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel.Composition.Primitives;
	using System.ComponentModel.Composition.Hosting;
	using global::NationalInstruments.RuntimeSerialization;
	using global::System.Windows;
	using global::System.Windows.Media;
	using global::NationalInstruments.Core;
	using global::NationalInstruments.DataValues;
	using global::System.Windows.Media.Animation;
	using global::NationalInstruments.Controls;
		
	static partial class PartCreator
	{
		/// <summary>
		/// The list is passed by ref but is never reassigned, only appended to, so the caller's own
		/// list object gains the entry. A null list makes the Add call throw
		/// NullReferenceException.
		/// </summary>
		static partial void AddDiscoveredParts_InstanceExports(ref List<ComposablePartCatalog> genericParts)
		{
			// A new catalog is created on every call and goes after whatever the list already
			// holds. Nothing checks for an existing one, so calling this twice leaves two catalogs
			// of the same type in the list. The type argument is the only link to
			// ExportsDefinitions0, and no instance of that class is created here.
			genericParts.Add(new DefinitionOnlyConcreteCatalog<ExportsDefinitions0>());
		}
	}

	/// <summary>
	/// Has no fields and only static methods, so it carries no state. Every method has the same
	/// shape: it forwards containingPart unchanged, along with a keyed description, to
	/// CachingStub0.CreateExportDefinition. It then wraps that single result in a newly allocated
	/// array, so repeated calls never share an array.
	/// </summary>
	internal class ExportsDefinitions0
	{
		/// <summary>
		/// The arguments passed to d alternate key, then value. The outer call holds ContractName,
		/// Metadata and Accessors, and the nested Metadata call holds ConvertedType,
		/// ConvertedTypeTag and ExportTypeIdentity. Every TypeConverter method in this class
		/// repeats this layout; only the converted type name, the tag and the Accessors integer
		/// change.
		/// </summary>
		internal static IEnumerable<ExportDefinition> SMLinearGradientBrushExports(ComposablePartDefinition containingPart)
		{
			// ContractName and ExportTypeIdentity are both System.ComponentModel.TypeConverter,
			// which is how a MEF import asks for a contract and a type. The converted type,
			// NationalInstruments.Core.SMLinearGradientBrush, appears only in the metadata.
			return new ExportDefinition[] { CachingStub0.CreateExportDefinition(containingPart, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Core.SMLinearGradientBrush", "ConvertedTypeTag", "SMLinearGradientBrush", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554438)) };
		}
		
		/// <summary>
		/// Uses the same contract and type identity as the linear gradient export. Only
		/// ConvertedType, ConvertedTypeTag and the Accessors integer set it apart, so anything that
		/// collects all TypeConverter exports has to read the metadata to tell this one from the
		/// rest.
		/// </summary>
		internal static IEnumerable<ExportDefinition> SMRadialGradientBrushExports(ComposablePartDefinition containingPart)
		{
			return new ExportDefinition[] { CachingStub0.CreateExportDefinition(containingPart, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Core.SMRadialGradientBrush", "ConvertedTypeTag", "SMRadialGradientBrush", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554439)) };
		}
		
		/// <summary>
		/// The tag SMSolidColorBrush is the type's simple name. SolidColorBrushExports registers
		/// the WPF System.Windows.Media.SolidColorBrush under the tag SolidColorBrush, so the two
		/// brush types differ in both full name and tag.
		/// </summary>
		internal static IEnumerable<ExportDefinition> SMSolidColorBrushExports(ComposablePartDefinition containingPart)
		{
			return new ExportDefinition[] { CachingStub0.CreateExportDefinition(containingPart, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Core.SMSolidColorBrush", "ConvertedTypeTag", "SMSolidColorBrush", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554440)) };
		}
		
		/// <summary>
		/// NationalInstruments.Core.SMColor is tagged SMColor, while ColorExports registers the WPF
		/// System.Windows.Media.Color under the different tag SolidColor. So a tag is not always
		/// the simple name of its converted type.
		/// </summary>
		internal static IEnumerable<ExportDefinition> SMColorExports(ComposablePartDefinition containingPart)
		{
			return new ExportDefinition[] { CachingStub0.CreateExportDefinition(containingPart, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Core.SMColor", "ConvertedTypeTag", "SMColor", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554441)) };
		}
		
		/// <summary>
		/// Unlike the converter exports, this one uses the contract
		/// NationalInstruments.RuntimeSerialization.TagValueConverter, which is also its
		/// ExportTypeIdentity. Its metadata is built with c instead of d and has no ConvertedType
		/// or ConvertedTypeTag keys.
		/// </summary>
		internal static IEnumerable<ExportDefinition> TagValueConverterExports(ComposablePartDefinition containingPart)
		{
			// System.ComponentModel.Composition.CreationPolicy is the metadata key MEF reads for a
			// part's creation policy. With Shared, a container gives every importer of this export
			// the same instance rather than one per import.
			return new ExportDefinition[] { CachingStub0.CreateExportDefinition(containingPart, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.RuntimeSerialization.TagValueConverter", "Metadata", StandardDictionaryGeneratorStub.c("ExportTypeIdentity", "NationalInstruments.RuntimeSerialization.TagValueConverter", "System.ComponentModel.Composition.CreationPolicy", System.ComponentModel.Composition.CreationPolicy.Shared), "Accessors", 33554442)) };
		}
		
		/// <summary>
		/// Converter export for NationalInstruments.Core.PlatformTransform. The Accessors integers
		/// are distinct across all methods and rise in the order the methods appear, so a copied
		/// method that kept its integer would give two exports the same value.
		/// </summary>
		internal static IEnumerable<ExportDefinition> PlatformTransformExports(ComposablePartDefinition containingPart)
		{
			return new ExportDefinition[] { CachingStub0.CreateExportDefinition(containingPart, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Core.PlatformTransform", "ConvertedTypeTag", "PlatformTransform", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554444)) };
		}
		
		/// <summary>
		/// Registers the WPF System.Windows.Media.SolidColorBrush, a framework type rather than one
		/// from a NationalInstruments namespace. The type a converter is exported for does not have
		/// to come from this library.
		/// </summary>
		internal static IEnumerable<ExportDefinition> SolidColorBrushExports(ComposablePartDefinition containingPart)
		{
			return new ExportDefinition[] { CachingStub0.CreateExportDefinition(containingPart, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "System.Windows.Media.SolidColorBrush", "ConvertedTypeTag", "SolidColorBrush", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554452)) };
		}
		
		/// <summary>
		/// System.TimeSpan is tagged TimeSpan. NationalInstruments.PrecisionTimeSpan is registered
		/// separately by PrecisionTimeSpanExports with its own tag, so the two time span types
		/// never share an entry.
		/// </summary>
		internal static IEnumerable<ExportDefinition> TimeSpanExports(ComposablePartDefinition containingPart)
		{
			return new ExportDefinition[] { CachingStub0.CreateExportDefinition(containingPart, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "System.TimeSpan", "ConvertedTypeTag", "TimeSpan", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554453)) };
		}
		
		/// <summary>
		/// NationalInstruments.DataValues.Number is tagged Number. Each export in this class names
		/// exactly one converted type, so related types such as ComplexNumber need their own
		/// methods.
		/// </summary>
		internal static IEnumerable<ExportDefinition> NumberExports(ComposablePartDefinition containingPart)
		{
			return new ExportDefinition[] { CachingStub0.CreateExportDefinition(containingPart, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.DataValues.Number", "ConvertedTypeTag", "Number", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554454)) };
		}
		
		/// <summary>
		/// Converter for NationalInstruments.DataValues.ComplexNumber, with an Accessors value one
		/// above the Number export.
		/// </summary>
		internal static IEnumerable<ExportDefinition> ComplexNumberExports(ComposablePartDefinition containingPart)
		{
			return new ExportDefinition[] { CachingStub0.CreateExportDefinition(containingPart, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.DataValues.ComplexNumber", "ConvertedTypeTag", "ComplexNumber", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554455)) };
		}
		
		/// <summary>
		/// NationalInstruments.DataValues.ControlDesignPair follows the same pattern, and its tag
		/// repeats the simple type name exactly.
		/// </summary>
		internal static IEnumerable<ExportDefinition> ControlDesignPairExports(ComposablePartDefinition containingPart)
		{
			return new ExportDefinition[] { CachingStub0.CreateExportDefinition(containingPart, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.DataValues.ControlDesignPair", "ConvertedTypeTag", "ControlDesignPair", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554456)) };
		}
		
		/// <summary>
		/// System.Guid is tagged with the type's own name, Guid. The numeric and text primitives
		/// below are tagged with C# keywords instead.
		/// </summary>
		internal static IEnumerable<ExportDefinition> GuidExports(ComposablePartDefinition containingPart)
		{
			return new ExportDefinition[] { CachingStub0.CreateExportDefinition(containingPart, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "System.Guid", "ConvertedTypeTag", "Guid", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554457)) };
		}
		
		/// <summary>
		/// Converter for NationalInstruments.Core.SMFont. The WPF font types FontFamily,
		/// FontWeight, FontStyle and FontStretch each get their own export rather than sharing this
		/// one.
		/// </summary>
		internal static IEnumerable<ExportDefinition> SMFontExports(ComposablePartDefinition containingPart)
		{
			return new ExportDefinition[] { CachingStub0.CreateExportDefinition(containingPart, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Core.SMFont", "ConvertedTypeTag", "SMFont", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554458)) };
		}
		
		/// <summary>
		/// NationalInstruments.Core.SMThickness is tagged with its simple name, SMThickness.
		/// </summary>
		internal static IEnumerable<ExportDefinition> SMThicknessExports(ComposablePartDefinition containingPart)
		{
			return new ExportDefinition[] { CachingStub0.CreateExportDefinition(containingPart, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Core.SMThickness", "ConvertedTypeTag", "SMThickness", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554459)) };
		}
		
		/// <summary>
		/// ConvertedType is NationalInstruments.DataValues.Refnum, while the method name says
		/// GenericClassRefnum. GenericClassRefnum appears in the metadata only inside the tag
		/// NI_Core_DataValues_GenericClassRefnum, so a lookup by type must use Refnum and a lookup
		/// by tag must use that exact underscored string.
		/// </summary>
		internal static IEnumerable<ExportDefinition> GenericClassRefnumExports(ComposablePartDefinition containingPart)
		{
			return new ExportDefinition[] { CachingStub0.CreateExportDefinition(containingPart, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.DataValues.Refnum", "ConvertedTypeTag", "NI_Core_DataValues_GenericClassRefnum", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554460)) };
		}
		
		/// <summary>
		/// The method name and ConvertedType agree on NationalInstruments.DataValues.TagRefnum. The
		/// tag uses the same NI_Core_DataValues_ prefix as the refnum export above rather than the
		/// bare type name.
		/// </summary>
		internal static IEnumerable<ExportDefinition> TagRefnumExports(ComposablePartDefinition containingPart)
		{
			return new ExportDefinition[] { CachingStub0.CreateExportDefinition(containingPart, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.DataValues.TagRefnum", "ConvertedTypeTag", "NI_Core_DataValues_TagRefnum", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554461)) };
		}
		
		/// <summary>
		/// System.String is tagged with the C# keyword string. The Double, Int32, Single, Int16,
		/// Int64, UInt32, UInt16, UInt64, Byte, SByte and Boolean exports follow the same rule, so
		/// a tag lookup for any of them must use the keyword, not the framework name.
		/// </summary>
		internal static IEnumerable<ExportDefinition> StringExports(ComposablePartDefinition containingPart)
		{
			return new ExportDefinition[] { CachingStub0.CreateExportDefinition(containingPart, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "System.String", "ConvertedTypeTag", "string", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554462)) };
		}
		
		/// <summary>
		/// Example of the keyword rule: ConvertedType System.Double is paired with the tag double,
		/// not Double.
		/// </summary>
		internal static IEnumerable<ExportDefinition> DoubleExports(ComposablePartDefinition containingPart)
		{
			return new ExportDefinition[] { CachingStub0.CreateExportDefinition(containingPart, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "System.Double", "ConvertedTypeTag", "double", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554463)) };
		}
		
		/// <summary>
		/// System.Int32 is paired with the tag int, so the tag carries no bit width.
		/// </summary>
		internal static IEnumerable<ExportDefinition> Int32Exports(ComposablePartDefinition containingPart)
		{
			return new ExportDefinition[] { CachingStub0.CreateExportDefinition(containingPart, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "System.Int32", "ConvertedTypeTag", "int", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554464)) };
		}
		
		/// <summary>
		/// System.Single is tagged float. No tag in this class is Single, so searching the tags by
		/// the framework name finds nothing for this type.
		/// </summary>
		internal static IEnumerable<ExportDefinition> SingleExports(ComposablePartDefinition containingPart)
		{
			return new ExportDefinition[] { CachingStub0.CreateExportDefinition(containingPart, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "System.Single", "ConvertedTypeTag", "float", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554465)) };
		}
		
		/// <summary>
		/// System.Int16 is paired with the tag short.
		/// </summary>
		internal static IEnumerable<ExportDefinition> Int16Exports(ComposablePartDefinition containingPart)
		{
			return new ExportDefinition[] { CachingStub0.CreateExportDefinition(containingPart, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "System.Int16", "ConvertedTypeTag", "short", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554466)) };
		}
		
		/// <summary>
		/// System.Int64 is paired with the tag long.
		/// </summary>
		internal static IEnumerable<ExportDefinition> Int64Exports(ComposablePartDefinition containingPart)
		{
			return new ExportDefinition[] { CachingStub0.CreateExportDefinition(containingPart, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "System.Int64", "ConvertedTypeTag", "long", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554467)) };
		}
		
		/// <summary>
		/// System.UInt32 is paired with the tag uint.
		/// </summary>
		internal static IEnumerable<ExportDefinition> UInt32Exports(ComposablePartDefinition containingPart)
		{
			return new ExportDefinition[] { CachingStub0.CreateExportDefinition(containingPart, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "System.UInt32", "ConvertedTypeTag", "uint", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554468)) };
		}
		
		/// <summary>
		/// System.UInt16 is paired with the tag ushort.
		/// </summary>
		internal static IEnumerable<ExportDefinition> UInt16Exports(ComposablePartDefinition containingPart)
		{
			return new ExportDefinition[] { CachingStub0.CreateExportDefinition(containingPart, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "System.UInt16", "ConvertedTypeTag", "ushort", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554469)) };
		}
		
		/// <summary>
		/// System.UInt64 is paired with the tag ulong.
		/// </summary>
		internal static IEnumerable<ExportDefinition> UInt64Exports(ComposablePartDefinition containingPart)
		{
			return new ExportDefinition[] { CachingStub0.CreateExportDefinition(containingPart, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "System.UInt64", "ConvertedTypeTag", "ulong", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554470)) };
		}
		
		/// <summary>
		/// System.Byte is tagged byte. The signed System.SByte has its own export, so the two 8-bit
		/// types never share a converter entry.
		/// </summary>
		internal static IEnumerable<ExportDefinition> ByteExports(ComposablePartDefinition containingPart)
		{
			return new ExportDefinition[] { CachingStub0.CreateExportDefinition(containingPart, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "System.Byte", "ConvertedTypeTag", "byte", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554471)) };
		}
		
		/// <summary>
		/// System.SByte is paired with the tag sbyte.
		/// </summary>
		internal static IEnumerable<ExportDefinition> SByteExports(ComposablePartDefinition containingPart)
		{
			return new ExportDefinition[] { CachingStub0.CreateExportDefinition(containingPart, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "System.SByte", "ConvertedTypeTag", "sbyte", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554472)) };
		}
		
		/// <summary>
		/// System.Boolean is paired with the tag bool.
		/// </summary>
		internal static IEnumerable<ExportDefinition> BooleanExports(ComposablePartDefinition containingPart)
		{
			return new ExportDefinition[] { CachingStub0.CreateExportDefinition(containingPart, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "System.Boolean", "ConvertedTypeTag", "bool", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554473)) };
		}
		
		/// <summary>
		/// NationalInstruments.Core.SMPoint and the WPF System.Windows.Point, registered by
		/// PointExports, are separate converted types with the tags SMPoint and Point.
		/// </summary>
		internal static IEnumerable<ExportDefinition> SMPointExports(ComposablePartDefinition containingPart)
		{
			return new ExportDefinition[] { CachingStub0.CreateExportDefinition(containingPart, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Core.SMPoint", "ConvertedTypeTag", "SMPoint", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554474)) };
		}
		
		/// <summary>
		/// NationalInstruments.Core.SMSize pairs with SizeExports' System.Windows.Size the same
		/// way, and the SM prefix keeps their tags apart.
		/// </summary>
		internal static IEnumerable<ExportDefinition> SMSizeExports(ComposablePartDefinition containingPart)
		{
			return new ExportDefinition[] { CachingStub0.CreateExportDefinition(containingPart, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Core.SMSize", "ConvertedTypeTag", "SMSize", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554475)) };
		}
		
		/// <summary>
		/// The converted type lives in NationalInstruments.Controls rather than Core. Its tag,
		/// PathGeometry, drops the SM prefix that the type name carries.
		/// </summary>
		internal static IEnumerable<ExportDefinition> SMPathGeometryExports(ComposablePartDefinition containingPart)
		{
			return new ExportDefinition[] { CachingStub0.CreateExportDefinition(containingPart, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.SMPathGeometry", "ConvertedTypeTag", "PathGeometry", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554476)) };
		}
		
		/// <summary>
		/// The WPF enum System.Windows.HorizontalAlignment is tagged with its bare name, as is
		/// VerticalAlignment in the next method.
		/// </summary>
		internal static IEnumerable<ExportDefinition> HorizontalAlignmentExports(ComposablePartDefinition containingPart)
		{
			return new ExportDefinition[] { CachingStub0.CreateExportDefinition(containingPart, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "System.Windows.HorizontalAlignment", "ConvertedTypeTag", "HorizontalAlignment", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554477)) };
		}
		
		/// <summary>
		/// Converter export for System.Windows.VerticalAlignment.
		/// </summary>
		internal static IEnumerable<ExportDefinition> VerticalAlignmentExports(ComposablePartDefinition containingPart)
		{
			return new ExportDefinition[] { CachingStub0.CreateExportDefinition(containingPart, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "System.Windows.VerticalAlignment", "ConvertedTypeTag", "VerticalAlignment", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554478)) };
		}
		
		/// <summary>
		/// Converter export for System.Windows.TextWrapping, tagged with its bare name.
		/// </summary>
		internal static IEnumerable<ExportDefinition> TextWrappingExports(ComposablePartDefinition containingPart)
		{
			return new ExportDefinition[] { CachingStub0.CreateExportDefinition(containingPart, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "System.Windows.TextWrapping", "ConvertedTypeTag", "TextWrapping", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554479)) };
		}
		
		/// <summary>
		/// The WPF System.Windows.Media.Stretch is tagged Stretch, and
		/// NationalInstruments.Core.SMStretch in the next method is tagged SMStretch. Only the
		/// prefix keeps the two tags apart.
		/// </summary>
		internal static IEnumerable<ExportDefinition> StretchExports(ComposablePartDefinition containingPart)
		{
			return new ExportDefinition[] { CachingStub0.CreateExportDefinition(containingPart, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "System.Windows.Media.Stretch", "ConvertedTypeTag", "Stretch", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554480)) };
		}
		
		/// <summary>
		/// Converter export for NationalInstruments.Core.SMStretch.
		/// </summary>
		internal static IEnumerable<ExportDefinition> SMStretchExports(ComposablePartDefinition containingPart)
		{
			return new ExportDefinition[] { CachingStub0.CreateExportDefinition(containingPart, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Core.SMStretch", "ConvertedTypeTag", "SMStretch", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554481)) };
		}
		
		/// <summary>
		/// NationalInstruments.Core.SMStretchDirection keeps its SM prefix in the tag.
		/// </summary>
		internal static IEnumerable<ExportDefinition> SMStretchDirectionExports(ComposablePartDefinition containingPart)
		{
			return new ExportDefinition[] { CachingStub0.CreateExportDefinition(containingPart, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Core.SMStretchDirection", "ConvertedTypeTag", "SMStretchDirection", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554482)) };
		}
		
		/// <summary>
		/// NationalInstruments.Core.SMTextDisplayMode keeps its SM prefix in the tag.
		/// </summary>
		internal static IEnumerable<ExportDefinition> SMTextDisplayModeExports(ComposablePartDefinition containingPart)
		{
			return new ExportDefinition[] { CachingStub0.CreateExportDefinition(containingPart, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Core.SMTextDisplayMode", "ConvertedTypeTag", "SMTextDisplayMode", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554483)) };
		}
		
		/// <summary>
		/// NationalInstruments.Core.EmbeddedDrawingImage has no SM prefix in either its type name
		/// or its tag.
		/// </summary>
		internal static IEnumerable<ExportDefinition> EmbeddedDrawingImageExports(ComposablePartDefinition containingPart)
		{
			return new ExportDefinition[] { CachingStub0.CreateExportDefinition(containingPart, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Core.EmbeddedDrawingImage", "ConvertedTypeTag", "EmbeddedDrawingImage", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554484)) };
		}
		
		/// <summary>
		/// Converter export for NationalInstruments.Core.SMEmbeddedImageSource, tagged with its
		/// simple name.
		/// </summary>
		internal static IEnumerable<ExportDefinition> SMEmbeddedImageSourceExports(ComposablePartDefinition containingPart)
		{
			return new ExportDefinition[] { CachingStub0.CreateExportDefinition(containingPart, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Core.SMEmbeddedImageSource", "ConvertedTypeTag", "SMEmbeddedImageSource", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554485)) };
		}
		
		/// <summary>
		/// The tag ScrollBarVisibility drops the SM prefix, as the SMPathGeometry and
		/// SMTextAlignment tags do. For these three types, the tag cannot be formed by copying the
		/// type's simple name.
		/// </summary>
		internal static IEnumerable<ExportDefinition> SMScrollBarVisibilityExports(ComposablePartDefinition containingPart)
		{
			return new ExportDefinition[] { CachingStub0.CreateExportDefinition(containingPart, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Core.SMScrollBarVisibility", "ConvertedTypeTag", "ScrollBarVisibility", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554486)) };
		}
		
		/// <summary>
		/// Converter export for NationalInstruments.Core.LineStyle.
		/// </summary>
		internal static IEnumerable<ExportDefinition> LineStyleExports(ComposablePartDefinition containingPart)
		{
			return new ExportDefinition[] { CachingStub0.CreateExportDefinition(containingPart, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Core.LineStyle", "ConvertedTypeTag", "LineStyle", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554487)) };
		}
		
		/// <summary>
		/// The converted type is System.Type itself. Its tag, SystemType, is neither the simple
		/// name Type nor a C# keyword, unlike the tags of the primitive exports.
		/// </summary>
		internal static IEnumerable<ExportDefinition> SystemTypeExports(ComposablePartDefinition containingPart)
		{
			return new ExportDefinition[] { CachingStub0.CreateExportDefinition(containingPart, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "System.Type", "ConvertedTypeTag", "SystemType", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554488)) };
		}
		
		/// <summary>
		/// NationalInstruments.Controls.GuidelineItemSizeMode comes from the Controls namespace and
		/// is tagged with its simple name.
		/// </summary>
		internal static IEnumerable<ExportDefinition> GuidelineItemSizeModeExports(ComposablePartDefinition containingPart)
		{
			return new ExportDefinition[] { CachingStub0.CreateExportDefinition(containingPart, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.GuidelineItemSizeMode", "ConvertedTypeTag", "GuidelineItemSizeMode", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554489)) };
		}
		
		/// <summary>
		/// Converter export for NationalInstruments.Controls.GuidelineItemPositionMode, the
		/// companion of the size mode export above.
		/// </summary>
		internal static IEnumerable<ExportDefinition> GuidelineItemPositionModeExports(ComposablePartDefinition containingPart)
		{
			return new ExportDefinition[] { CachingStub0.CreateExportDefinition(containingPart, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Controls.GuidelineItemPositionMode", "ConvertedTypeTag", "GuidelineItemPositionMode", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554490)) };
		}
		
		/// <summary>
		/// ConvertedType is the reflection-style name of the closed generic Dictionary&lt;string,
		/// string&gt;, with each type argument assembly-qualified inside double brackets. Any text
		/// comparison against it must reproduce it exactly, assembly details included. The tag uses
		/// the readable C# form.
		/// </summary>
		internal static IEnumerable<ExportDefinition> StringDictionaryExports(ComposablePartDefinition containingPart)
		{
			return new ExportDefinition[] { CachingStub0.CreateExportDefinition(containingPart, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "System.Collections.Generic.Dictionary`2[[System.String, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089],[System.String, mscorlib, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089]]", "ConvertedTypeTag", "Dictionary<string, string>", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554491)) };
		}
		
		/// <summary>
		/// Converter export for NationalInstruments.Core.SizingDirections.
		/// </summary>
		internal static IEnumerable<ExportDefinition> SizingDirectionsExports(ComposablePartDefinition containingPart)
		{
			return new ExportDefinition[] { CachingStub0.CreateExportDefinition(containingPart, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Core.SizingDirections", "ConvertedTypeTag", "SizingDirections", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554492)) };
		}
		
		/// <summary>
		/// Converter export for NationalInstruments.Core.WindowTitleOption.
		/// </summary>
		internal static IEnumerable<ExportDefinition> WindowTitleOptionExports(ComposablePartDefinition containingPart)
		{
			return new ExportDefinition[] { CachingStub0.CreateExportDefinition(containingPart, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Core.WindowTitleOption", "ConvertedTypeTag", "WindowTitleOption", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554493)) };
		}
		
		/// <summary>
		/// The tag is TextAlignment, not SMTextAlignment. No other export in this class uses that
		/// tag, so it does not collide with anything here.
		/// </summary>
		internal static IEnumerable<ExportDefinition> SMTextAlignmentExports(ComposablePartDefinition containingPart)
		{
			return new ExportDefinition[] { CachingStub0.CreateExportDefinition(containingPart, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.Core.SMTextAlignment", "ConvertedTypeTag", "TextAlignment", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554494)) };
		}
		
		/// <summary>
		/// NationalInstruments.PrecisionDateTime sits directly in the NationalInstruments namespace
		/// rather than in Core or DataValues.
		/// </summary>
		internal static IEnumerable<ExportDefinition> PrecisionDateTimeExports(ComposablePartDefinition containingPart)
		{
			return new ExportDefinition[] { CachingStub0.CreateExportDefinition(containingPart, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.PrecisionDateTime", "ConvertedTypeTag", "PrecisionDateTime", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554495)) };
		}
		
		/// <summary>
		/// NationalInstruments.PrecisionTimeSpan is also in the root namespace, and its entry is
		/// separate from the System.TimeSpan export.
		/// </summary>
		internal static IEnumerable<ExportDefinition> PrecisionTimeSpanExports(ComposablePartDefinition containingPart)
		{
			return new ExportDefinition[] { CachingStub0.CreateExportDefinition(containingPart, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.PrecisionTimeSpan", "ConvertedTypeTag", "PrecisionTimeSpan", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554496)) };
		}
		
		/// <summary>
		/// NationalInstruments.ComplexSingle has its own export, apart from ComplexDouble and
		/// DataValues.ComplexNumber.
		/// </summary>
		internal static IEnumerable<ExportDefinition> ComplexSingleExports(ComposablePartDefinition containingPart)
		{
			return new ExportDefinition[] { CachingStub0.CreateExportDefinition(containingPart, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.ComplexSingle", "ConvertedTypeTag", "ComplexSingle", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554497)) };
		}
		
		/// <summary>
		/// Converter export for NationalInstruments.ComplexDouble, in the root namespace like
		/// ComplexSingle.
		/// </summary>
		internal static IEnumerable<ExportDefinition> ComplexDoubleExports(ComposablePartDefinition containingPart)
		{
			return new ExportDefinition[] { CachingStub0.CreateExportDefinition(containingPart, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "NationalInstruments.ComplexDouble", "ConvertedTypeTag", "ComplexDouble", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554498)) };
		}
		
		/// <summary>
		/// Registers the abstract WPF base class System.Windows.Media.Brush alongside the concrete
		/// SolidColorBrush export. Each is its own entry, and this metadata names only Brush.
		/// </summary>
		internal static IEnumerable<ExportDefinition> BrushExports(ComposablePartDefinition containingPart)
		{
			return new ExportDefinition[] { CachingStub0.CreateExportDefinition(containingPart, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "System.Windows.Media.Brush", "ConvertedTypeTag", "Brush", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554499)) };
		}
		
		/// <summary>
		/// System.Windows.Media.ImageSource is also an abstract WPF base class, registered under
		/// its own simple name.
		/// </summary>
		internal static IEnumerable<ExportDefinition> ImageSourceExports(ComposablePartDefinition containingPart)
		{
			return new ExportDefinition[] { CachingStub0.CreateExportDefinition(containingPart, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "System.Windows.Media.ImageSource", "ConvertedTypeTag", "ImageSource", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554500)) };
		}
		
		/// <summary>
		/// Converter export for the WPF System.Windows.Media.DoubleCollection.
		/// </summary>
		internal static IEnumerable<ExportDefinition> DoubleCollectionExports(ComposablePartDefinition containingPart)
		{
			return new ExportDefinition[] { CachingStub0.CreateExportDefinition(containingPart, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "System.Windows.Media.DoubleCollection", "ConvertedTypeTag", "DoubleCollection", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554501)) };
		}
		
		/// <summary>
		/// The WPF struct System.Windows.Point is tagged Point, distinct from the SMPoint tag.
		/// </summary>
		internal static IEnumerable<ExportDefinition> PointExports(ComposablePartDefinition containingPart)
		{
			return new ExportDefinition[] { CachingStub0.CreateExportDefinition(containingPart, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "System.Windows.Point", "ConvertedTypeTag", "Point", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554502)) };
		}
		
		/// <summary>
		/// Converter export for the WPF struct System.Windows.Rect.
		/// </summary>
		internal static IEnumerable<ExportDefinition> RectExports(ComposablePartDefinition containingPart)
		{
			return new ExportDefinition[] { CachingStub0.CreateExportDefinition(containingPart, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "System.Windows.Rect", "ConvertedTypeTag", "Rect", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554503)) };
		}
		
		/// <summary>
		/// The WPF struct System.Windows.Size is tagged Size, distinct from SMSize.
		/// </summary>
		internal static IEnumerable<ExportDefinition> SizeExports(ComposablePartDefinition containingPart)
		{
			return new ExportDefinition[] { CachingStub0.CreateExportDefinition(containingPart, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "System.Windows.Size", "ConvertedTypeTag", "Size", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554504)) };
		}
		
		/// <summary>
		/// System.Windows.Media.FontFamily is the one WPF font type here from the Media namespace.
		/// Weight, style and stretch come from System.Windows.
		/// </summary>
		internal static IEnumerable<ExportDefinition> FontFamilyExports(ComposablePartDefinition containingPart)
		{
			return new ExportDefinition[] { CachingStub0.CreateExportDefinition(containingPart, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "System.Windows.Media.FontFamily", "ConvertedTypeTag", "FontFamily", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554505)) };
		}
		
		/// <summary>
		/// Converter export for System.Windows.FontWeight.
		/// </summary>
		internal static IEnumerable<ExportDefinition> FontWeightExports(ComposablePartDefinition containingPart)
		{
			return new ExportDefinition[] { CachingStub0.CreateExportDefinition(containingPart, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "System.Windows.FontWeight", "ConvertedTypeTag", "FontWeight", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554506)) };
		}
		
		/// <summary>
		/// Converter export for System.Windows.FontStyle.
		/// </summary>
		internal static IEnumerable<ExportDefinition> FontStyleExports(ComposablePartDefinition containingPart)
		{
			return new ExportDefinition[] { CachingStub0.CreateExportDefinition(containingPart, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "System.Windows.FontStyle", "ConvertedTypeTag", "FontStyle", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554507)) };
		}
		
		/// <summary>
		/// Converter export for System.Windows.FontStretch.
		/// </summary>
		internal static IEnumerable<ExportDefinition> FontStretchExports(ComposablePartDefinition containingPart)
		{
			return new ExportDefinition[] { CachingStub0.CreateExportDefinition(containingPart, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "System.Windows.FontStretch", "ConvertedTypeTag", "FontStretch", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554508)) };
		}
		
		/// <summary>
		/// The tag is SolidColor, while the converted type is System.Windows.Media.Color. Code that
		/// finds this export by tag must ask for SolidColor.
		/// </summary>
		internal static IEnumerable<ExportDefinition> ColorExports(ComposablePartDefinition containingPart)
		{
			return new ExportDefinition[] { CachingStub0.CreateExportDefinition(containingPart, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "System.Windows.Media.Color", "ConvertedTypeTag", "SolidColor", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554509)) };
		}
		
		/// <summary>
		/// System.Windows.Media.Animation.KeyTime is the first of the animation-related converter
		/// exports.
		/// </summary>
		internal static IEnumerable<ExportDefinition> KeyTimeExports(ComposablePartDefinition containingPart)
		{
			return new ExportDefinition[] { CachingStub0.CreateExportDefinition(containingPart, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "System.Windows.Media.Animation.KeyTime", "ConvertedTypeTag", "KeyTime", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554510)) };
		}
		
		/// <summary>
		/// Duration is in System.Windows, not in the Animation namespace, even though it sits
		/// between the two animation exports.
		/// </summary>
		internal static IEnumerable<ExportDefinition> DurationExports(ComposablePartDefinition containingPart)
		{
			return new ExportDefinition[] { CachingStub0.CreateExportDefinition(containingPart, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "System.Windows.Duration", "ConvertedTypeTag", "Duration", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554511)) };
		}
		
		/// <summary>
		/// Converter export for System.Windows.Media.Animation.RepeatBehavior.
		/// </summary>
		internal static IEnumerable<ExportDefinition> RepeatBehaviorExports(ComposablePartDefinition containingPart)
		{
			return new ExportDefinition[] { CachingStub0.CreateExportDefinition(containingPart, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "System.Windows.Media.Animation.RepeatBehavior", "ConvertedTypeTag", "RepeatBehavior", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554512)) };
		}
		
		/// <summary>
		/// Converter export for System.Windows.PropertyPath, the last of the TypeConverter exports.
		/// </summary>
		internal static IEnumerable<ExportDefinition> PropertyPathExports(ComposablePartDefinition containingPart)
		{
			return new ExportDefinition[] { CachingStub0.CreateExportDefinition(containingPart, StandardDictionaryGeneratorStub.d("ContractName", "System.ComponentModel.TypeConverter", "Metadata", StandardDictionaryGeneratorStub.d("ConvertedType", "System.Windows.PropertyPath", "ConvertedTypeTag", "PropertyPath", "ExportTypeIdentity", "System.ComponentModel.TypeConverter"), "Accessors", 33554513)) };
		}
		
		/// <summary>
		/// Describes an export of the contract
		/// NationalInstruments.FeatureToggles.IFeatureTogglesProvider, which is also its
		/// ExportTypeIdentity. The metadata is built with i rather than d or c.
		/// </summary>
		internal static IEnumerable<ExportDefinition> FeatureTogglesProviderExports(ComposablePartDefinition containingPart)
		{
			// Weight is cast to Double so that 0 is stored as a double rather than an int. The
			// other toggle keys each hold an array with one element, describing one feature:
			// category Core, name Use GUID ContentIds, preference
			// RuntimeSerialization.FeatureToggle.ContentIdAsGuid. RequiredFeatureToggles holds one
			// empty string array, so this feature lists no prerequisite toggles.
			// EnabledAtReadiness and UserVisibleAtReadiness hold -1 and 2 as Int32 arrays.
			return new ExportDefinition[] { CachingStub0.CreateExportDefinition(containingPart, StandardDictionaryGeneratorStub.d("ContractName", "NationalInstruments.FeatureToggles.IFeatureTogglesProvider", "Metadata", StandardDictionaryGeneratorStub.i("Weight", (System.Double)0, "FeatureCategory", new string[] {
				"Core"}, "FeatureName", new string[] {
				"Use GUID ContentIds"}, "FeatureTogglePreferenceName", new string[] {
				"RuntimeSerialization.FeatureToggle.ContentIdAsGuid"}, "RequiredFeatureToggles", new IEnumerable<string>[] {
				new string[] {
				}}, "EnabledAtReadiness", new Int32[] {
				-1}, "UserVisibleAtReadiness", new Int32[] {
				2}, "ExportTypeIdentity", "NationalInstruments.FeatureToggles.IFeatureTogglesProvider"), "Accessors", 33554514)) };
		}
	}
}
