/*
 * Supplies the type assets (colors, names, description text, glyphs and images) for async channel
 * types. QueryService answers only ITypeAssetProvider requests and hands them to
 * GetTypeAssetProviderForType. That method rejects non-async-channel types and keeps one cached
 * provider per attributed type. Each provider is built from the transmission and instance name
 * types read from that type, plus the stock assets of the transmission type. The nested provider
 * takes colors, images and the long name from those inner assets, falling back to variant assets
 * when there are none, and derives a third color by averaging them. It loads nine-grid glyphs that
 * call back into its ResolveBrush, and builds its description and flange glyphs once, on first
 * use.
 */
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.LabVIEW.VI.Resources;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Media;

namespace NationalInstruments.VI.DataTypes
{
    [ExportTypeServiceProvider(typeof(ITypeAssetProvider))]
    [BindsToKeyword(BindingKeyword)]
    public class AsyncChannelTypeAssetFinder : ITypeServiceProvider
    {
        /// <summary>
        /// This string is also the value given to the BindsToKeyword attribute above, so changing
        /// it changes which types this provider is bound to.
        /// </summary>
        public const string BindingKeyword = "NationalInstruments.SourceModel.DataTypes.AsyncChannel";

        /// <inheritdoc />
        public QueryResult<T> QueryService<T>(ValriTor type)
            where T : class
        {
            // Any other requested service type gets an empty QueryResult; an async-channel check
            // that fails below still yields a QueryResult, one that wraps null.
            if (typeof(T) == typeof(ITypeAssetProvider))
            {
                return new QueryResult<T>(
                    GetTypeAssetProviderForType(type) as T);
            }
            return new QueryResult<T>();
        }

        /// <summary>
        /// Supplied by composition; it must be set before a type not yet in the cache is requested,
        /// because building a new provider reads shared resources through it.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        public ITypeAssetProvider GetTypeAssetProviderForType(ValriTor type)
        {
            if (!DfirTypes.IsAsyncChannelType(type))
            {
                return null;
            }

            // The cache is keyed by the attributed type rather than the incoming type, so inputs
            // that map to the same attributed type share one provider.
            ValriTor asyncChannelType = type.GetAttributedType();
            ITypeAssetProvider asset;
            if (!_assets.TryGetValue(asyncChannelType, out asset))
            {
                ValriTor transmissionType;
                ValriTor instanceNameType;
                // Splits the channel type into the type it transmits and the type that carries the
                // instance name; the provider uses the first for colors, images and names and the
                // second only for the description header.
                DfirTypes.ReadAsyncChannelCoreTypes(asyncChannelType, out transmissionType, out instanceNameType);
                
                // Looks up the stock assets for the transmission type; a null result is tolerated
                // because the provider substitutes variant assets.
                ITypeAssetProvider innerTypeAssets = Host.GetSharedExportedValue<StockDiagramUIResources>().GetTypeAssets(null, transmissionType);

                asset = new AsyncChannelTypeAssetProvider(transmissionType, instanceNameType, innerTypeAssets);
                _assets.Add(asyncChannelType, asset);
            }
            return asset;
        }

        /// <summary>
        /// One provider per attributed type; entries are only ever added, never removed or
        /// replaced.
        /// </summary>
        private readonly Dictionary<ValriTor, ITypeAssetProvider> _assets =
            new Dictionary<ValriTor, ITypeAssetProvider>();

