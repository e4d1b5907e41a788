/*
 * Builds the text-code editor's status bar content in code and exposes it as one flat item list
 * for binding. OnApplyTemplate takes the view model from DataContext and the template's status bar
 * part, then creates the default groups once: an overwrite-mode indicator, editable caret column
 * and line boxes with a total-lines readout, and a stretching filler. Language-specific groups are
 * appended to the same list. The caret boxes are StatusBarTextBox instances that bind two-way to
 * caret properties and attach a line or column validation rule. InvertNumberLinesToWidth widens
 * the line box as the line count grows.
 */
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Restricted.TextCode.Design.Internal;
using NationalInstruments.TextCode.Resources;
using QuaneniaSoftware.Text;
using System.ComponentModel;
using System.Globalization;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Data;

namespace NationalInstruments.TextCode.Design
{
  /// <summary>
  /// Implementation of the <see cref="StatusBar"/> for the Text Code Editor.
  /// </summary>
  [TemplatePart(Name = StatusBarPartName, Type = typeof(StatusBar))]
  public class StatusBarControl : Control
  {
    #region Statics

    static StatusBarControl()
    {
      // Points the default style key at this type so the theme style, whose template must supply
      // PART_StatusBar, is applied.
      System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(StatusBarControl), new FrameworkPropertyMetadata(typeof(StatusBarControl)));
    }

    #endregion

    #region Private Fields

    private const string StatusBarPartName = "PART_StatusBar";
    /// <summary>
    /// These names are set as the Name of the elements created in SetDefaultStatusBarItems; the
    /// column and line names go through StatusBarTextBox.
    /// </summary>
    internal const string OverwriteModeControlPartName = "PART_OverwriteModeTextBlock";
    internal const string CurrentCaretColumnPartName = "PART_CurrentColumnTextBox";
    internal const string CurrentCaretLinePartName = "PART_CurrentLineTextBox";
    internal const string TotalLinesPartName = "PART_TotalLinesTextBlock";

    private StatusBar _statusBar;
    /// <summary>
    /// List order is display order: the default groups come first, then any language-specific
    /// groups in the order they were added.
    /// </summary>
    private List<StatusBarItemGroup> _statusBarItemGroups = new List<StatusBarItemGroup>();
    private const double MinLeftMarginForFirstItem = 5;
    private const double WidthOverwriteModeGroup = 30;
    private TextCodeDocumentViewModel _textCodeDocumentViewModel;
    /// <summary>
    /// Besides being the focus target, a non-null value marks that the default items have already
    /// been built.
    /// </summary>
    private StatusBarTextBox _textBoxCurrentLine;
    #endregion

    /// <summary>
    /// Gets the items shown in the status bar.
    /// </summary>
    [Bindable(true)]
    public IEnumerable<UIElement> StatusBarItems
    {
      // Each read also adjusts the first item: its left margin is raised to at least 5, so -3
      // becomes 5 and 10 stays 10. Only a Control is changed; a TextBlock first item is left as
      // is. SelectMany is lazy, so enumeration sees the groups present at that time.
      get
      {
        var firstItemGroup = _statusBarItemGroups.FirstOrDefault();
        //Only the first item of the first group can have a negative margin
        if (firstItemGroup != null)
        {
          var firstItem = firstItemGroup.Items.FirstOrDefault() as Control;
          if (firstItem != null)
          {
            var margin = firstItem.Margin;
            margin.Left = Math.Max(margin.Left, MinLeftMarginForFirstItem);
            firstItem.Margin = margin;
          }
        }
        //Show all the item groups
        return _statusBarItemGroups.SelectMany(itemGroup => itemGroup.Items);
      }
    }

    #region Public/Protected Methods

    /// <summary>
    /// Perform assigning <see cref="TextCodeDocumentViewModel"/> after its applied to the View in MVVM pattern.
    /// </summary>
    public override void OnApplyTemplate()
    {
      base.OnApplyTemplate();
      // Read once per template application; if DataContext is not a TextCodeDocumentViewModel the
      // field becomes null.
      _textCodeDocumentViewModel = DataContext as TextCodeDocumentViewModel;
      _statusBar = GetTemplateChild(StatusBarPartName) as StatusBar;
      // Guards against adding a second set of default groups when the template is applied again.
      if (_textBoxCurrentLine == null)
        SetDefaultStatusBarItems();
    }

