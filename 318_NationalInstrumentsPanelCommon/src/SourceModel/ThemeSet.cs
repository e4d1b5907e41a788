using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Controls;
using System.Collections.Generic;
using System.Linq;
using System;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// UIModel to represent a Theme element
    /// </summary>
    public class ThemeSet : UIModel
    {
        /// <summary>
        /// Name of the XML Element corresponding to this type
        /// </summary>
        public const string ThemeSetName = "ThemeSet";

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ThemeSetName, PlatformFrameworkNamespace.NamespaceName);

        /// <summary>
        /// Gets or sets the display name of this theme
        /// </summary>
        public virtual string DisplayName { get; set; }

        /// <summary>
        /// Constructs a new instance of the ThemeSet class
        /// </summary>
        public ThemeSet()
            : base()
        {
            // Both collections are views over the one component list, split by type.
            _themeValues = new OwnerComponentSubsetCollection<ThemeValue>(this);
            _themeBrushes = new OwnerComponentSubsetCollection<ThemeBrush>(this);
        }

        private readonly OwnerComponentSubsetCollection<ThemeValue> _themeValues;
        private readonly OwnerComponentSubsetCollection<ThemeBrush> _themeBrushes;

        /// <summary>
        /// The list of ThemeValue objects to be applied
        /// </summary>
        public OwnerComponentSubsetCollection<ThemeValue> ThemeValues => _themeValues;

        /// <summary>
        /// The list of ThemeBrush objects to be applied
        /// </summary>
        public OwnerComponentSubsetCollection<ThemeBrush> ThemeBrushes => _themeBrushes;

        /// <summary>
        /// Name of the target toplevel element
        /// </summary>
        public const string ThemeNameName = "ThemeName";

        /// <summary>
        /// Symbol used to access the target toplevel element
        /// </summary>
        public static readonly PropertySymbol ThemeNameSymbol = ExposePropertySymbol<ThemeSet>(ThemeNameName);

        /// <summary>
        /// Gets/Sets the name of the root element this Theme is targeting.
        /// </summary>
        public virtual string ThemeName
        {
            get => ImmediateValueOrDefault<string>(ThemeNameSymbol);
            set => SetOrReplaceImmediateValue(ThemeNameSymbol, value);
        }

        /// <summary>
        /// Gets/Sets a path to theme file.
        /// </summary>
        public string Source { get; set; }

        /// <summary>
        /// Gets the color palette that this theme specifies.
        /// </summary>
        public ColorTable ColorPalette { get; set; }

        #region Create

        /// <summary>
        /// Creates a new instance of the Theme class
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        [XmlParserFactoryMethod(ThemeSetName, PlatformFrameworkNamespace.NamespaceName)]
        public static ThemeSet Create(IElementCreateInfo info)
        {
            var result = new ThemeSet();
            result.Initialize(info);
            return result;
        }

        /// <inheritdoc />
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            // Unknown names give null instead of going to the base type.
            if (identifier.Name == ThemeNameName)
            {
                return typeof(string);
            }
            return null;
        }
        #endregion Create

        /// <summary>
        /// Initializes color palette from the <see cref="ThemeBrush"/> instances defined on this model
        /// </summary>
        public void InitializeColorPalette()
        {
            var themeColors = new List<NineGridColor>();

            // Walks the components in order, so the palette follows document order.
            foreach (var themeBrush in Components.OfType<ThemeBrush>())
            {
                // A brush with no value is skipped, since ToBrush cannot be called on a null value.
                if (themeBrush.Value == null)
                {
                    continue;
                }
                var themeClr = NineGridColor.FromBrush(themeBrush.PropertyName, themeBrush.Value.ToBrush());
                themeColors.Add(themeClr);
            }

            // Replaces the palette entirely; with no brushes it becomes an empty table.
            ColorPalette = new ColorTable(themeColors);
        }
    }
}
