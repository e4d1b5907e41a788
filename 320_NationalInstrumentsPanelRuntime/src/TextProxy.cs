using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using System;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Exports the proxy for the <see cref="TextBlock"/> with the <see cref="ExportControlReferenceProxyFactoryAttribute"/> identifier of "System.Windows.Controls.TextBlock".
    /// </summary>
    [ExportControlReferenceProxyFactory(ProxyKind)]
    public class TextProxyFactory : ControlReferenceProxyFactory<TextProxy>
    {
        /// <summary>
        /// The Kind of proxy provided by this factory.
        /// </summary>
        public const string ProxyKind = "System.Windows.Controls.TextBlock";

        /// <summary>
        /// Finds the proxy for this specified model id, or creates a new proxy if it cannot be found.
        /// </summary>
        public static TextProxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
        {
            // The cast assumes the factory registered for this model id builds a TextProxy; any
            // other proxy type throws InvalidCastException.
            return (TextProxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
        }

        /// <summary>
        /// Finds or creates a proxy reference for this specified model id. This reference will be valid until the end of the current private function call.
        /// </summary>
        public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
        {
            // The returned reference is only valid until the current private function call ends,
            // so callers must not store it beyond that.
            return (uint)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
        }
    }

    /// <summary>
    /// Proxy for a <see cref="TextBlock"/>.
    /// </summary>
    [HasLocalizableResources("TextProxy")]
    public class TextProxy : DecorationProxy
    {
        /// <summary>
        /// The lock state is read once at initialization, so later changes to the label's lock are
        /// not seen by Position and Size.
        /// </summary>
        private bool _isLocked;

        /// <summary>
        /// Initializes the proxy and connects it to a DependencyObject.
        /// </summary>
        protected internal override void Initialize(ICompositionHost host, DependencyObject control, FrontPanelRuntimeOwner owner)
        {
            base.Initialize(host, control, owner);
            _isLocked = AttachedFrontPanelControlLabelManager.GetIsLocked(ProxiedObject);
        }

        /// <summary>
        /// Gets or sets the contents of the text block.
        /// </summary>
        public string Text
        {
            get
            {
                // On an HTML panel the text goes through HTML properties, because there is no
                // TextBlock to read.
                if (IsOnHtmlPanel)
                {
                    return GetHtmlProperty<string>("Text");
                }

                return InvokeGetter(() => ((TextBlock)ProxiedObject).Text);
            }
            set
            {
                if (IsOnHtmlPanel)
                {
                    InvokeSetPackedHtmlProperty("Text", value, false);
                    return;
                }

                // The name "Text" identifies the changed property to the setter machinery.
                InvokeSetter(() => { ((TextBlock)ProxiedObject).Text = value; },
                             "Text");
            }
        }

        /// <summary>
        /// Gets or sets the coordinates of the upper-left corner of the object's bounding box relative to the upper-left corner of the panel.
        /// </summary>
        [CustomDiagramTypeId("GObjectProxy_Position")]
        public override long Position
        {
            get => base.Position;
            set
            {
                // A locked label rejects moves with an error, and the base position is left
                // unchanged.
                if (_isLocked)
                    throw new NIErrorException(363558);

                base.Position = value;
            }
        }

        /// <summary>
        /// Gets or sets the coordinates of the lower-right corner of the object's bounding box relative to the upper-left corner of the object's bounding box.
        /// </summary>
        [CustomDiagramTypeId("GObjectProxy_Size")]
        public override long Size
        {
            get => base.Size;
            set
            {
                // A locked label rejects resizing in the same way, with its own error number.
                if (_isLocked)
                    throw new NIErrorException(363559);

                base.Size = value;
            }
        }

        /// <summary>
        /// Gets or sets the color of the text.
        /// </summary>
        [CustomDiagramTypeId("GObjectProxy_Color")]
        public UInt32 TextColor
        {
            get => InvokeGetter(() => (uint)BrushToUInt32Converter.ConvertBrushToUInt32(((TextBlock)ProxiedObject).Foreground));
            set
            {
                // Value-changed events are turned off while the color is set, so a color change is
                // not reported as a value change. With no owner, the using block is given null and
                // the color is set without that guard.
                ForceInvokeSetter(() =>
                {
                    using (this.Owner?.DisableValueChangedEvents())
                    {
                        ((TextBlock)ProxiedObject).Foreground = BrushToUInt32Converter.ConvertUInt32ToBrush(value);
                    }
                }, "TextColor");
            }
        }

        /// <inheritdoc />
        protected internal override bool CanSetWidthDirectly(FrameworkElement visual) => true;

        /// <inheritdoc />
        protected internal override bool CanSetHeightDirectly(FrameworkElement visual) => true;
    }
}
