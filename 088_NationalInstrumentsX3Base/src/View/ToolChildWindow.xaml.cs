/*
 * Hosts one content object in a child window. ShowAndInitWindow copies the content's modality,
 * lets the content set itself up against this window, adds it to the layout root and shows the
 * window. ModalityState is valid only after that call, and closing runs an optional callback once
 * base close handling is done.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.X3.Shared;

namespace NationalInstruments.X3.Base.View
{
    // ReSharper disable once ClassCannotBeInstantiated
    public sealed partial class ToolChildWindow : X3ChildWindow
    {
        private ModalityState? _modalityState;

        public override ModalityState ModalityState
        {
            get
            {
                if (_modalityState == null)
                {
                    // Read before ShowAndInitWindow, the field is still null, so the getter logs
                    // an assertion and reports SuperModal.
                    X3Log.DebugLog.Assert(false, "_modalityState is null!");
                    return ModalityState.SuperModal;
                }
                return _modalityState.Value;
            }
        }

        public override void OnLostFocusMustBeImplementedInLeafAndMustSealImplementer()
        {
            // Builds a delegate by method name against this instance and detaches it from
            // LostFocus.
            LostFocus -= Delegate.CreateDelegate(typeof(RoutedEventHandler), this, "ChildWindow_LostFocus") as RoutedEventHandler;
        }

        public override bool ResetOnSizeChange { get { return true; } }

        public Action OnClosedAction { get; set; }

        /// <summary>
        /// Returns the inner conent if it has been set, or null if it has not
        /// </summary>
        public IToolChildWindowContent InnerContent
        {
            get
            {
                // Only the first child counts, and the cast throws if it doesn't implement
                // IToolChildWindowContent.
                if(LayoutRoot.Children.Count > 0)
                    return (IToolChildWindowContent)LayoutRoot.Children[0];
                return null;
            }
        }

        public ToolChildWindow()
        {
            InitializeComponent();
        }

        public void ShowAndInitWindow(IToolChildWindowContent content)
        {
            _modalityState = content.ModalityState;
            // Content setup runs before the content enters the layout root and before Show.
            content.SetupContent(this);
            LayoutRoot.Children.Add((UIElement)content);
            Show();
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            if (OnClosedAction != null)
            {
               OnClosedAction();
            }
        }
    }
}
