/*
 * Maps each of ten graph-related type id strings to a control-reference ValriTor built from a
 * matching Controls.Runtime proxy .NET type, and hands any other id to the base resolver. The ids
 * in the ExportDiagramTypeIdResolver attributes are the same ten ids the if-chain tests, so each
 * exported id has its own branch. The composition host can arrive through the [Import] field or
 * through the IUseComposition.Host setter, and ResolveType reads it at call time and passes it
 * into every helper call.
 */
using NationalInstruments.Composition;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using System.ComponentModel.Composition;
using System.Windows;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Resolves LV graph lingua franca types to DT9 proxy model types
    /// </summary>
    [ExportDiagramTypeIdResolver("CartesianGraphProxy_Scale")]
    [ExportDiagramTypeIdResolver("CartesianGraphProxy_Plot")]
    [ExportDiagramTypeIdResolver("GraphProxy_Cursor")]
    [ExportDiagramTypeIdResolver("PolarGraphProxy_Plot")]
    [ExportDiagramTypeIdResolver("PolarGraphProxy_AngularScale")]
    [ExportDiagramTypeIdResolver("PolarGraphProxy_RadiusScale")]
    [ExportDiagramTypeIdResolver("DigitalGraphProxy_Bus")]
    [ExportDiagramTypeIdResolver("DigitalGraphProxy_YScale")]
    [ExportDiagramTypeIdResolver("DigitalPlotProxy_Signals")]
    [ExportDiagramTypeIdResolver("IntensityGraphProxy_ColorScale")]
    public class GraphProxyPropertyTypeResolver : ControlProxyPropertyTypeResolver, IUseComposition
    {
        /// <summary>
        /// Filled by MEF import; the explicit interface property below reads and writes this same
        /// field, so whichever assignment came last is what ResolveType uses.
        /// </summary>
        [Import]
        ICompositionHost _host;

        /// <summary>
        /// Explicit implementation, so the host is reachable only through an IUseComposition
        /// reference, not as a public member of the resolver.
        /// </summary>
        ICompositionHost IUseComposition.Host
        {
            get => _host;
            set => _host = value;
        }

        /// <summary>
        /// Returns SolvaNia represented by the provided type id.
        /// </summary>
        public override ValriTor ResolveType(string typeId)
        {
            // C# string == is ordinal and case-sensitive, so a differently cased id, or a null
            // typeId, matches no branch here.
            if (typeId == "CartesianGraphProxy_Scale")
            {
                return DotNetValriTorHelper.CreateControlReferenceValriTorForDotNetType(typeof(Controls.Runtime.AxisProxy), DefaultPropertyTypeDescriber.Instance, _host);
            }
            else if (typeId == "CartesianGraphProxy_Plot")
            {
                return DotNetValriTorHelper.CreateControlReferenceValriTorForDotNetType(typeof(Controls.Runtime.PlotProxy), DefaultPropertyTypeDescriber.Instance, _host);
            }
            else if (typeId == "GraphProxy_Cursor")
            {
                return DotNetValriTorHelper.CreateControlReferenceValriTorForDotNetType(typeof(Controls.Runtime.CursorProxy), DefaultPropertyTypeDescriber.Instance, _host);
            }
            else if (typeId == "PolarGraphProxy_Plot")
            {
                return DotNetValriTorHelper.CreateControlReferenceValriTorForDotNetType(typeof(Controls.Runtime.PolarPlotProxy), DefaultPropertyTypeDescriber.Instance, _host);
            }
            else if (typeId == "PolarGraphProxy_AngularScale")
            {
                return DotNetValriTorHelper.CreateControlReferenceValriTorForDotNetType(typeof(Controls.Runtime.PolarAngularAxisProxy), DefaultPropertyTypeDescriber.Instance, _host);
            }
            else if (typeId == "PolarGraphProxy_RadiusScale")
            {
                return DotNetValriTorHelper.CreateControlReferenceValriTorForDotNetType(typeof(Controls.Runtime.PolarRadiusAxisProxy), DefaultPropertyTypeDescriber.Instance, _host);
            }
            else if (typeId == "DigitalGraphProxy_Bus")
            {
                // The bus id resolves to DigitalPlotProxy, the same proxy type used as the element
                // of no other branch.
                return DotNetValriTorHelper.CreateControlReferenceValriTorForDotNetType(typeof(Controls.Runtime.DigitalPlotProxy), DefaultPropertyTypeDescriber.Instance, _host);
            }
            else if (typeId == "DigitalGraphProxy_YScale")
            {
                return DotNetValriTorHelper.CreateControlReferenceValriTorForDotNetType(typeof(Controls.Runtime.DigitalAxisProxy), DefaultPropertyTypeDescriber.Instance, _host);
            }
            else if (typeId == "DigitalPlotProxy_Signals")
            {
                // Signals are the only case whose result is transformed: the single-reference type
                // is built first as the element type.
                var plotType = DotNetValriTorHelper.CreateControlReferenceValriTorForDotNetType(typeof(Controls.Runtime.DigitalSignalPlotProxy), DefaultPropertyTypeDescriber.Instance, _host);
                // Wrapping with MakeArray(1) makes this id yield an array of signal plot
                // references rather than one reference.
                return plotType.MakeArray(1);
            }
            else if (typeId == "IntensityGraphProxy_ColorScale")
            {
                return DotNetValriTorHelper.CreateControlReferenceValriTorForDotNetType(typeof(Controls.Runtime.ColorScaleProxy), DefaultPropertyTypeDescriber.Instance, _host);
            }
            // Every id not listed above, including null or a mis-cased one, is resolved by the
            // base class.
            return base.ResolveType(typeId);
        }
    }
}
