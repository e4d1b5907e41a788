using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    // Written new (declared in no part of this generation): the base of the texts placed on a diagram, 309's comments and
    // the labels of nodes and literals (DiagramLabel), whose Text 309's rules watch by name.

    /// <summary>
    /// A text on a diagram: its text, its bounds and the smallest size it may be given.
    /// </summary>
    public abstract class DiagramText : DiagramDecoration
    {
        /// <summary>The symbol of <see cref="Text"/>.</summary>
        public static readonly PropertySymbol ContentPropertySymbol = ExposeStaticProperty<DiagramText>(
            nameof(Text), text => text.Text, (text, value) => text.Text = (string)value, PropertySerializers.StringSerializer, string.Empty)
            .WithOverridableMetadata();

        /// <summary>The name <see cref="Text"/>'s changes are told under (309's comment view model watches it).</summary>
        public static readonly System.Xml.Linq.XName TextSymbol = ContentPropertySymbol.FullyQualifiedName;

        /// <summary>
        /// The symbol of <see cref="SizeToText"/> (the saved attribute of a comment or label that keeps its size;
        /// by default a text is sized to its text). The label commands (the node's auto-size label command) switch it.
        /// </summary>
        public static readonly PropertySymbol SizeToTextPropertySymbol = ExposeStaticProperty<DiagramText>(
            nameof(SizeToText), text => text.SizeToText, (text, value) => text.SizeToText = (bool)value, PropertySerializers.BooleanSerializer, true);

        private string _text = string.Empty;
        private SMRect _bounds;
        private SMSize _minimumSize;
        private bool _isReadOnly = true;
        private bool _sizeToText = true;

        /// <summary>
        /// Gets or sets whether the text's bounds follow its text (its view sizes it to the text), rather than keeping the
        /// size it was given.
        /// </summary>
        public bool SizeToText
        {
            get
            {
                return _sizeToText;
            }

            set
            {
                if (_sizeToText != value)
                {
                    var oldValue = _sizeToText;
                    _sizeToText = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(SizeToText), oldValue, value, (v, _) => _sizeToText = v);
                    RaisePropertyChanged(nameof(SizeToText));
                }
            }
        }

        /// <summary>Gets or sets the text.</summary>
        public string Text
        {
            get
            {
                return _text;
            }

            set
            {
                value = value ?? string.Empty;
                if (_text != value)
                {
                    var oldValue = _text;
                    _text = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(Text), oldValue, value, (v, _) => _text = v);
                    RaisePropertyChanged(nameof(Text));
                }
            }
        }

        /// <summary>Gets or sets whether the user may not edit the text.</summary>
        public bool IsReadOnly
        {
            get
            {
                return _isReadOnly;
            }

            set
            {
                if (_isReadOnly != value)
                {
                    var oldValue = _isReadOnly;
                    _isReadOnly = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(IsReadOnly), oldValue, value, (v, _) => _isReadOnly = v);
                    RaisePropertyChanged(nameof(IsReadOnly));
                }
            }
        }

        /// <summary>Gets or sets the bounds of the text on its diagram.</summary>
        public override SMRect Bounds
        {
            get
            {
                return _bounds;
            }

            set
            {
                if (_bounds != value)
                {
                    var oldValue = _bounds;
                    _bounds = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(Bounds), oldValue, value, (v, _) => _bounds = v);
                    RaisePropertyChanged(nameof(Bounds));
                }
            }
        }

        /// <summary>Gets or sets the left edge of the text's bounds.</summary>
        public float Left
        {
            get { return _bounds.Left; }
            set { Bounds = new SMRect(value, _bounds.Top, _bounds.Width, _bounds.Height); }
        }

        /// <summary>Gets or sets the top edge of the text's bounds.</summary>
        public float Top
        {
            get { return _bounds.Top; }
            set { Bounds = new SMRect(_bounds.Left, value, _bounds.Width, _bounds.Height); }
        }

        /// <summary>Gets or sets the width of the text's bounds.</summary>
        public float Width
        {
            get { return _bounds.Width; }
            set { Bounds = new SMRect(_bounds.Left, _bounds.Top, value, _bounds.Height); }
        }

        /// <summary>Gets or sets the height of the text's bounds.</summary>
        public float Height
        {
            get { return _bounds.Height; }
            set { Bounds = new SMRect(_bounds.Left, _bounds.Top, _bounds.Width, value); }
        }

        /// <summary>Gets or sets the smallest size the text may be given.</summary>
        public virtual SMSize MinimumSize
        {
            get { return _minimumSize; }
            set { _minimumSize = value; }
        }
    }
}
