using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using Node = NationalInstruments.SourceModel.Node;

namespace NationalInstruments.VI.DataTypes
{
    /// <summary>
    /// Extension Point for LabVIEW Async Channel Types
    /// </summary>
    [BindsToKeyword(BindingKeyword)]
    [ExportTypeServiceProvider(typeof(ITypeAssetProvider))]
    public class AsyncChannelTypeAssetFinder : ITypeServiceProvider
    {
        /// <summary>
        /// This keyword is the equivalent of <see cref="StockDynamicEventSourceFinder.BindingKeyword"/> for
        /// dynamic async channels, so they reuse the same shape and color assets.
        /// </summary>
        public const string BindingKeyword = "NationalInstruments.SourceModel.DataTypes.AsyncChannel";

        /// <summary>
        /// The assets are cached relative to the Async Channel's Attributed Type Argument.
        /// The Inner and Transmission types are not included in the key. With input nodes like Action Engines, the input node makes a different decision about the type of their async channels than
        /// the nodes making the Async Channels.
        /// </summary>
        private readonly Dictionary<ValriTor, ITypeAssetProvider> _assets = new Dictionary<ValriTor, ITypeAssetProvider>();

        /// <inheritdoc />
        public QueryResult<T> QueryService<T>(ValriTor type) where T : class
        {
            // Only ITypeAssetProvider is served; any other service type gets an empty result.
            if (typeof(T) == typeof(ITypeAssetProvider))
            {
                return new QueryResult<T>(GetTypeAssetProviderForType(type) as T);
            }
            return default(QueryResult<T>);
        }

        /// <summary>
        /// A strong reference to the host for use in the constructor, so the dependency
        /// is resolved globally, and not scoped by the services queried i.e the single instance global type assets
        /// service is resolved within the scope of the request of the async channel asset.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Gets the type asset provider.
        /// The type asset provider is cached per type, so we can cache some of the exceptionally expensive operations for async channels such
        /// as the color averaging. 
        /// </summary>
        /// <param name="type">The asynchronous channel.</param>
        /// <returns>The type asset provider.</returns>
        public ITypeAssetProvider GetTypeAssetProviderForType(ValriTor type)
        {
            //This feature only supports async channels.
            if (!DfirTypes.IsAsyncChannelType(type))
            {
                // Non-channel types get no provider so other type service providers can supply
                // assets.
                return null;
            }

            //The original type is the attributed type from the VI. It will not necessarily be
            //the same as the input type argument or the transmission type.
            ValriTor originalType = type.GetAttributedType();

            // The cache is keyed by the attributed type only, so channels that differ just in
            // transmission or inner types share one provider.
            if (_assets.TryGetValue(originalType, out ITypeAssetProvider existingAsset))
            {
                return existingAsset;
            }

            //Read the Async Channel Core Types.
            DfirTypes.ReadAsyncChannelCoreTypes(originalType, out ValriTor transmissionType, out ValriTor dynamicInstanceNameType);

            //Resolve the assets of the transmission type from the stock diagram UI resources.
            ITypeAssetProvider innerAsset = Host.GetSharedExportedValue<StockDiagramUIResources>().GetTypeAssets(transmissionType);

            ITypeAssetProvider typeAssetProvider = new AsyncChannelTypeAssetProvider(transmissionType, dynamicInstanceNameType, innerAsset);
            // Add follows a failed lookup, so a key is never added twice on one thread; the
            // dictionary has no locking.
            _assets.Add(originalType, typeAssetProvider);
            return typeAssetProvider;
        }

        private sealed class AsyncChannelTypeAssetProvider : TypeAssetProvider, IColorResolver, IAsyncTypeAssetProvider
        {
            private const string LocalBaseResourceName = "AsyncChannelWire";

            private readonly ValriTor _transmissionType;
            private readonly ValriTor _instanceNameType;
            private readonly ITypeAssetProvider _innerTypeAsset;
            private readonly PlatformBrush _thirdTransmissionColor;

            private string _description;

            private bool _flangesInitialized;
            private NineGridData _topFlange;
            private NineGridData _bottomFlange;
            private NineGridData _leftFlange;
            private NineGridData _rightFlange;
            private NineGridData _controlFlange;
            private NineGridData _indicatorFlange;

