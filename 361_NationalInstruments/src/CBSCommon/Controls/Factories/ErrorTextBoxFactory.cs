/*
 * Wraps a TextBoxFactory in the error-showing base factory and exposes the inner factory's
 * IsReadOnly setting as its own. When a command is attached to a visual, the base attach runs
 * first. For read-only boxes, the command source is then made unable to take keyboard focus.
 */
using System;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;

namespace NationalInstruments.CBSCommon.Controls.Factories
{
    /// <summary>
    /// A design-time VisualFactory for ControlType::TextBox that shows errors
    /// </summary>
    public class ErrorTextBoxFactory : ErrorVisualFactory
    {
        static readonly Lazy<ErrorTextBoxFactory> _forConfigurationPaneInstance = new Lazy<ErrorTextBoxFactory>(() => new ErrorTextBoxFactory(new TextBoxFactory()) { IsForConfigurationPane = true });

        public static ICommandVisualFactory ForConfigurationPane => _forConfigurationPaneInstance.Value;

        public bool IsReadOnly
        {
            // Reads and writes the inner TextBoxFactory directly, so this property and the inner
            // factory can never disagree.
            get { return ((TextBoxFactory)_visualFactory).IsReadOnly; }
            set { ((TextBoxFactory)_visualFactory).IsReadOnly = value; }
        }

        public ErrorTextBoxFactory(TextBoxFactory visualFactory)
            : base(visualFactory, true)
        {
        }
        public ErrorTextBoxFactory(TextBoxFactory visualFactory, bool createLabel)
            : base(visualFactory, createLabel)
        {
        }

        public override void Attach(ICommandEx command, PlatformVisual visual, ICommandAttachContext context)
        {
            // The base attach runs first, and the focus change is applied afterwards to the
            // command source that GetCommandSourceForVisual finds in the visual.
            base.Attach(command, visual, context);
            if (IsReadOnly)
            {
                PlatformSupport.SetFocusable((FrameworkElement)GetCommandSourceForVisual(visual), false);
            }
        }
    }
}
