/*
 * Proxy for a radial numeric pointer that suggests Fit resizing and hands out its scale as a
 * control reference copied into a native buffer. On an HTML panel the Scale getter delegates to
 * the subpart helper. Otherwise it tags the scale with the NumericScale kind, gives it a runtime
 * identifier if it has none, looks up its control reference through Owner and copies that
 * reference into a native buffer.
 */
using NationalInstruments.ExecutionFramework;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelRuntime;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// This class is a proxy for the RadialNumericPointer.
    /// </summary>
    [HasLocalizableResources("RadialNumericPointerProxy")]
    public class RadialNumericPointerProxy : NumericPointerProxy
    {
        /// <summary>
        /// This is the suggested resizing mode which will be suggested to the panel execution.
        /// </summary>
        protected override ResizingMode ResizingMode
        {
            get
            {
                return ResizingMode.Fit;
            }
        }
        
        /// <summary>
        /// Gets the scale used for rendering the control.
        /// </summary>
        [CustomDiagramTypeId("Numeric_Scale")]
        public long Scale
        {
            get
            {
                if (IsOnHtmlPanel)
                {
                    return CopyControlSubpartReferenceToNativeBuffer(ScaleRuntimeIdPropertyName, NumericScale.ControlKind);
                }
                return InvokeGetter(() =>
                {
                    // The cast throws if the pointer's scale is not a DependencyObject.
                    var dependencyObject = (DependencyObject)((INumericPointerControl)ProxiedObject).Scale;
                    PanelProxyHelper.SetProxyIdentifier(dependencyObject, NumericScale.ControlKind);
                    // Zero means no identifier has been assigned yet; assigning one only in that
                    // case keeps the same identifier across repeated reads.
                    if (FrontPanelViewProperties.GetRuntimeIdentifier(dependencyObject) == 0)
                    {
                        FrontPanelViewProperties.SetRuntimeIdentifier(
                            dependencyObject, (uint)Owner.GetNextRuntimeIdentifier());
                    }
                    var scaleRef = Owner.GetControlReferenceForControl(new PlatformVisual(dependencyObject));
                    // The returned buffer pointer is widened to Int64 to fit the long property.
                    return ((IDotNetExecutionSupport)Owner.ExecutableFunction).CopyToNativeBuffer(
                        ReferenceTypeString, scaleRef).ToInt64();
                });
            }
        }
    }
}