            /// <summary>
            /// A null inner asset falls back to the variant assets, so colors and names always have
            /// a source.
            /// </summary>
            public AsyncChannelTypeAssetProvider(ValriTor transmissionType, ValriTor instanceNameType, ITypeAssetProvider innerTypeAsset) : base(
                typeof(Resources.LocalizedStrings), LocalBaseResourceName,
                InnerAssetOrDefault(innerTypeAsset).SolidColorAsColor, InnerAssetOrDefault(innerTypeAsset).SecondaryColorAsColor,
                SourceModel.Resources.LocalizedStrings.NationalInstruments_DataTypeName_AsyncChannel_Short, 
                ComputeLongName(innerTypeAsset, transmissionType) )
            {
                _transmissionType = transmissionType;
                _instanceNameType = instanceNameType;
                _innerTypeAsset = InnerAssetOrDefault(innerTypeAsset);

                //This is basically a 50% blend of the color of the primary inner and the secondary. Thus we include the alpha channel discarding (for Lerp)
                _innerTypeAsset.SolidColorAsColor.GetArgbFloats(out var _, out var firstr, out var firstg, out var firstb);
                // The alpha values are discarded; the blend below is always fully opaque.
                _innerTypeAsset.SecondaryColorAsColor.GetArgbFloats(out var _, out var secondr, out var secondg, out var secondb);
                // Each channel is the mean of the primary and secondary inner colors, for example
                // red 0.2 and 0.6 gives 0.4.
                var averageTransmissionBrush = new System.Windows.Media.SolidColorBrush(
                    new System.Windows.Media.Color
                    {
                        ScA = 1,
                        ScR = (firstr + secondr) / 2f,
                        ScG = (firstg + secondg) / 2f,
                        ScB = (firstb + secondb) / 2f,
                    });
                _thirdTransmissionColor = new PlatformBrush(averageTransmissionBrush);
            }

            private static ITypeAssetProvider InnerAssetOrDefault(ITypeAssetProvider innerTypeAsset) => innerTypeAsset ?? StockTypeAssets.VariantAssets;

            public override string DomainName => typeof(VITypes).Namespace;

            public override string DescribeType(ValriTor type)
            {
                // The description is built once and reused for every type passed in, since it
                // depends only on the types fixed at construction.
                if (_description == null)
                {
                    string instanceName = _instanceNameType.GetEnumerationNames().FirstOrDefault();
                    // Only the text before the first '-' of the first enumeration name is shown;
                    // with no names it reads "UndefinedInstance".
                    string instanceBase = instanceName?.Split('-').FirstOrDefault() ?? "UndefinedInstance";
                    if (instanceBase == null) { instanceBase = ("Undefined"); }

                    System.Text.StringBuilder sb = new System.Text.StringBuilder(SourceModel.Resources.LocalizedStrings.NationalInstruments_DataTypeName_AsyncChannel_Short);

                    sb.Append(" [ ");
                    sb.Append(instanceBase);
                    sb.Append(" ]\n");
                    // Inner description lines are indented four spaces to nest under the channel
                    // header line.
                    sb.Append(IndentEveryLine(_innerTypeAsset.DescribeType(_transmissionType)));
                    _description = sb.ToString();
                }
                return _description;
            }

            private static string IndentEveryLine(string innerText)
            {
                if (string.IsNullOrEmpty(innerText))
                {
                    return string.Empty;
                }

                // All three newline forms are split so mixed line endings each get indented;
                // output lines are rejoined with Environment.NewLine.
                string[] lines = innerText.Split(new[] { "\r\n", "\r", "\n" }, System.StringSplitOptions.None);
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                bool first = true;
                foreach (string line in lines)
                {
                    if (!(first)) { sb.Append(System.Environment.NewLine); }
                    sb.Append("    ");
                    sb.Append(line);
                    first = false;
                }

                return sb.ToString();

            }