    /// <summary>
    /// Called before the KeyDown event occurs.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">A KeyEventArgs that contains the event data.</param>
    private void OnKeyDownHandler(object sender, KeyEventArgs e)
    {
      // Return and Escape only move focus back to the active editor view; the event is not marked
      // handled.
      if (e.Key == Key.Return || e.Key == Key.Escape)
      {
        var editorView = _textCodeDocumentViewModel.ActiveEditorView;
        if (editorView == null)
          return;
        editorView.Focus();
      }
    }

    /// <summary>
    /// Called when overwrite mode double clicked
    /// </summary>
    /// <param name="sender">sender</param>
    /// <param name="mouseButtonEventArgs">event args</param>
    private void OnOverwriteModeMouseLeftButtonDown(object sender, MouseButtonEventArgs mouseButtonEventArgs)
    {
      // Only a double click toggles the mode; single clicks are ignored, and nothing happens
      // without a view model and active editor view.
      if (mouseButtonEventArgs.ClickCount == 2)
      {
        if (_textCodeDocumentViewModel == null || _textCodeDocumentViewModel.ActiveEditorView == null)
          return;
        //Toggle overwrite mode.
        var existingOverwriteMode = _textCodeDocumentViewModel.ActiveEditorView.SyntaxEditor.IsOverwriteModeActive;
        _textCodeDocumentViewModel.ActiveEditorView.SyntaxEditor.IsOverwriteModeActive = !existingOverwriteMode;
      }
    }

    #endregion

    /// <summary>
    /// Sets the default status bar items.
    /// </summary>
    private void SetDefaultStatusBarItems()
    {
      var groupOverwriteMode = new StatusBarItemGroup(false, false);
      var overwriteModeTextBlock = new TextBlock()
      {
        MinWidth = WidthOverwriteModeGroup,
        Name = OverwriteModeControlPartName
      };
      // The binding has no explicit source, so it resolves DisplayOverwriteMode against the
      // DataContext the text block inherits.
      overwriteModeTextBlock.SetBinding(TextBlock.TextProperty, new Binding()
      {
        Path = new PropertyPath("DisplayOverwriteMode"),
        Mode = BindingMode.OneWay,
        UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
      });
      overwriteModeTextBlock.MouseLeftButtonDown += OnOverwriteModeMouseLeftButtonDown;
      groupOverwriteMode.AddItem(overwriteModeTextBlock);

      // Items in this group appear in the order added: column box, column label, total lines, "/
      // ", line box, line label.
      var groupCurrentLineColumn = new StatusBarItemGroup(true, false);
      var textBoxCurrentColumn = new StatusBarTextBox(NationalInstruments.Core.LocalizationHelpers.NotLocalized(CurrentCaretColumnPartName),
        NationalInstruments.Core.LocalizationHelpers.NotLocalized("CurrentCaretColumn"));
      textBoxCurrentColumn.MinWidth = WidthOverwriteModeGroup;
      textBoxCurrentColumn.KeyDown += OnKeyDownHandler;
      groupCurrentLineColumn.AddItem(textBoxCurrentColumn);

      groupCurrentLineColumn.AddItem(new Label()
      {
        Content = TextCodeStrings.CurrentColumnStatusBar,
        Margin = new Thickness(20, 0, 0, 0),
        Padding = new Thickness(0)
      });

      var textBlockTotalLines = new TextBlock()
      {
        Padding = new Thickness(0),
        Name = TotalLinesPartName
      };
      textBlockTotalLines.SetBinding(TextBlock.TextProperty, new Binding()
      {
        Path = new PropertyPath("TotalLines"),
        Mode = BindingMode.OneWay,
        UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged
      });
      groupCurrentLineColumn.AddItem(textBlockTotalLines);
      groupCurrentLineColumn.AddItem(new TextBlock()
      {
        Text = "/ ",
        Padding = new Thickness(0)
      });

      _textBoxCurrentLine = new StatusBarTextBox(NationalInstruments.Core.LocalizationHelpers.NotLocalized(CurrentCaretLinePartName),
        NationalInstruments.Core.LocalizationHelpers.NotLocalized("CurrentCaretLine"))
      {
        HorizontalContentAlignment = HorizontalAlignment.Right
      };
      // MinWidth follows TotalLines through the converter, so the line box is wide enough for as
      // many digits as the total line count has.
      _textBoxCurrentLine.SetBinding(TextBox.MinWidthProperty, new Binding()
      {
        Path = new PropertyPath("TotalLines"),
        UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
        Converter = new InvertNumberLinesToWidth(), //To make sure the textbox is wide enough for all digits in the textblock total lines
      });
      _textBoxCurrentLine.KeyDown += OnKeyDownHandler;
      groupCurrentLineColumn.AddItem(_textBoxCurrentLine);
      groupCurrentLineColumn.AddItem(new Label()
      {
        Content = TextCodeStrings.CurrentLineStatusBar,
        Padding = new Thickness(0)
      });

      // Holds a single empty label set to stretch horizontally.
      var editorPaneGroup = new StatusBarItemGroup(true, false);
      editorPaneGroup.AddItem(new Label
      {
        Content = string.Empty,
        HorizontalAlignment = HorizontalAlignment.Stretch,
        HorizontalContentAlignment = HorizontalAlignment.Stretch
      });
      _statusBarItemGroups.Add(groupOverwriteMode);
      _statusBarItemGroups.Add(groupCurrentLineColumn);
      _statusBarItemGroups.Add(editorPaneGroup);
    }

