using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Controls;
using SMBrush = NationalInstruments.Core.SMBrush;
using System.Xml.Linq;
using System;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// UIModel to represent a Color Property on a theme element
    /// </summary>
    public class ThemeBrush : UIModel
    {
        /// <summary>
        /// Name of the XML Element corresponding to this type
        /// </summary>
        public const string ThemeBrushName = "ThemeBrush";

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ThemeBrushName, PlatformFrameworkNamespace.NamespaceName);

        /// <summary>
        /// Gets or sets the display name of this theme element, which may include other theme element information to
        /// add context
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// Name of the target property
        /// </summary>
        public const string PropertyNameName = "PropertyName";

        /// <summary>
        /// The symbol used to access the property's name
        /// </summary>
        public static readonly PropertySymbol NameSymbol = ExposePropertySymbol<ThemeBrush>(PropertyNameName);

        /// <summary>
        /// The name of the property that should be set to this value at theme time
        /// </summary>
        public string PropertyName
        {
            // Returns null when unset.
            get => ImmediateValueOrDefault<string>(NameSymbol);
            set => SetOrReplaceImmediateValue(NameSymbol, value);
        }

        /// <summary>
        /// Name of the brush value property
        /// </summary>
        public const string ValueName = "Value";

        /// <summary>
        /// Symbol used to access the brush value
        /// </summary>
        public static readonly PropertySymbol ValueSymbol = ExposePropertySymbol<ThemeBrush>(ValueName);

        /// <summary>
        /// Gets/Sets the brush applied to the target property.
        /// </summary>
        public SMBrush Value
        {
            // Returns null when unset.
            get => ImmediateValueOrDefault<SMBrush>(ValueSymbol);
            set => SetOrReplaceImmediateValue(ValueSymbol, value);
        }

        #region Create

        /// <summary>
        /// Creates a new instance of the ThemeBrush class
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        [XmlParserFactoryMethod(ThemeBrushName, PlatformFrameworkNamespace.NamespaceName)]
        public static ThemeBrush Create(IElementCreateInfo info)
        {
            // Initialize loads the parsed properties, so it must run before the instance is used.
            var result = new ThemeBrush();
            result.Initialize(info);
            return result;
        }

        /// <inheritdoc />
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            // Unknown names return null instead of falling back to the base type.
            switch (identifier.Name)
            {
                case PropertyNameName:
                    return typeof(string);
                case ValueName:
                    return typeof(SMBrush);
            }
            // Returning null here means the base class never resolves its own properties for this
            // model.
            return null;
        }
        #endregion Create
    }
}
