using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.Core;
using NationalInstruments.Controls.LabVIEW;
using NationalInstruments.PanelCommon.SourceModel;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Controls.SourceModel
{
  /// <summary> Model for the Enum Selector control. </summary>
  public class EnumSelectorModel : EnumSelectorModelBase, IDescribePropertyType
  {
    /// <summary>
    /// The name of the EnumSelector element in the XML.
    /// </summary>
    private const string EnumModelName = "EnumSelector";

    /// <summary>
    /// Create parser.
    /// </summary>
    /// <param name="info">Information about how to create the EnumSelector. This is usually
    /// backed by a XamlElement and ElementCreateInfo.</param>
    /// <returns>The new instance of EnumSelectorModel. </returns>
    [XmlParserFactoryMethod(EnumModelName, FrontPanelNamespaceSchema.ParsableNamespaceName)]
    public static EnumSelectorModel Create(IElementCreateInfo info)
    {
      var createdModel = new EnumSelectorModel();
      createdModel.Init(info);
      return createdModel;
    }

    /// <inheritdoc/>
    public override XName XmlElementName
    {
      get { return XName.Get(EnumModelName, FrontPanelNamespaceSchema.ParsableNamespaceName); }
    }

    /// <inheritdoc/>
    public IEnumerable<ValriTor> DependentTypes
    {
      get
      {
        // An unset enum type yields an empty sequence rather than a sequence holding Unset.
        if (!EnumType.IsUnset())
        {
          return EnumType.ToEnumerable();
        }

        return Enumerable.Empty<ValriTor>();
      }
    }

    /// <inheritdoc/>
    public ValriTor GetValriTorOfProperty(string propertyName, string moderatedName)
    {
      ValriTor value = ValriTor.Unset;
      // Only the moderated Value name maps to the enum type; every other name returns
      // ValriTor.Unset.
      if (moderatedName == ValueName)
      {
        value = EnumType;
      }
      return value;
    }

    /// <inheritdoc/>
    /// <remarks>
    /// Components are transferred only when replacing a ring selector and neither model
    /// has a type definition dependency.
    /// </remarks>
    public override bool ShouldTransferComponents(UIModel replaced, UIModel replacement)
    {
      // Both models must be free of type definition dependencies, and only a ring selector being
      // replaced qualifies.
      return !replaced.HasTypeDefinitionDependency() &&
          !replacement.HasTypeDefinitionDependency() &&
          replaced is RingSelectorModel;
    }
  }
}