        /// <summary>
        /// Implements IColorResolver so that every glyph it loads can resolve its named color
        /// placeholders through ResolveBrush instead of the inner asset's resolver.
        /// </summary>
        private sealed class AsyncChannelTypeAssetProvider :
            TypeAssetProvider,
            IColorResolver,
            IAsyncTypeAssetProvider
        {
            /// <summary>
            /// Passed to the base as the base resource name, and also used directly to build the
            /// six flange resource names.
            /// </summary>
            private const string LocalBaseResourceName = "AsyncChannelWire";

            private readonly ValriTor _transmissionType;
            private readonly ValriTor _instanceNameType;

            private readonly ITypeAssetProvider _innerTypeAsset;
            /// <summary>
            /// Opaque brush whose channels are the mean of the inner solid and secondary colors,
            /// served for the "AverageTransmissionColor" placeholder.
            /// </summary>
            private readonly PlatformBrush _thirdTransmissionColor;

            /// <summary>
            /// Built on the first DescribeType call and returned unchanged afterwards; DescribeType
            /// ignores its argument, so the text is fixed per provider.
            /// </summary>
            private string _description;
            
            /// <summary>
            /// InnerAssetOrDefault is called for each base argument because base constructor
            /// arguments are evaluated before the body runs, when the field does not yet exist.
            /// </summary>
            public AsyncChannelTypeAssetProvider(ValriTor transmissionType, ValriTor instanceNameType, ITypeAssetProvider innerTypeAsset)
                : base(typeof(LocalizedStrings),
                LocalBaseResourceName,
                InnerAssetOrDefault(innerTypeAsset).SolidColorAsColor,
                InnerAssetOrDefault(innerTypeAsset).SecondaryColorAsColor,
                Resources.LocalizedStrings.NationalInstruments_DataTypeName_AsyncChannel_Short,
                ComputeLongName(InnerAssetOrDefault(innerTypeAsset), transmissionType))
            {
                _transmissionType = transmissionType;
                _instanceNameType = instanceNameType;

                _innerTypeAsset = InnerAssetOrDefault(innerTypeAsset);
                float a1, r1, g1, b1;
                _innerTypeAsset.SolidColorAsColor.GetArgbFloats(out a1, out r1, out g1, out b1);
                float a2, r2, g2, b2;
                _innerTypeAsset.SecondaryColorAsColor.GetArgbFloats(out a2, out r2, out g2, out b2);
                // Averages each channel, with alpha forced to 1 whatever the inputs: a solid red
                // of (1, 0, 0) and a secondary blue of (0, 0, 1) give (0.5, 0, 0.5).
                var thirdTransmissionColor = new SolidColorBrush(new Color
                {
                    ScA = 1,
                    ScR = (r1 + r2) / 2,
                    ScG = (g1 + g2) / 2,
                    ScB = (b1 + b2) / 2
                });

                _thirdTransmissionColor = new PlatformBrush(thirdTransmissionColor);
            }

            private static ITypeAssetProvider InnerAssetOrDefault(ITypeAssetProvider innerTypeAsset)
            {
                // Substituting variant assets for null lets every other member dereference
                // _innerTypeAsset without checks.
                return innerTypeAsset ?? StockTypeAssets.VariantAssets;
            }

            public override string DomainName
            {
                // The domain name is the namespace that contains VITypes.
                get { return typeof(VITypes).Namespace; }
            }

            public override string DescribeType(ValriTor type)
            {
                if (_description == null)
                {
                    // Uses the first enumeration name of the instance name type, or
                    // "UndefinedInstance" when it has none.
                    string instanceTypeName = _instanceNameType.GetEnumerationNames().FirstOrDefault() ?? "UndefinedInstance";
                    // Keeps only the text before the first hyphen, so "Alpha-1" becomes "Alpha".
                    instanceTypeName = instanceTypeName.Split('-').FirstOrDefault() ?? "Undefined";
                    // Produces the short name, the instance name in brackets on its own line, and
                    // then the inner description: for example "<short> [ Alpha ]" followed by "
                    // <inner line>".
                    var typeDescription = new StringBuilder(Resources.LocalizedStrings.NationalInstruments_DataTypeName_AsyncChannel_Short);
                    typeDescription.Append(" [ ");
                    typeDescription.Append(instanceTypeName);
                    typeDescription.Append(" ]\n");
                    // The inner asset's description is indented so that it nests under the
                    // bracketed header line.
                    typeDescription.Append(IndentEveryLine(_innerTypeAsset.DescribeType(_transmissionType)));
                    _description = typeDescription.ToString();
                }

                return _description;
            }

            private static string IndentEveryLine(string innerText)
            {
                // A null or empty inner description adds nothing, so the result ends with the
                // header line and its newline.
                if (string.IsNullOrEmpty(innerText))
                {
                    return string.Empty;
                }
                else
                {
                    // "\r\n" is listed before "\r" and "\n" so that it splits as one break rather
                    // than two; empty lines are kept and also get indented.
                    string[] types = innerText.Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.None);

                    var builder = new StringBuilder();
                    bool first = true;
                    foreach (var type in types)
                    {
                        if (!first)
                        {
                            // Lines are rejoined with Environment.NewLine, so "a\nb" becomes "
                            // a", a platform newline, then "    b".
                            builder.Append(Environment.NewLine);
                        }
                        builder.Append("    ");
                        builder.Append(type);
                        first = false;
                    }
                    return builder.ToString();
                }
            }

            private static string ComputeLongName(ITypeAssetProvider innerTypeAsset, ValriTor transmissionType)
            {
                // Fills the localized long-name pattern with the inner asset's long name for the
                // transmission type, formatted for the current culture.
                return string.Format(CultureInfo.CurrentCulture, Resources.LocalizedStrings.NationalInstruments_DataTypeName_AsyncChannel_Long,
                     innerTypeAsset.GetLongName(transmissionType));
            }

