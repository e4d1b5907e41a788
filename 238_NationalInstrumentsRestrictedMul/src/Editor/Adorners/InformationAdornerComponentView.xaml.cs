using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Adorners
{
    /// <summary>
    /// Interaction logic for InformationAdornerComponentView.xaml.
    /// </summary>
    public partial class InformationAdornerComponentView : UserControl
    {
        /// <summary>
        /// The token returned by the cursor override, kept so it can be disposed on click or on
        /// leave. It is null when no override is held.
        /// </summary>
        private IDisposable _previousOverrideCursor;

        /// <summary>
        /// Initializes a new instance of the <see cref="InformationAdornerComponentView"/> class.
        /// </summary>
        public InformationAdornerComponentView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets the component underneath the cursor as a ConfigurableInformationAdornerComponent.
        /// </summary>
        private IConfigurableInformationAdornerComponent ConfigurableComponent
        {
            get { return DataContext as IConfigurableInformationAdornerComponent; }
        }

        /// <summary>
        /// Respond to the left mouse button being clicked.
        /// </summary>
        /// <param name="e">Additional event information.</param>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);

            // Only components that support configuration react to clicks.
            if (ConfigurableComponent != null && ConfigurableComponent.SupportsConfiguration())
            {
                // The cursor override is disposed and cleared before configuration starts, so no
                // stale token remains.
                _previousOverrideCursor?.Dispose();
                _previousOverrideCursor = null;

                ConfigurableComponent.ConfigureComponent();
            }
        }

        /// <summary>
        /// Respond to the mouse entering the component.
        /// </summary>
        /// <param name="e">Additional mouse event information.</param>
        protected override void OnMouseEnter(MouseEventArgs e)
        {
            base.OnMouseEnter(e);

            if (ConfigurableComponent != null && ConfigurableComponent.SupportsConfiguration())
            {
                // The pen cursor is set only over components that support configuration.
                _previousOverrideCursor = PlatformMouse.SetMouseCursor((PlatformCursor)Cursors.Pen);
            }
        }

        /// <summary>
        /// Respond to the mouse exiting the component.
        /// </summary>
        /// <param name="e">Additional mouse event information.</param>
        protected override void OnMouseLeave(MouseEventArgs e)
        {
            base.OnMouseLeave(e);

            // This checks only for a configurable DataContext, not for support. An override taken
            // on enter is therefore released even if support has since changed.
            if (ConfigurableComponent != null)
            {
                _previousOverrideCursor?.Dispose();
                _previousOverrideCursor = null;
            }
        }
    }
}
