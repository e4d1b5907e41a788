/*
 * A WPF user control that remembers, for each document type, which filter tab was last selected
 * and restores it when that type is shown again, and sizes the tab control to fit its names.
 * AddFilterPage registers a type starting at tab 0, RefreshTabControl must be called with a
 * registered type, and the selection handler then stores each new tab index under that current
 * type. On load the control takes keyboard focus.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using NationalInstruments.Comparison.ViewModel;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.UI.View.Filter
{
   /// <summary>
   /// Interaction logic for DocumentFilterControl.xaml
   /// </summary>
   public partial class DocumentFilterControl : UserControl
   {
      #region Data
      /// <summary>
      /// Last selected tab index per registered type; entries start at 0 and are changed only by
      /// the selection handler.
      /// </summary>
      private readonly IDictionary<Type, int> _indexDictionary;
      /// <summary>
      /// Key under which selection changes are recorded; set by RefreshTabControl.
      /// </summary>
      private Type _currentType;
      #endregion

      #region Constructors
      public DocumentFilterControl()
      {
         InitializeComponent();
         // Needed so the Focus call in the Loaded handler can succeed.
         Focusable = true;
         _indexDictionary = new Dictionary<Type, int>();
         Loaded += DocumentFilterControl_Loaded;
      }
      #endregion

      #region Public Functions
      public void AddFilterPage(Type type)
      {
         //Check if key is not already present
         if (_indexDictionary.ContainsKey(type))
         {
            // A repeated registration is ignored, so the remembered index is not reset to 0.
            return;
         }
         _indexDictionary.Add(type, 0);
      }

      public void RefreshTabControl(Type type, IEnumerable<CategoryFilterViewModel> categoryFilterList)
      {
         // Assigned before SelectedIndex, because changing the selection raises SelectionChanged,
         // which writes the index back under this type; the indexer throws KeyNotFoundException
         // for an unregistered type.
         _currentType = type;
         FiltersTabControl.SelectedIndex = _indexDictionary[type];
         FiltersTabControl.Width = CalculateTabControlWidth(categoryFilterList);
      }
      #endregion

      #region Event Handlers
      /// <summary>
      /// Updates diction for remembering current tab index upon reselect
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void FiltersTabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
      {
         // An index of -1 means no tab is selected, so the last real index is kept.
         if (FiltersTabControl.SelectedIndex != -1)
         {
            _indexDictionary[_currentType] = FiltersTabControl.SelectedIndex;
         }
      }

      private void DocumentFilterControl_Loaded(object sender, RoutedEventArgs e)
      {
         Focus(); //Upon load we want to focus on this control so that copy pasting works as expected
      }
        #endregion

        #region Private Utility Functions

        private double CalculateTabControlWidth(IEnumerable<CategoryFilterViewModel> categoryFilterList)
        {
            double categoryWidth = 0.0;
            double maxFilterWidth = 0.0;

            foreach (var categoryFilter in categoryFilterList)
            {
                // Measured in the tab control's own font family and size, so the width follows its
                // font.
                var formattedText = new FormattedText(categoryFilter.FilterDisplayName, CultureInfo.CurrentCulture, FlowDirection.LeftToRight, new Typeface(FiltersTabControl.FontFamily.ToString()), FiltersTabControl.FontSize, Brushes.Black, null, TextOptions.GetTextFormattingMode(FiltersTabControl));
                categoryWidth = Math.Max(formattedText.Width, categoryWidth);

                foreach (var filter in categoryFilter.ContentFilters)
                {
                    var fText = new FormattedText(filter.FilterDisplayName, CultureInfo.CurrentCulture, FlowDirection.LeftToRight, new Typeface(FiltersTabControl.FontFamily.ToString()), FiltersTabControl.FontSize, Brushes.Black, null, TextOptions.GetTextFormattingMode(FiltersTabControl));
                    maxFilterWidth = Math.Max(fText.Width, maxFilterWidth);
                }
            }
            // Widest category name plus widest filter name across all categories, e.g. 80 and 120
            // give 275; an empty list gives 75.
            return categoryWidth + maxFilterWidth + 75.0; //75 to give extra room for checkbox and little labview design control
        }

        #endregion
    }
}
