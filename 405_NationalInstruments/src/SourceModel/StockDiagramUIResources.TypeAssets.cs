using System.Linq;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.SourceModel
{
    // Written new: the type assets and the diagram background that 288's data viewer and data pane and 205's type
    // picker use: the assets the type service providers exported for a type give; the maker's palette of type colors is
    // not in the tree, so one neutral color stands for every other type, and the diagram's background is plain white.
    public partial class StockDiagramUIResources
    {
        /// <summary>Gets the background brush of a root diagram.</summary>
        public static Brush RootDiagramBackgroundBrush { get; } = Brushes.White;

        /// <summary>Gets the assets of a data type: the first that an exported type asset provider gives, else the stock ones.</summary>
        /// <param name="type">The data type.</param>
        /// <returns>The type's assets.</returns>
        public ITypeAssetProvider GetTypeAssets(ValriTor type)
        {
            return QueryTypeService<ITypeAssetProvider>(type).FirstOrDefault() ?? StockTypeAssets.Instance;
        }

        /// <summary>Gets the assets of a data type as a view model shows it.</summary>
        /// <param name="viewModel">The view model, or null.</param>
        /// <param name="type">The data type.</param>
        /// <returns>The type's assets.</returns>
        public ITypeAssetProvider GetTypeAssets(IViewModel viewModel, ValriTor type)
        {
            return GetTypeAssets(type);
        }

        /// <summary>Gets the assets of a data type as an element (309's nodes) shows it. The owner is taken as an object, so
        /// that a call with a null view model still means the view model form.</summary>
        /// <param name="owner">The element, or null.</param>
        /// <param name="type">The data type.</param>
        /// <returns>The type's assets.</returns>
        public ITypeAssetProvider GetTypeAssets(object owner, ValriTor type)
        {
            return GetTypeAssets(type);
        }

        /// <summary>Gets the brush a view model paints a data type with (the solid color of the type's assets): the mask of
        /// constants, terminals and wires of the type.</summary>
        /// <param name="viewModel">The view model, or null.</param>
        /// <param name="type">The data type.</param>
        /// <returns>The brush.</returns>
        public PlatformBrush TypeToBrush(IViewModel viewModel, ValriTor type)
        {
            return GetTypeAssets(viewModel, type).SolidColor;
        }

        /// <summary>Gets the assets every type has here.</summary>
        internal static ITypeAssetProvider DefaultTypeAssets => StockTypeAssets.Instance;

        private sealed class StockTypeAssets : ITypeAssetProvider
        {
            public static readonly StockTypeAssets Instance = new StockTypeAssets();

            public PlatformBrush SolidColor { get; } = new PlatformBrush(Brushes.Gray);

            public string DescribeType(ValriTor type)
            {
                return type.ToString();
            }

            public string GetShortName(ValriTor type)
            {
                return type.ToString();
            }

            public string BaseResourceName => null;

            public PlatformBrush SecondaryColor => SolidColor;

            public PlatformColor SolidColorAsColor => Colors.Gray;

            public PlatformColor SecondaryColorAsColor => SolidColorAsColor;

            public string HelpId => null;

            public string DomainName => null;

            public string GetLongName(ValriTor type)
            {
                return GetShortName(type);
            }

            public string GetPropertyNodeName(ValriTor type)
            {
                return null;
            }

            public string GetPropertyNodeTerminalInName(ValriTor type)
            {
                return null;
            }

            public string GetPropertyNodeTerminalOutName(ValriTor type)
            {
                return null;
            }

            public FieldDocumentation GetFieldDocumentation(System.Collections.Generic.IEnumerable<string> fieldPath, FieldNameFormat fieldNameFormat)
            {
                var path = System.Linq.Enumerable.ToList(fieldPath ?? System.Linq.Enumerable.Empty<string>());
                return new FieldDocumentation(new Documentation { Name = System.Linq.Enumerable.LastOrDefault(path) }, path);
            }

            public string GetMergeScriptForField(System.Collections.Generic.IEnumerable<string> fieldPath, string paletteIdentifier)
            {
                return null;
            }

            public string GetMergeScriptForFilterSubItem(string filterIdentifier, string subItemIdentifier, string paletteIdentifier)
            {
                return null;
            }

            public string GetMergeScriptForEventParameter(string eventIdentifier, string eventParameterIdentifier, string paletteIdentifier)
            {
                return null;
            }

            public NineGridData GetDiagramGlyph(int dimensionality, double zoomLevel)
            {
                return null;
            }

            public NineGridData GetPropertiesImage(double zoomLevel)
            {
                return GetDiagramGlyph(0, zoomLevel);
            }

            public NineGridData GetDialogGlyph(ValriTor type)
            {
                return GetDiagramGlyph(!type.IsUnset() && type.IsArray() ? 1 : 0, 1.0);
            }
        }
    }
}
