using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using System.Windows;
using System.Diagnostics;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// HtmlContainerProxy is the runtime representation of a HtmlContainer.
    /// </summary>
    [DataTypes.HasLocalizableResources("HtmlContainerProxy")]
    public class HtmlContainerProxy : GObjectProxy
    {
        /// <summary>
        /// ReferenceTypeString from attached property 
        /// </summary>
        protected string ReferenceTypeString { get; private set; }

        protected override void Initialize(NationalInstruments.Composition.ICompositionHost host,
            DependencyObject control, FrontPanelRuntimeOwner owner)
        {
            base.Initialize(host, control, owner);
            // Read from the control argument; this type string is what Label uses to marshal the
            // subpart reference.
            ReferenceTypeString = PanelRuntimeAttachedProperties.GetReferenceValriTor(control);
            Debug.Assert(ReferenceTypeString != null, "ReferenceValriTor is not valid.");
        }

        /// <summary>
        /// Returns a reference to the HTML Label subcontrol of the containing HTML control.  The reference can then be used to access
        /// HTML Label methods and properties through the JavaScript reference wrapper.
        /// </summary>
        [DataTypes.CustomDiagramTypeId("ControlProxy_Label")]
        public long Label
        {
            get
            {
                // Key under which the label subpart's runtime id is stored, so repeated reads
                // reuse one reference.
                string idPropertyName = "Label_RuntimeId";
                // Only position and bounds descriptors are registered for the label subpart.
                var properties = new System.Collections.Generic.List<DependencyProperty>()
                {
                    PanelRuntimeAttachedProperties.PositionProxyTypeDescriptorProperty,
                    PanelRuntimeAttachedProperties.BoundsProxyTypeDescriptorProperty,
                };

                // Finds or creates the TextBlock label reference and registers it with the listed
                // properties.
                ControlReference count = GetOrCreateAndRegisterHtmlControlSubpartReference(idPropertyName,
                    "System.Windows.Controls.TextBlock", ProxiedObject, properties);

                // Marshals the reference to a native buffer with ReferenceTypeString; the long is
                // that buffer's address.
                return ((IDotNetExecutionSupport)Owner.ExecutableFunction).CopyToNativeBuffer(ReferenceTypeString, count).ToInt64();
            }
        }

        /// <summary>
        /// Obtains a JavaScript object reference to this control. Some reserved methods are not available on the returned reference.
        /// </summary>
        public void ObtainJavaScriptReference()
        {
        }
    }
}
