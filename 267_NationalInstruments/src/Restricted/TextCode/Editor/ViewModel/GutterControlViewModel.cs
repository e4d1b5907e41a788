using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.TextCode.Editor.ViewModel
{
    /// <summary>
    /// View model of one control shown on the text-code indicator gutter (a bookmark, a breakpoint, the execution glyph):
    /// its colours, its size, and the place and visibility the gutter gives it beside its line of the editor view.
    /// </summary>
    public abstract class GutterControlViewModel : NotifyPropertyChangedBase, IWeakEventListener
    {
        private Brush _foreground;
        private Brush _background;
        private float _height;
        private float _width;
        private float _top;
        private float _left;
        private bool _visible = true;

        protected GutterControlViewModel(IEditorView view)
        {
            EditorView = view;
        }

        /// <summary>Gets the editor view whose gutter shows the control.</summary>
        public IEditorView EditorView { get; }

        public Brush Foreground { get => _foreground; set => SetPropertyValue(ref _foreground, value); }

        public Brush Background { get => _background; set => SetPropertyValue(ref _background, value); }

        /// <summary>The name of <see cref="Background"/> (also the name of a highlight setting's background).</summary>
        public const string BackgroundPropertyName = nameof(Background);

        public float Height { get => _height; set => SetPropertyValue(ref _height, value); }

        public float Width { get => _width; set => SetPropertyValue(ref _width, value); }

        /// <summary>Gets or sets the control's top, in the gutter's coordinates.</summary>
        public float Top { get => _top; set => SetPropertyValue(ref _top, value); }

        /// <summary>Gets or sets the control's left, in the gutter's coordinates.</summary>
        public float Left { get => _left; set => SetPropertyValue(ref _left, value); }

        /// <summary>Gets or sets whether the control shows (false while its line is collapsed).</summary>
        public bool Visible { get => _visible; set => SetPropertyValue(ref _visible, value); }

        /// <summary>Gets the control made by <see cref="CreateVisualControl"/>.</summary>
        public abstract PlatformVisual Visual { get; }

        /// <summary>Creates (or returns) the control the gutter shows for this view model.</summary>
        public abstract PlatformVisual CreateVisualControl();

        /// <summary>Hands a property change of an object the control listens to through
        /// <see cref="PropertyChangedEventManager"/> (a bookmark's highlight setting) to <see cref="HandlePropertyChanged"/>.</summary>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            if (managerType == typeof(PropertyChangedEventManager) && e is PropertyChangedEventArgs args)
            {
                HandlePropertyChanged(sender, args);
                return true;
            }
            return false;
        }

        /// <summary>Called when a property of an object the control listens to changes; nothing by default.</summary>
        protected virtual void HandlePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }
    }
}
