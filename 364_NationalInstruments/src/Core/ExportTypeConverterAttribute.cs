using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using Foundation;

namespace NationalInstruments.Core
{
  /// <summary>
  /// Marks a type as a type of <see cref="TypeConverter"/> that is exported to a MEF container.
  /// </summary>
  [MetadataAttribute]
  [Preserve(AllMembers=true)]
  [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
  public sealed class ExportTypeConverterAttribute : ExportAttribute
  {
    /// <summary>
    /// Constructor
    /// </summary>
    public ExportTypeConverterAttribute()
      : base(typeof(TypeConverter))
    {
      // Empty strings rather than null, so metadata readers get a value for each key even when no
      // converted type is given.
      ConvertedType = string.Empty;
      ConvertedTypeTag = string.Empty;
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="convertedType">The type that the TypeConverter will support.</param>
    /// <param name="convertedTypeTag">A human readble name for the converter.</param>
    public ExportTypeConverterAttribute(Type convertedType, string convertedTypeTag)
      : base(typeof(TypeConverter))
    {
      // The full type name is stored rather than the Type, so the metadata holds only a string. A
      // null convertedType throws a NullReferenceException here.
      ConvertedType = convertedType.FullName;
      ConvertedTypeTag = convertedTypeTag;
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="convertedType">The type that the TypeConverter will support.</param>
    public ExportTypeConverterAttribute(Type convertedType)
      : base(typeof(TypeConverter))
    {
      ConvertedType = convertedType.FullName;
      // The short type name serves as the default tag when none is given.
      ConvertedTypeTag = convertedType.Name;
    }

    /// <summary>
    /// The type that the TypeConverter supports.
    /// </summary>
    public string ConvertedType { get; private set; }

    /// <summary>
    /// Gets a human readable name for the converter.
    /// </summary>
    public string ConvertedTypeTag { get; private set; }
  }
}
