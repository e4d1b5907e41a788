using System;
using Foundation;

#pragma warning disable 1591
namespace NationalInstruments.Core
{
  /// <summary>
  /// An attribute to indicate that a method on the parent type (of the type in which this attribute is used) should be
  /// used instead of just setting a property when the metadata is injected.
  /// </summary>
  /// <example>
  /// public interface IExportMetadataView
  /// {
  ///   [MetadataSetter("SetText")]
  ///   string Text { get; }
  /// }
  ///
  /// [MetadataViewImplementation(typeof(IExportMetadataView))]
  /// public class ExportMetadataView : MetadataViewBase, IExportMetadataView
  /// {
  ///    public ExportMetadataView(IDictionary<string, object> metadataValues)
  ///     : base(metadataValues)
  ///   {
  ///   }
  ///
  ///   string _name;
  ///   [OverridingAllowed]
  ///   public virtual void SetText(string text)
  ///   {
  ///     _name = text;
  ///   }
  /// }
  /// </example>
  [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
  [Preserve(AllMembers = true)]
  public sealed class MetadataSetterAttribute : Attribute
  {
    #region Construction and Destruction

    /// <summary>
    /// Creates a new instance.
    /// </summary>
    /// <param name="setterName">The name of the setter method on the parent type.</param>
    public MetadataSetterAttribute(string setterName)
    {
      // The name is resolved only when metadata is applied; a wrong name surfaces then as
      // MissingMethodException.
      _setterName = setterName;
    }

    #endregion

    #region Proper
    /// <summary>
    /// The method name of the setter for the corresponding property.
    /// </summary>
    public string SetterName
    {
      get
      {
        return _setterName;
      }
    }
    #endregion

    #region Data
    private readonly string _setterName;
    #endregion

  }
}
#pragma warning restore 1591
