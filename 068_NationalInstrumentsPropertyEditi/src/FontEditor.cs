/*
 * Presents a combo box of choices for one kind of font setting and keeps its selection in step
 * with FontPropValue. Setting FontPropType refills the _infos list that serves as ItemsSource,
 * based on the type's name, and then reselects the item whose Value equals FontPropValue. Setting
 * FontPropValue alone only reselects. Picking an item writes its Value back into FontPropValue.
 * Stretch and weight values come from applying integer settings to a throwaway TextBlock and are
 * cached in static collections, which the constructor replaces with empty ones.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.Windows.Media;

namespace NationalInstruments.PropertyEditing.Design
{
    /// <summary>
    /// A specific editor for Fonts.  A <see cref="FontEditor"/> consists of
    /// a <see cref="ComboBox"/> that populates itself with the available
    /// values of a Font property based on the <see cref="FontPropType"/>
    /// property.  The <paramref name="FontPropType"/> supports setting and
    /// getting Font properties with the following types: FontWeight, FontStyle,
    /// FontStretch, and FontFamily.
    /// </summary>
    /// <include file='includes.xml' path='Comments/Comment[@Name="FontEditor"]/ClassDescription/*' />
    public partial class FontEditor : UserControl
    {
        /// <summary>
        /// Holds the EnumInfo items shown by the combo; InitComboBox clears and refills this same
        /// instance, so the combo follows through ItemsSource without being rebound.
        /// </summary>
        private ObservableCollection<EnumInfo> _infos;

        /// <summary>Identifies the <see cref="FontPropValue"/> dependency property.</summary>
        public static readonly DependencyProperty FontPropValueProperty =
            DependencyProperty.Register("FontPropValue",
                                        typeof(object),
                                        typeof(FontEditor),
                                        new PropertyMetadata((sender, e) =>
                                        {
                                            // Property-changed callbacks are static, so the owning
                                            // editor is recovered from sender, and any other
                                            // sender is ignored.
                                            var editor = sender as FontEditor;
                                            if (editor != null)
                                                editor.HandleFontPropValueChanged();
                                        }));

        /// <summary>Gets or sets the value of the currently bound Font parameter.</summary>
        /// <include file='includes.xml' path='Comments/Comment[@Name="FontEditor"]/FontPropValueDescription/*' />
        public object FontPropValue
        {
            get { return GetValue(FontPropValueProperty); }
            set { SetValue(FontPropValueProperty, value); }
        }

        private void HandleFontPropValueChanged()
        {
            UpdateComboBoxValue();
        }

        private void UpdateComboBoxValue()
        {
            // A null value clears the selection rather than leaving a stale item chosen.
            if (FontPropValue == null)
            {
                _Combo.SelectedItem = null;
                return;
            }

            // Selects the first item whose Value equals the current value. With no match, such as
            // a weight outside the nine generated ones, the previous selection stays as it was.
            foreach (var info in _Combo.Items)
            {
                var enumInfo = info as EnumInfo;
                if (enumInfo != null)
                {
                    if (enumInfo.Value.Equals(FontPropValue))
                    {
                        _Combo.SelectedItem = info;
                        break;
                    }
                }
            }
        }

        private static Collection<FontStretch> _stretches;
        private static Collection<FontWeight> _weights;

        /// <summary>
        /// Gets or sets the type of Font property currently being edited.
        /// </summary>
        /// <include file='includes.xml' path='Comments/Comment[@Name="FontEditor"]/FontPropTypeDescription/*' />
        public Type FontPropType
        {
            get { return (Type)GetValue(FontPropTypeProperty); }
            set { SetValue(FontPropTypeProperty, value); }
        }

        /// <summary>Identifies the <see cref="FontPropType"/> dependency property.</summary>
        public static readonly DependencyProperty FontPropTypeProperty =
            DependencyProperty.Register("FontPropType",
                                        typeof(Type),
                                        typeof(FontEditor),

                                        new PropertyMetadata((sender, e) =>
                                        {
                                            var editor = sender as FontEditor;
                                            if (editor != null)
                                                editor.OnEnumTypeChanged();
                                        }));

        /// <summary>
        /// Items must be rebuilt before the value is matched, because UpdateComboBoxValue only
        /// searches the items already in the combo.
        /// </summary>
        private void OnEnumTypeChanged()
        {
            InitComboBox();
            UpdateComboBoxValue();
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        private object GetPropertyAtIndex(int index, DependencyProperty prop)
        {
            // Builds a style that sets prop to the given integer, applies it to a new TextBlock,
            // and reads back what the property then holds. Callers cast the result to the
            // property's type.
            TextBlock tb = new TextBlock();
            Style style = new Style(typeof(TextBlock));
            Setter setter = new Setter(prop, index);
            style.Setters.Add(setter);
            tb.Style = style;

            return tb.GetValue(prop);
        }

        private void InitComboBox()
        {
            _infos.Clear();
            // With no type the list stays empty, and the match that follows finds nothing to
            // select.
            if (FontPropType == null)
                return;

            // The switch uses the type's simple name, so only these four names produce items; any
            // other type leaves the list empty.
            switch (FontPropType.Name)
            {
                case "FontStretch":
                    {
                        // Indexes 1 through 9 yield nine stretch values. Each is stored at
                        // position i - 1 the first time it is built and read from the cache
                        // afterwards.
                        for (int i = 1; i <= 9; i++)
                        {
                            FontStretch stretch;
                            if (_stretches.Count >= i)
                                stretch = _stretches[i - 1];
                            else
                            {
                                stretch = (FontStretch)(GetPropertyAtIndex(i, TextBlock.FontStretchProperty));
                                _stretches.Insert(i - 1, stretch);
                            }
                            _infos.Add(new EnumInfo(stretch.ToString(), stretch));
                        }
                        break;
                    }

                case "FontStyle":
                    {
                        // Only these two styles are offered.
                        _infos.Add(new EnumInfo(FontStyles.Italic.ToString(), FontStyles.Italic));
                        _infos.Add(new EnumInfo(FontStyles.Normal.ToString(), FontStyles.Normal));
                        break;
                    }

                case "FontWeight":
                    {
                        // Weights are requested at multiples of 100, so i = 1..9 asks for 100
                        // through 900; for example, i = 4 requests 400.
                        for (int i = 1; i <= 9; i++)
                        {
                            FontWeight weight;
                            if (_weights.Count > i)
                                weight = _weights[i - 1];
                            else
                            {
                                weight = (FontWeight)(GetPropertyAtIndex(i * 100, TextBlock.FontWeightProperty));
                                _weights.Insert(i - 1, weight);
                            }
                            _infos.Add(new EnumInfo(weight.ToString(), weight));
                        }
                        break;
                    }

                case "FontFamily":
                    {
                        // Adds one item per family in the system font collection, named by the
                        // family's string form.
                        var fonts = NationalInstruments.Windows.Media.Fonts.SystemFontFamilies;
                        foreach (FontFamily f in fonts)
                        {
                            _infos.Add(new EnumInfo(f.ToString(), f));
                        }
                        break;
                    }
            }
        }

        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var item = _Combo.SelectedItem as EnumInfo;
            // A cleared selection, such as after InitComboBox empties the list, writes nothing
            // back.
            if (item != null)
            {
                // Skips the write when the value already matches, as happens when
                // UpdateComboBoxValue selected this item from the current value.
                if (!object.Equals(item.Value, FontPropValue))
                {
                    this.FontPropValue = item.Value;
                }
            }
        }

        ///<summary>Initializes a new instance of the <see cref="FontEditor"/> class.</summary>
        /// <include file='includes.xml' path='Comments/Comment[@Name="FontEditor"]/Constructor/*' />
        public FontEditor()
        {
            InitializeComponent();
            // Items are displayed by their Name member, while their Value is what gets compared
            // and written.
            _Combo.DisplayMemberPath = "Name";
            _Combo.SelectionChanged += OnSelectionChanged;

            _infos = new ObservableCollection<EnumInfo>();
            _Combo.ItemsSource = _infos;
            // These static caches are replaced with empty collections each time an editor is
            // constructed, so stretch and weight values are generated again on the next type
            // change.
            _stretches = new Collection<FontStretch>();
            _weights = new Collection<FontWeight>();
        }
    }
}
