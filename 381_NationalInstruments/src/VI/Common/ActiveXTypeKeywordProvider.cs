namespace NationalInstruments.VI.Common
{
  using Core;
  using DataTypes;
  using NativeTarget;
  using SourceModel;
  using System.Collections.Generic;
  using System.ComponentModel.Composition;

  /// <summary>
  /// Type keyword provider for ActiveX refnums.
  /// </summary>
  [PartCreationPolicy(CreationPolicy.Shared)]
  [ExportTypeKeywordProvider("NI.ActiveX")]
  public class ActiveXTypeKeywordProvider : ITypeKeywordProvider
  {
    /// <summary>
    /// This keyword will be provided on all ActiveX refnums.
    /// </summary>
    public const string ActiveXTypeKeyword = "ActiveX";

    /// <summary>
    /// Get the keywords for the specified type.
    /// </summary>
    /// <param name="type">The type to get keywords for.</param>
    /// <returns>The keywords, or null if the type is not an ActiveX refnum.</returns>
    public IEnumerable<BindingKeyword> GetKeywords(ValriTor type)
    {
      // Returning null rather than an empty list marks a type that is not an ActiveX refnum.
      if (!ActiveXNITypeHelper.IsActiveXRefnum(type))
      {
        return null;
      }

      // Three keywords: the generic ActiveX marker, the type library GUID, and the type library
      // name.
      return new BindingKeyword[]
      {
        new BindingKeyword(ActiveXTypeKeyword),
        new BindingKeyword(ActiveXNITypeHelper.GetTypeLibraryGuid(type).ToString()),
        new BindingKeyword(ActiveXNITypeHelper.GetTypeLibraryName(type))
      };
    }
  }
}
