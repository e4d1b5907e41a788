using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.ThemeEditor.SourceModel;

namespace NationalInstruments.ThemeEditor.Design
{
    // Written new (declared in no part; made by ThemeEditorEditControl for the definition it edits): the theme editor's
    // view model. It lists the theme's brushes as colour items, narrows the list to the colours the previewer's
    // selection uses (Filter) and writes an item's edited brush back into its theme brush.

    /// <summary>
    /// The view model of a theme being edited: its name and its colours.
    /// </summary>
    public class ThemeEditorViewModel : ViewModelBase, IViewModel
    {
        private readonly ThemeEditorDefinition _definition;
        private readonly ObservableCollection<ThemeColorItem> _colors = new ObservableCollection<ThemeColorItem>();
        private readonly ObservableCollection<ThemeColorItem> _visibleColors = new ObservableCollection<ThemeColorItem>();
        private HashSet<string> _filter;

        /// <summary>Initializes a new instance of the <see cref="ThemeEditorViewModel"/> class.</summary>
        /// <param name="host">The composition host of the editor.</param>
        /// <param name="definition">The theme definition edited.</param>
        public ThemeEditorViewModel(ICompositionHost host, ThemeEditorDefinition definition)
        {
            Host = host;
            _definition = definition;
            BrushUpdated = new RelayCommand(parameter => UpdateBrush(parameter as ThemeColorItem));
            foreach (var themeBrush in Theme?.ThemeBrushes ?? Enumerable.Empty<ThemeBrush>())
            {
                _colors.Add(new ThemeColorItem
                {
                    ColorName = themeBrush.DisplayName ?? themeBrush.PropertyName,
                    ColorKey = themeBrush.PropertyName,
                    ColorValue = themeBrush.Value?.ToBrush(),
                    BrushUpdated = BrushUpdated
                });
            }
            Filter(null);
        }

        /// <summary>Gets the composition host of the editor.</summary>
        public ICompositionHost Host { get; }

        /// <inheritdoc />
        public object Model => _definition;

        /// <inheritdoc />
        public IViewModel ParentViewModel => null;

        /// <summary>Gets the command that writes an edited colour item's brush into the theme.</summary>
        public ICommand BrushUpdated { get; }

        /// <summary>Gets all colours of the theme.</summary>
        public IEnumerable<ThemeColorItem> Colors => _colors;

        /// <summary>Gets the colours the editor lists: those of the current filter.</summary>
        public ObservableCollection<ThemeColorItem> VisibleColors => _visibleColors;

        /// <summary>Gets or sets the name of the theme.</summary>
        public string ThemeName
        {
            get { return Theme?.ThemeName; }
            set
            {
                if (Theme != null && value != ThemeName)
                {
                    _definition.TransactionManager.Transact("Rename theme", TransactionPurpose.User, () => Theme.ThemeName = value);
                    NotifyPropertyChanged();
                }
            }
        }

        private ThemeSet Theme => _definition?.Theme;

        /// <summary>
        /// Lists only the colours named, or all colours when no names are given. A name stands for the colour of that
        /// key and for the colours of its group (the keys it begins, before an underscore: "border" for "border_pressed").
        /// </summary>
        /// <param name="colorNames">The names of the colours to list, or null for all.</param>
        public void Filter(IEnumerable<string> colorNames)
        {
            _filter = colorNames == null ? null : new HashSet<string>(colorNames);
            _visibleColors.Clear();
            foreach (var item in _colors.Where(IsVisible))
            {
                _visibleColors.Add(item);
            }
        }

        /// <summary>Releases the colour items.</summary>
        public void CleanUp()
        {
            _visibleColors.Clear();
            _colors.Clear();
        }

        private bool IsVisible(ThemeColorItem item)
        {
            if (_filter == null || _filter.Count == 0)
            {
                return true;
            }
            var key = item.ColorKey ?? string.Empty;
            var separator = key.IndexOf('_');
            return _filter.Contains(key) || (separator > 0 && _filter.Contains(key.Substring(0, separator)));
        }

        private void UpdateBrush(ThemeColorItem item)
        {
            var themeBrush = Theme?.ThemeBrushes.FirstOrDefault(brush => brush.PropertyName == item?.ColorKey);
            if (themeBrush == null || item.ColorValue == null)
            {
                return;
            }
            var value = SMBrush.FromBrush(item.ColorValue);
            _definition.TransactionManager.Transact("Change theme color", TransactionPurpose.User, () => themeBrush.Value = value);
        }
    }
}