    /// <summary>
    /// If this runs before the template is applied, these groups end up ahead of the default ones,
    /// because the defaults are added in OnApplyTemplate.
    /// </summary>
    internal void AddLanguageSpecificStatusBarItemGroups(IEnumerable<StatusBarItemGroup> languageSpecificStatusBarItemGroups)
    {
      foreach (var itemGroup in languageSpecificStatusBarItemGroups)
      {
        _statusBarItemGroups.Add(itemGroup);
      }
    }

    /// <summary>
    /// Does nothing until the defaults exist; SelectAll lets the user type a line number that
    /// replaces the current one.
    /// </summary>
    internal void FocusCurrentLineBox()
    {
      if (_textBoxCurrentLine != null)
      {
        _textBoxCurrentLine.Focus();
        _textBoxCurrentLine.SelectAll();
      }
    }
  }

  internal class StatusBarTextBox : TextBox
  {
    private string _bindingProperty = string.Empty;

    /// <summary>
    /// partName becomes the element Name; bindingProperty is the view-model property path bound in
    /// OnApplyTemplate.
    /// </summary>
    internal StatusBarTextBox(string partName, string bindingProperty) : base()
    {
      Name = partName;
      _bindingProperty = bindingProperty;
    }

    public override void OnApplyTemplate()
    {
      base.OnApplyTemplate();

      // Looked up by resource key each time the template is applied; FindResource throws if the
      // key cannot be found.
      Style statusBarTextBoxStyle = FindResource("StatusBarTextBoxStyle") as Style;
      Style = statusBarTextBoxStyle;

      // With an empty binding property the box gets neither a binding nor a validation rule.
      if (!string.IsNullOrEmpty(_bindingProperty))
      {
        Binding textBinding = new Binding()
        {
          Path = new PropertyPath(_bindingProperty),
          Mode = BindingMode.TwoWay,
          UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
        };
        this.SetBinding(TextBox.TextProperty, textBinding);
        var platformVisual = new PlatformVisual(this);
        //These apply validation rule which checks line and column input my user
        if ("CurrentCaretLine" == _bindingProperty)
          TextCodeCaretPositionValidationRule.AddTextCodeCaretPositionValidationRuleToVisual(platformVisual, CaretPositionKind.Line);
        else if ("CurrentCaretColumn" == _bindingProperty)
          TextCodeCaretPositionValidationRule.AddTextCodeCaretPositionValidationRuleToVisual(platformVisual, CaretPositionKind.Column);
      }
    }

    protected override void OnGotFocus(RoutedEventArgs e)
    {
      // Selecting everything on focus makes typed digits replace the existing value.
      SelectAll();
      base.OnGotFocus(e);
    }
  }

  internal class InvertNumberLinesToWidth : IValueConverter
  {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // this 6px width should allow the character ' ' appears in text box
      const int unitSpace = 6;
      // number of total characters when text box is empty
      const int minCharacters = 8;
      // The value must be a boxed int; any other type makes the cast throw.
      var totalLines = (int)value;
      // count each digit of the total lines number
      if (totalLines != 0)
      {
        // Zero takes the other branch because Log10(0) is negative infinity; Abs keeps negative
        // counts from producing NaN. For example, 250 gives Log10 of about 2.4, floor 2, plus 1 is
        // 3 digits, so the width is 8 + 6 * 3 = 26.
        var numberOfDigits = Math.Log10(Math.Abs(totalLines));
        return minCharacters + unitSpace * ((int)Math.Floor(numberOfDigits) + 1);
      }
      else
      {
        // Zero is treated as one digit: 8 + 6 = 14.
        return minCharacters + unitSpace;
      }
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // ConvertBack repeats the forward conversion on the incoming value.
      return Convert(value, targetType, parameter, culture);
    }
  }
}
