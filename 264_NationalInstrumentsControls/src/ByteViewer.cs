using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Displays a byte array in textbox and allows to edit it
    /// </summary>
    [TemplatePart(Name = "PART_ByteEditor", Type = typeof(TextBox))]
    [TemplatePart(Name = "PART_Translation", Type = typeof(TextBox))]
    public class ByteViewer : Control, IByteViewerInteractorTarget
    {
        /// <summary>
        /// Both template parts are null until OnApplyTemplate runs, and stay null when the template
        /// lacks them.
        /// </summary>
        private TextBox _privateBackingFieldForProperty_ByteEditor;
        private TextBox _privateBackingFieldForProperty_Translation;

        /// <summary>
        /// Gets the <see cref="TextBox"/> which hosts the byte editor.
        /// </summary>
        public TextBox ByteEditor
        {
            get { return _privateBackingFieldForProperty_ByteEditor; }
        }

        private void InitializeByteEditor(TextBox oldByteEditor, TextBox newByteEditor)
        {
            if (oldByteEditor != null)
            {
                oldByteEditor.TextChanged -= OnByteEditorTextChanged;
                oldByteEditor.SelectionChanged -= OnByteEditorSelectionChanged;
                oldByteEditor.PreviewKeyDown -= OnByteEditorPreviewKeyDown;
                oldByteEditor.PreviewMouseLeftButtonUp -= OnByteEditorPreviewLeftMouseButtonUp;
            }
            if (newByteEditor != null)
            {
                ByteEditor.TextChanged += OnByteEditorTextChanged;
                ByteEditor.SelectionChanged += OnByteEditorSelectionChanged;
                ByteEditor.PreviewKeyDown += OnByteEditorPreviewKeyDown;
                ByteEditor.PreviewMouseLeftButtonUp += OnByteEditorPreviewLeftMouseButtonUp;
            }
        }

        /// <summary>
        /// Gets the <see cref="TextBox"/> which hosts the byte translations.
        /// </summary>
        public TextBox Translation
        {
            get { return _privateBackingFieldForProperty_Translation; }
        }

        /// <summary>
        /// This flag is static, so it is shared by every ByteViewer on the thread. It guards
        /// against the interactor's own text writes re-entering OnByteEditorTextChanged.
        /// </summary>
        private static readonly ScopedFlag _skipChange = new ScopedFlag("Change should be skipped");
        private readonly ByteViewerInteractor _interactor;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ByteViewer"/> class.
        /// </summary>
        public ByteViewer()
        {
            _interactor = new ByteViewerInteractor(this);
        }

        /// <summary>
        /// Defines whether the byte array can be edited via UI
        /// </summary>
        public static readonly DependencyProperty TextEditModeProperty =
          DependencyProperty.Register("TextEditMode", typeof(TextEditMode), typeof(ByteViewer),
                                      new PropertyMetadata(TextEditMode.ReadOnly, TextEditModeChangedShim),
                                      DependencyPropertyCallbacks.IsValidEnum<TextEditMode>);

        /// <summary>
        /// Gets/sets the value whether the byte array can be edited via UI
        /// </summary>
        public TextEditMode TextEditMode
        {
            get { return (TextEditMode)GetValue(TextEditModeProperty); }
            set { SetValue(TextEditModeProperty, value); }
        }

        private static void TextEditModeChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ByteViewer)d).OnTextEditModeChanged();
        }

        /// <summary>
        /// The actual byte values, which need to be displayed and edited
        /// </summary>
        public static readonly DependencyProperty ValueProperty =
          DependencyProperty.Register("Value", typeof(byte[]), typeof(ByteViewer), new PropertyMetadata(null, ValueChangedShim));

        /// <summary>
        /// Gets/sets the data, which is edited in current editor
        /// </summary>
        public byte[] Value
        {
            get { return (byte[])GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        private static void ValueChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ByteViewer)d).OnValueChanged();
        }

        /// <summary>
        /// Defines the number of characters, which are displayed in group, e.g. GroupSize == 2 shows ab cd be...
        /// </summary>
        public static readonly DependencyProperty GroupSizeProperty =
          DependencyProperty.Register("GroupSize", typeof(int), typeof(ByteViewer), new UIPropertyMetadata(4, GroupSizeChangedShim, GroupSizeCoerce));

        /// <summary>
        /// Gets/sets the number of characters, which are displayed in group, e.g. GroupSize == 2 shows ab cd be...
        /// </summary>
        public int GroupSize
        {
            get { return (int)GetValue(GroupSizeProperty); }
            set { SetValue(GroupSizeProperty, value); }
        }
        
        private static void GroupSizeChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((ByteViewer)d).OnGroupSizeChanged();
        }

        private void OnValueChanged()
        {
            // TrySetFlag is used because a value change can arrive while an edit already holds the
            // flag.
            using (_skipChange.TrySetFlag())
            {
                _interactor.UpdateTextFromValue();
            }
        }

        private void OnGroupSizeChanged()
        {
            // With no editor or empty text there is nothing to regroup.
            if (ByteEditor?.Text.Length > 0)
            {
                using (_skipChange.SetFlag())
                {
                    _interactor.GroupSizeChanged();
                }
            }
        }

        private void OnTextEditModeChanged()
        {
            if (ByteEditor != null)
            {
                // IsReadOnly is only updated while an editor exists, so it can lag behind
                // TextEditMode until the template is applied.
                IsReadOnly = TextEditMode == TextEditMode.ReadOnly;
                ByteEditor.SelectionLength = 0;
                if (!IsReadOnly)
                {
                    _interactor.SelectionChanged(Mouse.LeftButton);
                }
            }
        }

        static object GroupSizeCoerce(DependencyObject d, object value)
        {
            int groupSize = value.AssertType<int>();
            // Rounds an odd size up to even, so a group never splits a byte's two hex digits.
            // Sizes below 2 become 2, for example 3→4, 0→2, and -5→2.
            int oddValue = groupSize + groupSize % 2;
            MathUtility.UseIfLarger(2, ref oddValue);
            return oddValue;
        }

        static ByteViewer()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ByteViewer),
                                                     new FrameworkPropertyMetadata(typeof(ByteViewer)));
        }

        void OnByteEditorPreviewLeftMouseButtonUp(object sender, MouseButtonEventArgs e)
        {
            _interactor.HighlightOnlyFullBytes(Mouse.LeftButton);
        }

        void OnByteEditorPreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (_interactor.OnPreviewKeyPress(e.Key, Mouse.LeftButton))
                e.Handled = true;
        }

        void OnByteEditorSelectionChanged(object sender, RoutedEventArgs e)
        {
            _interactor.SelectionChanged(Mouse.LeftButton);
        }
        
        void OnByteEditorTextChanged(object sender, RoutedEventArgs e)
        {
            // Text written by the interactor itself is ignored. Only user edits update Value.
            if (_skipChange.IsSet)
                return;

            using (_skipChange.SetFlag())
            {
                _interactor.EditorTextChanged(Mouse.LeftButton);
            }
        }

        private static readonly DependencyPropertyKey IsReadOnlyPropertyKey =
          DependencyProperty.RegisterReadOnly("IsReadOnly", typeof(bool), typeof(ByteViewer), new PropertyMetadata(true));

        /// <summary>
        /// Gets whether the data is read-only and cannot be edited.
        /// </summary>
        public static readonly DependencyProperty IsReadOnlyProperty = IsReadOnlyPropertyKey.DependencyProperty;

        /// <summary>
        /// Gets whether the data is read-only and cannot be edited.
        /// </summary>
        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            protected set { SetValue(IsReadOnlyPropertyKey, value); }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            var old_ByteEditor = ByteEditor;
            _privateBackingFieldForProperty_ByteEditor = GetTemplateChild("PART_ByteEditor") as TextBox;
            InitializeByteEditor(old_ByteEditor, ByteEditor);

            _privateBackingFieldForProperty_Translation = GetTemplateChild("PART_Translation") as TextBox;

            InitializeTemplateParts();
        }

        private void InitializeTemplateParts()
        {
            using (_skipChange.SetFlag())
            {
                // Fills the new editor from the current Value, because Value may have been set
                // before the template existed.
                _interactor.UpdateTextFromValue();
            }
        }
    }
}
