/*
 * Supplies the envoy service for "DotNetEntryPoint" model definitions through a factory that
 * builds a private cache service. That service provides the entry point's signature cache, either
 * newly built or taken from user settings. It also serves icons, building and keeping a shrunken
 * copy for non-default views. When creating controls and literals for a terminal, it uses a ring
 * made from the .NET enum type if the parameter with the same name asks for one, and otherwise
 * uses the generic path. For flat-view nodes it restacks terminal hotspots and resizes the node to
 * fit them.
 */
using Foundation;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.NativeTarget;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.ExternalCode.SourceModel
{
    [Preserve(AllMembers = true)]
    [ExportEnvoyServiceFactory(typeof(IMethodCallTarget))]
    [ProvidedInterface(typeof(IDependencyTargetExport))]
    [BindsToModelDefinitionType("DotNetEntryPoint", "http://www.vendor.example/LabVIEW.NativeBackEndCompiler")]
    [BindOnLoaded]
    internal class DotNetEntryPointCacheServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// Each call returns a new service instance, so no state is shared between services.
        /// </summary>
        protected override EnvoyService CreateService()
        {
            return new DotNetEntryPointCacheService();
        }

        private class DotNetEntryPointCacheService : ExternalLibraryEntryPointCacheService, 
            ICreateControls,
            ICreateLiteral,
            IPatchMethodCallTerminalLayout
        {
            /// <summary>
            /// Scaled icon image for non-default templates. It is built on the first such request
            /// and then reused for every later one.
            /// </summary>
            private PlatformImage _listViewIconImage;

            protected override BasicModelCache CreateBasicModelCache()
            {
                // The fresh cache is built against this service's Host.
                return DotNetEntryPointSignatureCache.CreateDotNetEntryPointSignatureCache(new ElementCreateInfo(Host));
            }

            /// <summary>
            /// FirstOrDefault yields null when user settings hold no cache of this type.
            /// </summary>
            protected override BasicModelCache GetCacheFromUserSettings()
            {
                // Return the the first cache from user settings for the "DotNetEntryPoint" MBD.
                return DefinitionCacheUserSetting
                    .GetDefinitionCaches<DotNetEntryPointSignatureCache>(AssociatedEnvoy)
                    .FirstOrDefault();
            }

            public bool UseValuesFromUIModel => false;

            /// <summary>
            /// The cast relies on the base cache being the .NET signature cache type, which both
            /// cache-producing overrides return.
            /// </summary>
            public DotNetEntryPointSignatureCache DotNetEntryPointSignatureCache => (DotNetEntryPointSignatureCache)BasicModelCache;

            public override PlatformImage GetIcon(ViewElementTemplate viewTemplate = ViewElementTemplate.Default)
            {
                // The default template is passed straight to the base icon, and only other
                // templates get the scaled copy.
                if(viewTemplate == ViewElementTemplate.Default)
                {
                    return base.GetIcon(viewTemplate);
                }

                // If IconModel is null and nothing is cached yet, the method returns null.
                if (_listViewIconImage == null && IconModel != null)
                {
                    var scaledIcon = GetCopyOfIconScaledDownedToDefaultSize();
                    _listViewIconImage = scaledIcon.CreateImage();
                }
                return _listViewIconImage;
            }

            /// <summary>
            /// Returns a copy of the node's icon model whose bounds are 16x16, and 
            /// all terminal hotspots have been scaled down appropriately.
            /// </summary>
            private Icon GetCopyOfIconScaledDownedToDefaultSize()
            {
                // The clone is edited so that the real IconModel keeps its size and hotspots.
                Icon scaledIcon = (Icon)MergeScript.CloneElement(IconModel);

                SMRect defaultIconBounds = new SMRect(0f, 0f, Icon.DefaultWidth, Icon.DefaultWidth);
                scaledIcon.Model.Bounds = defaultIconBounds;
                // The node bounds and the template bounds are both moved to the origin at the
                // default size.
                scaledIcon.Model.IconTemplate.Bounds = defaultIconBounds;

                // Scale down the terminal hotspots to a smaller icon.
                scaledIcon.Model.IconTemplate.ForEachDescendantOfType<PathModel>(
                                    y => y.Height = DotNetEntryPoint.ScaleLinearly(y.Height, IconModel.Model.Height, Icon.DefaultHeight));

                // Only PathModel heights are rescaled, from the original icon height to the
                // default height. Widths and positions keep their original values.
                return scaledIcon;
            }

            public Task<IEnumerable<MergeScriptBuildResult>> CreateControlAsync(ICreateControlContext context)
            {
                Terminal terminal = context.QueryService<Terminal>().FirstOrDefault();
                // The new context takes its palette identifier and scope from the terminal, while
                // type and directionality come from the incoming context.
                var newcontext = new CreateControlContext(Host, terminal.GetPanelPaletteIdentifier(), terminal.ParentScope, context.Type, context.Directionality);

                // G-Code nodes can have .NET Enum parameters. The parameter data type is the enum type used in the .NET dll.
                // The parameter data type should not be used as a CreateControl context because the CreateControlContext
                // has slightly different requirements - it should be a value taken from PanelPaletteIdentifier.Types.
                foreach (var item in TargetElement.Components.OfType<DotNetEntryPointParameter>())
                {
                    // Parameters are matched to the terminal by name equal to the terminal's
                    // Description. The first enum parameter that wants a ring returns its enum
                    // control at once.
                    if (item.Name == terminal.Description &&
                        item.ParameterDataType is DotNetEnumParameterDataType dotNetEnumParameterDataType &&
                        dotNetEnumParameterDataType.ShouldCreateRingForDotNetEnum())
                    {
                        return DotNetEnumModelFactory.CreateControlForDotNetEnumTypeAsync(Host, newcontext,
                            dotNetEnumParameterDataType.ParameterEnumType);
                    }
                }

                // This path is reached when no parameter matched, or when none of the matches
                // wanted a ring.
                return ControlBuilder.GetControlBuilder(Host).CreateControlAsync(newcontext);   
            }

            public Task<MergeScriptBuildResult> CreateLiteralAsync(ICreateLiteralContext context)
            {
                IControlModel enummModel = null;
                // First throws if the context exposes no WireableTerminal, so the caller must
                // supply one.
                var terminal = context.QueryService<WireableTerminal>().First();

                // G-Code nodes can have .NET Enum parameters. The parameter data type is the enum type used in the .NET dll.
                // To wire a dotnet enum parameter with a control, the control needs to come from the dll itself - this
                // is done through the created enummModel.
                foreach(var item in TargetElement.Components.OfType<DotNetEntryPointParameter>())
                {
                    // A match whose ring check fails does not stop the loop, and later parameters
                    // are still examined.
                    if(item.Name == terminal.Description &&
                        item.ParameterDataType is DotNetEnumParameterDataType dotNetEnumParameterDataType)
                    {
                        DotNetEnumParameterDataType dataType = dotNetEnumParameterDataType;
                        if (dataType.ShouldCreateRingForDotNetEnum())
                        {
                            enummModel = DotNetEnumModelFactory.CreateAndConfigureRingBehaviorForDotNetEnumType(Host, dataType.ParameterEnumType);
                            break;
                        }
                    }
                }

                // enummModel stays null when no ring was built. A value given in the context takes
                // priority over the terminal's current value.
                return LiteralHelpers.CreateConstantFromTerminalWithoutICreateLiteralAsync(terminal, context.Value ?? terminal.CurrentValue, enummModel);
            }

            /// <summary>
            /// Tweaks the layout of IMethodCallNode.
            /// </summary>
            public void PatchMethodCallTerminalLayout(Node node)
            {
                // Nodes in any template other than FlatView are left untouched.
                if (node.Template == ViewElementTemplate.FlatView)
                {
                    // Sorting by the current Y keeps the existing top-to-bottom order of the
                    // ordinary parameter terminals.
                    NodeTerminal[] terminals = node.NodeTerminals.OrderBy(item => item.Hotspot.Y).ToArray();
                    float currentHotspotY = 30;
                    foreach (var t in terminals)
                    {
                        float hotspotY;
                        if (t.Description == DotNetEntryPoint.InstanceInTerminalIdentifier ||
                            t.Description == DotNetEntryPoint.InstanceOutTerminalIdentifier)
                        {
                            // Instance terminals are pinned at 5 and error terminals at 20.
                            // Neither kind takes up a slot in the stack below.
                            hotspotY = 5;
                        }
                        else if (t.Description == DotNetEntryPoint.ErrorInTerminalIdentifier ||
                                 t.Description == DotNetEntryPoint.ErrorOutTerminalIdentifier)
                        {
                            hotspotY = 20;
                        }
                        else
                        {
                            hotspotY = currentHotspotY + TerminalHotspots.LargeTerminalHotspotOffset;
                            // For example, three ordinary terminals land at 30, 45 and 60 plus the
                            // offset, leaving currentHotspotY at 75.
                            currentHotspotY += 15;
                        }
                        t.Hotspot = new SMPoint(t.Hotspot.X, hotspotY);
                    }
                    currentHotspotY += 10; // 10px bottom padding
                    var origBounds = node.Bounds;
                    // Left, top and width are kept, and only the height changes. With three
                    // ordinary terminals it becomes 85, and with none it becomes 40.
                    node.Bounds = new SMRect(origBounds.Left, origBounds.Top, origBounds.Width, currentHotspotY);
                }
            }
        }
    }
}
