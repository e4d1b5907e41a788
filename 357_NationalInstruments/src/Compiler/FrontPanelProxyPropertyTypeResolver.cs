/*
 * Turns two diagram type ids into control-reference type descriptors built from .NET proxy types
 * and passes any other id to the base resolver; the composition host comes from MEF import or the
 * IUseComposition setter, and only the menu case uses it.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Compiler
{
    ///<summary>
    /// Return the type used to represent the panel proxy
    /// property specific to this host.
    ///</summary>
    [ExportDiagramTypeIdResolver("FrontPanelCanvasProxy_MenuProperty")]
    [ExportDiagramTypeIdResolver("FrontPanelCanvasProxy_WindowProperty")]
    public class FrontPanelProxyPropertyTypeResolver : VisualProxyTypeResolver, IUseComposition
    {
        /// <summary>
        /// Set by the MEF import or by the IUseComposition.Host setter, whichever assigns last.
        /// </summary>
        [Import]
        private ICompositionHost _host;

        ///<inheritdoc />
        public override ValriTor ResolveType(string typeId)
        {
            switch (typeId)
            {
                // These case labels repeat the ids in the class's export attributes, so a renamed
                // id must change in both places.
                case "FrontPanelCanvasProxy_MenuProperty":
                    return
                        DotNetValriTorHelper.CreateControlReferenceValriTorForDotNetType(typeof(ApplicationMenuProxy),
                                                                                     DefaultPropertyTypeDescriber.Instance,
                                                                                     _host);
                case "FrontPanelCanvasProxy_WindowProperty":
                    // Unlike the menu case, this passes null as the third argument, where the menu
                    // case passes the host, and adds a new VisualProxyTypeResolver.
                    return
                        DotNetValriTorHelper.CreateControlReferenceValriTorForDotNetType(typeof(PanelExecutionWindowProxy),
                            DefaultPropertyTypeDescriber.Instance, null, new VisualProxyTypeResolver());
                default:
                    return base.ResolveType(typeId);
            }
        }

        ///<inheritdoc />
        ICompositionHost IUseComposition.Host { get { return _host; } set { _host = value; } }
    }
}
