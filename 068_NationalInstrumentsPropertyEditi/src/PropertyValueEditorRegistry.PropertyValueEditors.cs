/*
 * Chooses a WPF value editor for a property's type and declares the editors that can be chosen.
 * Each editor is a MEF export and names the types it handles through SupportedPropertyType
 * attributes. The registry imports two collections of these editors. It first asks the exact-type
 * collection, then asks the conditional editors, which decide per type through
 * SupportsPropertyType. A null result means no editor matched. The converter at the end picks the
 * container edit mode from the editor that was chosen.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.PropertyEditing;

namespace NationalInstruments.PropertyEditing.Design
{
    [Export(typeof(IPropertyValueEditorRegistry))]
    public class PropertyValueEditorRegistry : IPropertyValueEditorRegistry
    {
        /// <summary>
        /// ImportMany fills this with the exported PropertyValueEditor parts. Both collections must
        /// be set before GetPropertyValueEditorForType runs, since that method calls into them
        /// directly.
        /// </summary>
        [ImportMany]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly",
            Justification = "TODO")]
        public TypeBasedPropertyValueEditorCollection PropertyValueEditors { get; set; }

        /// <summary>
        /// Holds the ConditionalPropertyValueEditor exports, such as the flags and enum editors
        /// below, which match by testing the type rather than by an exact type entry.
        /// </summary>
        [ImportMany]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly",
            Justification = "TODO")]
        public ConditionalPropertyValueEditorCollection ConditionalPropertyValueEditors { get; set; }

        public PropertyValueEditor GetPropertyValueEditorForType(Type propertyType)
        {
            // A type-based match always wins; the conditional editors are consulted only when this
            // returns null.
            PropertyValueEditor valueEditor = PropertyValueEditors.GetPropertyValueEditorForType(propertyType);

            if (valueEditor != null)
            {
                return valueEditor;
            }

            valueEditor = ConditionalPropertyValueEditors.GetPropertyValueEditorForType(propertyType);

            if (valueEditor != null)
            {
                return valueEditor;
            }

            // valueEditor is null at this point, so callers receive null when neither collection
            // has an editor for the type.
            return valueEditor;
        }
    }

    [Export(typeof(PropertyValueEditor))]
    [SupportedPropertyType(typeof(System.Windows.Media.Brush))]
    public partial class BrushPropertyValueEditor : ExtendedPropertyValueEditor
    {
        /// <summary>
        /// Derives from ExtendedPropertyValueEditor, so the edit-mode converter below gives
        /// ExtendedPinned once an ExtendedEditorTemplate is set.
        /// </summary>
        public BrushPropertyValueEditor()
        {
            InitializeComponent();
        }
    }

    [Export(typeof(PropertyValueEditor))]
    [SupportedPropertyType(typeof(double))]
    public partial class DoublePropertyValueEditor : PropertyValueEditor
    {
        /// <summary>
        /// Like each single-type editor here, this one is exported as a PropertyValueEditor tied to
        /// one exact type. A double property gets this editor, while float, short and the other
        /// numeric types each resolve to their own class.
        /// </summary>
        public DoublePropertyValueEditor()
        {
            InitializeComponent();
        }
    }

    [Export(typeof(PropertyValueEditor))]
    [SupportedPropertyType(typeof(float))]
    public partial class SinglePropertyValueEditor : PropertyValueEditor
    {
        public SinglePropertyValueEditor()
        {
            InitializeComponent();
        }
    }

    [Export(typeof(PropertyValueEditor))]
    [SupportedPropertyType(typeof(short))]
    public partial class Int16PropertyValueEditor : PropertyValueEditor
    {
        public Int16PropertyValueEditor()
        {
            InitializeComponent();
        }
    }

    [Export(typeof(PropertyValueEditor))]
    [SupportedPropertyType(typeof(ushort))]
    public partial class UInt16PropertyValueEditor : PropertyValueEditor
    {
        public UInt16PropertyValueEditor()
        {
            InitializeComponent();
        }
    }

    [Export(typeof(PropertyValueEditor))]
    [SupportedPropertyType(typeof(int))]
    public partial class Int32PropertyValueEditor : PropertyValueEditor
    {
        public Int32PropertyValueEditor()
        {
            InitializeComponent();
        }
    }

    [Export(typeof(PropertyValueEditor))]
    [SupportedPropertyType(typeof(uint))]
    public partial class UInt32PropertyValueEditor : PropertyValueEditor
    {
        public UInt32PropertyValueEditor()
        {
            InitializeComponent();
        }
    }

    [Export(typeof(PropertyValueEditor))]
    [SupportedPropertyType(typeof(long))]
    public partial class Int64PropertyValueEditor : PropertyValueEditor
    {
        public Int64PropertyValueEditor()
        {
            InitializeComponent();
        }
    }

    [Export(typeof(PropertyValueEditor))]
    [SupportedPropertyType(typeof(ulong))]
    public partial class UInt64PropertyValueEditor : PropertyValueEditor
    {
        public UInt64PropertyValueEditor()
        {
            InitializeComponent();
        }
    }

    [Export(typeof(PropertyValueEditor))]
    [SupportedPropertyType(typeof(sbyte))]
    public partial class Int8PropertyValueEditor : PropertyValueEditor
    {
        public Int8PropertyValueEditor()
        {
            InitializeComponent();
        }
    }

    [Export(typeof(PropertyValueEditor))]
    [SupportedPropertyType(typeof(byte))]
    public partial class UInt8PropertyValueEditor : PropertyValueEditor
    {
        public UInt8PropertyValueEditor()
        {
            InitializeComponent();
        }
    }

    [Export(typeof(PropertyValueEditor))]
    [SupportedPropertyType(typeof(DoubleCollection))]
    public partial class DoubleCollectionPropertyValueEditor : PropertyValueEditor
    {
        /// <summary>
        /// DoubleCollection is a type of its own, so it gets this editor rather than the double
        /// editor above.
        /// </summary>
        public DoubleCollectionPropertyValueEditor()
        {
            InitializeComponent();
        }
    }

    [Export(typeof(PropertyValueEditor))]
    [SupportedPropertyType(typeof(string))]
    public partial class StringPropertyValueEditor : PropertyValueEditor
    {
        /// <summary>
        /// InitializeComponent loads the markup-defined content of each partial editor class, so
        /// the constructor adds no behaviour beyond that.
        /// </summary>
        public StringPropertyValueEditor()
        {
            InitializeComponent();
        }
    }

    [Export(typeof(PropertyValueEditor))]
    [SupportedPropertyType(typeof(ImageSource))]
    public partial class ImageSourcePropertyValueEditor : PropertyValueEditor
    {
        public ImageSourcePropertyValueEditor()
        {
            InitializeComponent();
        }
    }

    [Export(typeof(PropertyValueEditor))]
    [SupportedPropertyType(typeof(bool))]
    public partial class BooleanPropertyValueEditor : PropertyValueEditor
    {
        public BooleanPropertyValueEditor()
        {
            InitializeComponent();
        }
    }

    [Export(typeof(ConditionalPropertyValueEditor))]
    [SupportedPropertyType(typeof(Enum))]
    public partial class FlagsPropertyValueEditor : ConditionalPropertyValueEditor
    {
        public FlagsPropertyValueEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Matches only enums marked with FlagsAttribute: System.IO.FileAttributes gives true,
        /// while DayOfWeek and any non-enum type give false.
        /// </summary>
        public override bool SupportsPropertyType(Type t)
        {
            if (!t.IsEnum)
            {
                return false;
            }

            if (!Attribute.IsDefined(t, typeof(System.FlagsAttribute)))
            {
                return false;
            }
            return true;
        }
    }

    [Export(typeof(ConditionalPropertyValueEditor))]
    [SupportedPropertyType(typeof(Enum))]
    public partial class EnumPropertyValueEditor : ConditionalPropertyValueEditor
    {
        public EnumPropertyValueEditor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This is the exact complement of the flags test among enums, so every enum type is
        /// claimed by exactly one of the two conditional editors and no non-enum by either.
        /// </summary>
        public override bool SupportsPropertyType(Type t)
        {
            if (!t.IsEnum)
            {
                return false;
            }

            if (Attribute.IsDefined(t, typeof(System.FlagsAttribute)))
            {
                return false;
            }
            return true;
        }
    }

    [Export(typeof(PropertyValueEditor))]
    [SupportedPropertyType(typeof(System.Windows.Point))]
    public partial class PointPropertyValueEditor : PropertyValueEditor
    {
        public PointPropertyValueEditor()
        {
            InitializeComponent();
        }
    }

    [Export(typeof(PropertyValueEditor))]
    [SupportedPropertyType(typeof(System.Windows.Size))]
    public partial class SizePropertyValueEditor : PropertyValueEditor
    {
        public SizePropertyValueEditor()
        {
            InitializeComponent();
        }
    }

    [Export(typeof(PropertyValueEditor))]
    [SupportedPropertyType(typeof(Thickness))]
    public partial class ThicknessPropertyValueEditor : PropertyValueEditor
    {
        public ThicknessPropertyValueEditor()
        {
            InitializeComponent();
        }
    }

    [Export(typeof(PropertyValueEditor))]
    [SupportedPropertyType(typeof(System.Uri))]
    public partial class UriPropertyValueEditor : PropertyValueEditor
    {
        public UriPropertyValueEditor()
        {
            InitializeComponent();
        }
    }

    [Export(typeof(PropertyValueEditor))]
    [SupportedPropertyType(typeof(System.Windows.Media.FontFamily))]
    [SupportedPropertyType(typeof(System.Windows.FontWeight))]
    [SupportedPropertyType(typeof(System.Windows.FontStyle))]
    [SupportedPropertyType(typeof(System.Windows.FontStretch))]
    public partial class FontPropertyValueEditor : PropertyValueEditor
    {
        /// <summary>
        /// One editor serves four font-related types, so FontFamily, FontWeight, FontStyle and
        /// FontStretch properties all resolve to this class through the type-based collection.
        /// </summary>
        public FontPropertyValueEditor()
        {
            InitializeComponent();
        }
    }

    [Export(typeof(PropertyValueEditor))]
    [SupportedPropertyType(typeof(Transform))]
    public partial class TransformPropertyValueEditor : ExtendedPropertyValueEditor
    {
        /// <summary>
        /// Transform derives from ExtendedPropertyValueEditor like the brush editor, so the
        /// converter below can give its container ExtendedPinned once it has an
        /// ExtendedEditorTemplate.
        /// </summary>
        public TransformPropertyValueEditor()
        {
            InitializeComponent();
        }
    }

    /// <summary>
    /// Picks the container mode from the parent's editor. Only an ExtendedPropertyValueEditor with
    /// a non-null ExtendedEditorTemplate gives ExtendedPinned.
    /// </summary>
    public class PropertyValueToPropertyContainerEditModeConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Anything that is not a PropertyValue, including null, skips every check and gets
            // Inline.
            PropertyValue pv = value as PropertyValue;
            if (pv != null)
            {
                // The mode depends on the editor chosen for the owning property, not on the value
                // itself; with no editor assigned the result is Inline.
                if (pv.Parent.PropertyValueEditor != null)
                {
                    ExtendedPropertyValueEditor extendedEditor = pv.Parent.PropertyValueEditor as ExtendedPropertyValueEditor;

                    // An extended editor with no template still falls back to Inline.
                    if (extendedEditor != null && extendedEditor.ExtendedEditorTemplate != null)
                    {
                        return PropertyContainerEditMode.ExtendedPinned;
                    }
                }
            }

            return PropertyContainerEditMode.Inline;
        }

        /// <summary>
        /// Only the source-to-target direction is supported, so a binding that writes back through
        /// this converter throws NotSupportedException.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
