/*
 * Builds the reference type for a panel control. It combines the control type from the XAML
 * generation helper with the control's optional proxy factory name and property type description.
 * It then returns the ValriTor from the matching proxy type information.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Common;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// This class contains helper methods for creating control reference types.
    /// </summary>
    internal static class ControlReferenceTypeHelper
    {
        internal static ValriTor CreateControlReferenceType(VisualModel control, ICompositionHost host)
        {
            var controlType = control.XamlGenerationHelper.ControlType;
            // A control that does not implement IDescribeProxyFactory passes a null factory name,
            // and a control that does not implement IDescribePropertyType passes null for that
            // argument.
            var proxyFactoryName = (control as IDescribeProxyFactory)?.ProxyFactoryName;
            var info = ControlReferenceProxyTypeInformation.GetProxyInformationForControlType(controlType, control as IDescribePropertyType, proxyFactoryName, host);
            return info.ProxyValriTor;
        }
    }
}