            private static string ComputeLongName(ITypeAssetProvider innerTypeAsset, ValriTor transmissionType)
            {
                // A null inner asset falls back to the variant assets for the name.
                return System.String.Format(System.Globalization.CultureInfo.CurrentCulture, SourceModel.Resources.LocalizedStrings.NationalInstruments_DataTypeName_AsyncChannel_Long, InnerAssetOrDefault(innerTypeAsset).GetLongName(transmissionType));               
            }

            private NineGridData GetAnyNineGridGlyph(string basePath)
            {
                var resourceUri = new ResourceUri(ResourceType, basePath);
                var settings = new NineGridData { ColorResolver = this, HorizontalAlignment = System.Windows.HorizontalAlignment.Center, VerticalAlignment = System.Windows.VerticalAlignment.Center };
                // ColorResolver is this provider, so named colors in the image resolve through
                // ResolveBrush.
                ZoomFidelity.LoadDataImage(settings, resourceUri);
                return settings;
            }


            public override NineGridData GetDiagramGlyph(int dimensionality, double zoomLevel)
            {
                string resourceName = BaseResourceName + "Glyph";
                return GetAnyNineGridGlyph(resourceName);
            }

            public override NineGridData GetDialogGlyph(ValriTor type)
            {
                string resourceName = BaseResourceName + "Dialog";
                return GetAnyNineGridGlyph(resourceName);
            }


            private void InitializeFlanges()
            { 
                // Flange glyphs load only on first terminal request and are then reused.
                if (_flangesInitialized) { return; }
                _flangesInitialized = true;
                _topFlange = GetAnyNineGridGlyph("AsyncChannelWireFlangeTop");
                _bottomFlange = GetAnyNineGridGlyph("AsyncChannelWireFlangeBottom");
                _leftFlange = GetAnyNineGridGlyph("AsyncChannelWireFlangeLeft");
                _rightFlange = GetAnyNineGridGlyph("AsyncChannelWireFlangeRight");
                _controlFlange = GetAnyNineGridGlyph("AsyncChannelWireFlangeControl");
                _indicatorFlange = GetAnyNineGridGlyph("AsyncChannelWireFlangeIndicator");
            }
            
            public override NineGridData GetTerminalGlyph(WireTerminal terminal)
            {
                if (terminal is null) { return null; }

                WireableTerminal wt = terminal.ConnectedWireableTerminal;

                if (wt is null) { return null; }
                // Flanges are only drawn where the wire meets a node; other connectables get no
                // glyph.
                if (wt.Connectable as Node is null) { return null; }

                InitializeFlanges();


                switch (wt.Side)
                {
                    case NationalInstruments.CommonModel.TerminalSide.Unknown:
                        return null;
                    case NationalInstruments.CommonModel.TerminalSide.Top:
                        return _topFlange;
                    case NationalInstruments.CommonModel.TerminalSide.Bottom:
                        return _bottomFlange;
                    // On a data accessor, the left side uses the indicator flange instead of the
                    // plain left flange.
                    case NationalInstruments.CommonModel.TerminalSide.Left: 
                        //A data accessor should not have an incoming Async Channel, and should not be the target of an async channel.
                        if (wt.Connectable as MocCommon.SourceModel.DataAccessor is null)
                        {
                            return _leftFlange;
                        }
                        else
                        {
                            return _indicatorFlange;
                        }
                    // On a data accessor, the right side uses the control flange instead of the
                    // plain right flange.
                    case NationalInstruments.CommonModel.TerminalSide.Right: 
                        //A data accessor should not have an incoming Async Channel, and should not be the target of an async channel.
                        if (wt.Connectable as MocCommon.SourceModel.DataAccessor is null)
                        {
                            return _rightFlange;
                        }
                        else
                        {
                            return _controlFlange;
                        }

                    default:
                        return null;
                }
            }


            /// <summary>
            /// Names not listed below resolve to black.
            /// </summary>
            public PlatformBrush ResolveBrush(string color)
            {
                switch (color)
                {
                    case "FirstTransmissionColor":
                        return _innerTypeAsset.SolidColor;
                    
                    case "SecondTransmissionColor":
                        return _innerTypeAsset.SecondaryColor;
                    
                    case "AverageTransmissionColor":
                        return _thirdTransmissionColor;
                    
                    default:
                        return PlatformBrushes.NIBlack;
                }
            }
        }

    }
}
