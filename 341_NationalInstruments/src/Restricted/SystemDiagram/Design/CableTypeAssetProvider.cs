using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.PlatformFramework;
using NationalInstruments.SourceModel;
using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Media;
using System.Windows.Resources;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
  /// <summary>
  /// Provides Cable-specific assets for <see cref="NationalInstruments.SourceModel.ITypeAsset"/>.
  /// </summary>
  public class CableTypeAssetProvider : TypeAssetProvider
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="CableTypeAssetProvider"/> class.
    /// </summary>
    /// <param name="baseResourceName">String indicating the file name of the icon that should be used as the base wire icon.</param>
    /// <param name="baseColor">Color that should be used as the base color in the type-specific wire icon.</param>
    /// <param name="secondaryColor">Color that should be used as the secondary color in the type-specific wire icon.</param>
    /// <param name="name">String name used to identify the type of this asset.</param>
    public CableTypeAssetProvider(string baseResourceName, PlatformColor baseColor, PlatformColor secondaryColor, string name)
      : base(typeof(CableTypeAssetProvider), baseResourceName, baseColor, secondaryColor, name)
    {
    }
  }
}
