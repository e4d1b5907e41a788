namespace NationalInstruments.Controls.Runtime
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Controls;
    using NationalInstruments.Controls;
    using NationalInstruments.Controls.Primitives;
    using NationalInstruments.Core;
    using NationalInstruments.DataTypes;
    using NationalInstruments.ExecutionFramework;
    using NationalInstruments.PanelRuntime;

    /// <summary>
    /// A Runtime .NET Proxy Class for a .NET Control.  This class allows clients to set/get various properties on the .NET Control that it is proxying.
    /// </summary>
    [HasLocalizableResources("BooleanControlBaseProxy")]
    public class BooleanControlBaseProxy : ControlProxy
    {
        /// <summary>
        /// The custom diagram type id of the Text property.
        /// </summary>
        public const string TextCustomDiagramTypeId = "BooleanControlBaseProxy_Text";

        /// <summary>
        /// The default key for the true background brush.
        /// </summary>
        public const string DefaultTrueBackgroundBrushKey = "true_dynamic";
        /// <summary>
        /// The default key for the false background brush.
        /// </summary>
        public const string DefaultFalseBackgroundBrushKey = "brush08";
        /// <summary>
        /// The BooleanLED False Brush resource key.
        /// </summary>
        public const string LEDFalseBackgroundBrushKey = "brush_false";

        /// <summary>
        /// Gets the key of the brush resource that determines the background color of the control when it is in a TRUE state.
        /// </summary>
        protected virtual string TrueBackgroundBrushKey
        {
            get { return DefaultTrueBackgroundBrushKey;  }
        }

        /// <summary>
        /// Gets the key of the brush resource that determines the background color of the control when it is in a FALSE state.
        /// </summary>
        protected virtual string FalseBackgroundBrushKey
        {
            // LED controls store their false colour under a different brush key than other boolean
            // controls, so FalseColor reads and writes a different resource depending on the
            // proxied type.
            get { return this.ProxiedObject is LED ? LEDFalseBackgroundBrushKey : DefaultFalseBackgroundBrushKey; }
        }

        /// <inheritdoc/>
        protected override void Initialize(Composition.ICompositionHost host, System.Windows.DependencyObject control, FrontPanelRuntimeOwner owner)
        {
            base.Initialize(host, control, owner);
            // The descriptor is cached once here and reused by both the desktop and HTML paths of
            // Text to pack and unpack string arrays, so Text must not be used before Initialize
            // runs.
            _textTypeDescriptor = RuntimeAttachedProperties.GetTextProxyTypeDescriptor(this.ProxiedObject);
        }

        private string _textTypeDescriptor;

        /// <summary>
        /// Gets or sets the text displayed on the control.
        /// </summary>
        [CustomDiagramTypeId(TextCustomDiagramTypeId)]
        public long Text
        {
            get
            {
                if (IsOnHtmlPanel)
                {
                    return GetHtmlProperty("Text", _textTypeDescriptor).ToInt64();
                }
                return InvokeGetter(() =>
                {
                    // The array is built in a fixed order: plain content first, then true text,
                    // then false text. A BooleanContentButton with string content, true text and
                    // false text yields three entries.
                    List<string> stringsToCopy = new List<string>();
                    var contentControl = (ContentControl)ProxiedObject;
                    if (contentControl != null)
                    {
                        var content = contentControl.Content as string;
                        if (content != null)
                        {
                            stringsToCopy.Add(content);
                        }
                    }

                    var contentButton = ProxiedObject as BooleanContentButton;
                    if (contentButton != null)
                    {
                        var trueContent = contentButton.TrueContent as string;
                        var falseContent = contentButton.FalseContent as string;
                        if (trueContent != null)
                        {
                            stringsToCopy.Add(trueContent);
                        }
                        if (falseContent != null)
                        {
                            stringsToCopy.Add(falseContent);
                        }
                    }

                    // The strings are handed back as a pointer to a native buffer, not as managed
                    // strings. The caller receives the address as a 64-bit integer.
                    var pointer = ((IDotNetExecutionSupport)Owner.ExecutableFunction).CopyToNativeBuffer(_textTypeDescriptor, stringsToCopy.ToArray());
                    return pointer.ToInt64();
                });
            }
            set
            {
                if (IsOnHtmlPanel)
                {
                    InvokeSetPackedHtmlProperty("Text", _textTypeDescriptor, new IntPtr(value), false);
                    return;
                }

                var dotNet = (IDotNetExecutionSupport)Owner.ExecutableFunction;
                // The value is an address of packed native data, unpacked into strings before the
                // setter is queued.
                var flattenedData = (String[])dotNet.UnflattenToManagedData(_textTypeDescriptor, new IntPtr(value));

                // Set it as expected to the visible object
                InvokeSetter(() =>
                {
                    // PowerButton doesn't use strings (with the exception of title) - so ignore whatever we have been given in this case
                    if (ProxiedObject is PowerButton)
                    {
                        return;
                    }

                    // An empty array leaves every text unchanged rather than clearing it.
                    if (flattenedData.Length == 0)
                    {
                        return;
                    }

                    // ownerdraw buttons can have 2 texts
                    var button = ProxiedObject as BooleanContentButton;
                    if (button != null)
                    {
                        button.TrueContent = flattenedData[0];
                        // With one string, only the true text changes and the false text keeps its
                        // old value.
                        if (flattenedData.Length >= 2)
                        {
                            button.FalseContent = flattenedData[1];
                        }
                    }

                    // This step also runs for content buttons, so element 0 becomes both the true
                    // text and the plain content.
                    var contentControl = (ContentControl)ProxiedObject;
                    if (contentControl != null)
                    {
                        // If the content is an image, we should not replace the content that the user specifically
                        // created! Otherwise, replace the content with the given text.
                        if (!(contentControl.Content is Image))
                        {
                            contentControl.Content = flattenedData[0];
                        }
                    }
                }, "Text");
            }
        }

        /// <summary>
        /// Gets or sets the color of the control when it's in a TRUE state.
        /// </summary>
        [CustomDiagramTypeId("GObjectProxy_Color")]
        public uint TrueColor
        {
            get 
            {
                if (IsOnHtmlPanel)
                {
                    return GetHtmlProperty<uint>("TrueColor");
                }
                // Power buttons and switches reject both colour properties with error 1703 on
                // desktop panels, while the HTML path does not check.
                ThrowUnsupportedIfPropertyIsNotSupportedForGivenControl(ProxiedObject);
                return GetOverriddenThemeColor((ContentControl)ProxiedObject, TrueBackgroundBrushKey);
            }
            set 
            {
                if (IsOnHtmlPanel)
                {
                    InvokeSetPackedHtmlProperty("TrueColor", value, false);
                    return;
                }
                ThrowUnsupportedIfPropertyIsNotSupportedForGivenControl(ProxiedObject);
                SetOverridableThemeColorProperty((ContentControl)ProxiedObject, TrueBackgroundBrushKey, value);

            }
        }

        /// <summary>
        /// Gets or sets the color of the control when it's in a FALSE state.
        /// </summary>
        [CustomDiagramTypeId("GObjectProxy_Color")]
        public uint FalseColor
        {
            get
            {
                if (IsOnHtmlPanel)
                {
                    return GetHtmlProperty<uint>("FalseColor");
                }
                ThrowUnsupportedIfPropertyIsNotSupportedForGivenControl(ProxiedObject);
                return GetOverriddenThemeColor((ContentControl)ProxiedObject, FalseBackgroundBrushKey);
            }
            set
            {
                if (IsOnHtmlPanel)
                {
                    InvokeSetPackedHtmlProperty("FalseColor", value, false);
                    return;
                }
                ThrowUnsupportedIfPropertyIsNotSupportedForGivenControl(ProxiedObject);
                SetOverridableThemeColorProperty((ContentControl)ProxiedObject, FalseBackgroundBrushKey, value);
            }
        }

        /// <inheritdoc/>
        protected override ResizingMode ResizingMode
        {
            get
            {
                ThrowUnsupportedIfOnHtml();
                // Only power buttons and round switches scale proportionally; every other boolean
                // control uses the default resizing.
                return this.ProxiedObject is PowerButton || this.ProxiedObject is RoundSwitch ? ResizingMode.ProportionalScaling : ResizingMode.Default;
            }
        }

        /// <inheritdoc/>
        /// <remarks>
        /// The set of controls that has this type of proportional scaling defined is limited to power buttons
        /// and round switches, so this method does not follow the same pattern as other derived proxies that may override this method.
        /// </remarks>
        protected override Size CalculateSizeForProportionalResizing(double expectedWidth, double expectedHeight)
        {
            // Power buttons use the base proportional scaling
            if (this.ProxiedObject is PowerButton)
            {
                return base.CalculateSizeForProportionalResizing(expectedWidth, expectedHeight);
            }

            var roundSwitch = this.ProxiedObject as RoundSwitch;
            if (roundSwitch != null)
            {
                FrameworkElement trueContent;
                FrameworkElement falseContent;
                // The parts can be missing if the template has not been applied, so both are
                // checked before their sizes are used.
                FindContentElements(roundSwitch, out trueContent, out falseContent);

                if (trueContent == null || falseContent == null)
                {
                    Log.ReportErrorInternal(3452234952u, "Failed to find true/false content part of a round switch so we are unable to calculate coerced size.");
                    return new Size(expectedWidth, expectedHeight);
                }

                // The two content parts sit side by side, so widths add while the height is the
                // taller of the two.
                var widthWithoutText = trueContent.DesiredSize.Width + falseContent.DesiredSize.Width;
                var heightWithoutText = Math.Max(trueContent.DesiredSize.Height, falseContent.DesiredSize.Height);

                // The width left for the switch body is converted to height through a fixed ratio.
                // With expected width 150 and parts 50 wide and 20 tall: (150 - 50) / 1.0638 + 20
                // ≈ 114.
                double height = (expectedWidth - widthWithoutText) / 1.0638297872340425 + heightWithoutText;

                return new Size(expectedWidth, height);
            }

            // Any other control type keeps the requested size after the error is logged.
            Log.ReportErrorInternal(2608291997u, "We only calculate proportional size for power button and round switch.");
            return new Size(expectedWidth, expectedHeight);
        }

        private static void FindContentElements(RoundSwitch roundSwitch, out FrameworkElement trueContent, out FrameworkElement falseContent)
        {
            // It is possible that the control has not been loaded or measured yet. The element needs to be measured
            // in order for us to access templated parts correctly.
            if (!roundSwitch.IsMeasureValid && !roundSwitch.IsLoaded)
            {
                roundSwitch.Measure(new Size(GuidelinePanel.GetDesiredWidth(roundSwitch), GuidelinePanel.GetDesiredHeight(roundSwitch)));
            }

            var interactiveTemplateBehavior = InteractiveTemplateBehavior.GetInteractiveTemplateManager(roundSwitch);
            // In non interactive mode, the true/false content is taken from a different set of named elements.
            var trueContentName = "PART_ContentTrue";
            var falseContentName = "PART_ContentFalse";
            // The fallback names apply only when a template manager exists and is not interactive;
            // without a manager the interactive names are used.
            if (interactiveTemplateBehavior != null && !interactiveTemplateBehavior.IsInInteractiveMode)
            {
                trueContentName = "PART_RenderedTextElement";
                falseContentName = "PART_FalseRenderedTextElement";
            }

            // Both names are gathered in one walk, and the first match for each name is used if
            // several exist.
            var namedContentElements = VisualTreeWalker.FindVisualChildrenBreadthFirst<FrameworkElement>((PlatformVisual)roundSwitch, visual =>
            string.CompareOrdinal(visual.Name, trueContentName) == 0 ||
            string.CompareOrdinal(visual.Name, falseContentName) == 0, false, null);

            trueContent = namedContentElements.FirstOrDefault(visual => string.CompareOrdinal(visual.Name, trueContentName) == 0);
            falseContent = namedContentElements.FirstOrDefault(visual => string.CompareOrdinal(visual.Name, falseContentName) == 0);
        }

        private static void ThrowUnsupportedIfPropertyIsNotSupportedForGivenControl(DependencyObject proxiedObject)
        {
            // Switch is checked as well as PowerButton, so any control deriving from Switch is
            // also rejected.
            if (proxiedObject is PowerButton || proxiedObject is Switch)
            {
                throw new NIErrorException(1703);
            }
        }
    }
}