            /// <summary>
            /// The image, the adapted image and the type image all come from the inner asset, so
            /// the channel looks like its transmitted type in these places.
            /// </summary>
            public override PlatformImage GetAdaptedImage()
            {
                return _innerTypeAsset.GetAdaptedImage();
            }

            private NineGridData GetAnyNineGridGlyph(string basePath)
            {
                var imageUri = new ResourceUri(ResourceTypeKey, basePath);
                // Setting ColorResolver to this provider routes every color placeholder in the
                // loaded image to ResolveBrush below.
                var nineGridData = new NineGridData { ColorResolver = this };
                nineGridData.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                nineGridData.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                ZoomFidelity.LoadDataImage(nineGridData, imageUri);
                return nineGridData;
            }

            /// <summary>
            /// Dimensionality and zoom level are ignored; every call loads a fresh glyph from the
            /// same resource, unlike the flanges, which are cached.
            /// </summary>
            public override NineGridData GetDiagramGlyph(int dimensionality, double zoomLevel)
            {
                var glyphBasePath = BaseResourceName + "Glyph";
                return GetAnyNineGridGlyph(glyphBasePath);
            }

            public override NineGridData GetDialogGlyph(ValriTor type)
            {
                var glyphBasePath = BaseResourceName + "Dialog";
                return GetAnyNineGridGlyph(glyphBasePath);
            }

            public override PlatformImage GetImage(int dimensionality, TypeImageSize imageSize)
            {
                return _innerTypeAsset.GetImage(dimensionality, imageSize);
            }

            public override PlatformImage GetTypeImage()
            {
                return _innerTypeAsset.GetTypeImage();
            }

            private bool _flangesInitialized;
            private NineGridData _topFlange;
            private NineGridData _bottomFlange;
            private NineGridData _leftFlange;
            private NineGridData _rightFlange;
            private NineGridData _controlFlange;
            private NineGridData _indicatorFlange;

            private void InitializeFlanges()
            {
                // The flag is set before the six glyphs load, so they are loaded at most once per
                // provider.
                if (_flangesInitialized)
                {
                    return;
                }
                _flangesInitialized = true;

                _topFlange = GetAnyNineGridGlyph(LocalBaseResourceName + "FlangeTop");
                _bottomFlange = GetAnyNineGridGlyph(LocalBaseResourceName + "FlangeBottom");
                _leftFlange = GetAnyNineGridGlyph(LocalBaseResourceName + "FlangeLeft");
                _rightFlange = GetAnyNineGridGlyph(LocalBaseResourceName + "FlangeRight");
                _controlFlange = GetAnyNineGridGlyph(LocalBaseResourceName + "FlangeControl");
                _indicatorFlange = GetAnyNineGridGlyph(LocalBaseResourceName + "FlangeIndicator");
            }

            public override NineGridData GetTerminalGlyph(WireTerminal terminal)
            {
                // Only terminals connected to a node get a flange for their side.
                var wireableTerminal = terminal?.ConnectedTerminal as WireableTerminal;
                if (wireableTerminal == null || !(wireableTerminal.Connectable is Node))
                {
                    return null;
                }

                // Flanges are loaded only when a node-connected terminal first asks for one.
                InitializeFlanges();

                switch (wireableTerminal.Side)
                {
                    case CommonModel.TerminalSide.Unknown:
                        return null;
                    case CommonModel.TerminalSide.Right:
                        // On the right side a DataAccessor gets the control flange and any other
                        // node gets the plain right flange; the left side works the same way with
                        // the indicator flange.
                        return (wireableTerminal.Connectable is MocCommon.SourceModel.DataAccessor) ? _controlFlange : _rightFlange;
                    case CommonModel.TerminalSide.Left:
                        return (wireableTerminal.Connectable is MocCommon.SourceModel.DataAccessor) ? _indicatorFlange : _leftFlange;
                    case CommonModel.TerminalSide.Top:
                        return _topFlange;
                    case CommonModel.TerminalSide.Bottom:
                        return _bottomFlange;
                    default:
                        return null;
                }
            }

            public PlatformBrush ResolveBrush(string color)
            {
                switch (color)
                {
                    // Do not use _innerTypeAsset.ResolveBrush
                    // because we want to use the inner type's shell colors.
                    case "FirstTransmissionColor":
                        return _innerTypeAsset.SolidColor;
                    case "SecondTransmissionColor":
                        return _innerTypeAsset.SecondaryColor;
                    case "AverageTransmissionColor":
                        return _thirdTransmissionColor;
                    default:
                        // Any placeholder name other than the three transmission colors resolves
                        // to black.
                        return PlatformBrushes.NIBlackBrush;
                }
            }
        }
    }
}
