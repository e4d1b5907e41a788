using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
  /// <summary>
  /// Helper methods for skinning literal nodes.
  /// </summary>
  public static class LiteralSkinHelpers
  {
    /// <summary>
    /// Looks up the skin Uri for the specified node control type.
    /// </summary>
    /// <param name="controlType">The control type.</param>
    /// <returns>
    /// The skin Uri folder portion.
    /// </returns>
    public static Uri LookupSkinUriFromControlType(Type controlType)
    {
      string skinProvider = string.Empty;
      // The third dot-separated segment of the assembly name picks the skin provider. For
      // "A.B.C.D" the provider is "C"; with fewer than three segments it stays empty.
      string[] strArray = controlType.Assembly.GetName().Name.Split('.');
      if (strArray.Length > 2)
        skinProvider = strArray[2];
      string skinUriString = "/NationalInstruments.Controls.SkinProviders.{0};component/SystemSkins/{1}.System.WPF.xaml";
      // InvariantCulture keeps the URI the same under every UI culture. The file name is the
      // control type's short name followed by ".System.WPF.xaml".
      return new Uri(string.Format((IFormatProvider) CultureInfo.InvariantCulture, skinUriString, (object) skinProvider, (object) controlType.Name), UriKind.Relative);
    }

    /// <summary>
    /// Common code to create a system control skin resource.
    /// It needs to be a resource accessible from the main application that contains being instantiated,
    /// but as it is specific to the skin, it needs to be conditionally added to diagram, rather than system-wise.
    /// <note>
    /// This method cannot be invoked by <see cref="PanelComponentDotNetWpfNodeSourceModel.GetWpfNodeSource"/>
    /// because of the shell/panel dlls split. Failure to do so will cause dependency issues when the panel is run from
    /// within the mac.
    /// <note/>
    /// </summary>
    /// <param name="xaml">The xaml.</param>
    /// <param name="skinUri">The skin URI.</param>
    public static void AddSkinResource(this TypelessXamlElement xaml, Uri skinUri)
    {
      // Builds a Resources element that holds a dictionary whose MergedDictionaries contains one
      // dictionary, sourced from the skin URI.
      TypelessXamlElement xamlForType1 = XamlGenerationHelper.CreateTypelessElementForType(typeof (ResourceDictionary));
      TypelessXamlElement xamlForType2 = XamlGenerationHelper.CreateTypelessElementForType(typeof (ResourceDictionary));
      xamlForType2.AttributePropertyValues.Add(new NameWithNamespace("Source", string.Empty), (object) skinUri.ToString());
      xamlForType1.ElementPropertyValues.Add(new NameWithNamespace("ResourceDictionary.MergedDictionaries", "http://schemas.microsoft.com/winfx/2006/xaml/presentation"), (object) xamlForType2);
      // The Resources property is qualified with the namespace of the target element's own type.
      // If that key already exists, the dictionary Add throws.
      NameWithNamespace key = new NameWithNamespace("Resources", xaml.ParsedType.Namespace);
      xaml.ElementPropertyValues.Add(key, (object) xamlForType1);
    }
  }
}
