/*
 * Shared command visual factories and layouts for the distribution document: text boxes, a choice
 * combo box, a two-column grid row and the group header buttons. Most are wrapped in Lazy<T>, so
 * each one is built on first access and the same shared instance is returned after that. The
 * package name and description text box factories are built eagerly when the type initializes. The
 * 20-unit margin supplies both the bottom spacing of the editors and the width of the grid gutter.
 */
namespace NationalInstruments.ComponentEditor.Design
{
  #region Using Directives

  using System;
  using System.Windows;
  using System.Windows.Controls;
  using NationalInstruments.ContextualHelp;
  using NationalInstruments.Core;
  using NationalInstruments.Design;
  using NationalInstruments.Shell;

  #endregion

  /// <summary>
  /// These <see cref="ICommandVisualFactory"/> are used by the DistributionDialog.
  /// </summary>
  public static class DistributionVisualFactories
  {
    #region Private Fields

    /// <summary>
    /// The class used by DistributionGroupHeaderCommandButtonWithText.
    /// </summary>
    private class ButtonLabelWithBorderVisualFactory : ShellToolBarButtonVisualFactory
    {
      #region Constructors

      public ButtonLabelWithBorderVisualFactory()
      {
        ShowContentLabel = true;
        Padding = new SMThickness(6, 4, 6, 4);
        Margin = new SMThickness(2, 0, 2, 0);
        // TryFindResource returns null when the key is not found, and the as-cast then leaves
        // Style null. This runs on the first read of DistributionGroupHeaderButtonWithText, so
        // Application.Current must exist by then.
        Style = Application.Current.TryFindResource(DistributionGroupHeaderCommandButtonWithBorderStyle) as Style;
        // The tooltip title is not taken from the command; SetupInfoTip instead sets
        // description-only mode before the base setup runs.
        InitializeToolTipTitleFromCommand = false;
      }

      #endregion

      #region Protected Methods

      protected override void SetupInfoTip(ICommandEx command, PlatformVisual visual)
      {
        InfoTipProvider.SetShowDescriptionOnly(visual, true);
        base.SetupInfoTip(command, visual);
      }

      #endregion
    }
    #endregion

    #region Private Fields/Properties

    /// <summary>
    /// ComponentResourceKey equality uses the type and the resource id, so this key matches a style
    /// registered with the same pair in a theme dictionary.
    /// </summary>
    static readonly Lazy<ComponentResourceKey> _distributionGroupHeaderCommandButtonWithBorderStyle =
      new Lazy<ComponentResourceKey>(() => new ComponentResourceKey(typeof(DistributionVisualFactories),
        "DistributionGroupHeaderCommandButtonWithBorder"));

    static ComponentResourceKey DistributionGroupHeaderCommandButtonWithBorderStyle
    {
      get { return _distributionGroupHeaderCommandButtonWithBorderStyle.Value; }
    }

    /// <summary>
    /// Defines a visual factory that contains a Border and Icons + Labels for ShellToolBarButton.
    /// </summary>
    static readonly Lazy<ButtonLabelWithBorderVisualFactory> _distributionGroupHeaderCommandButtonWithTextFactory =
      new Lazy<ButtonLabelWithBorderVisualFactory>(() => new ButtonLabelWithBorderVisualFactory());

    /// <summary>
    /// Defines a visual factory for ShellToolBarButton that only shows Icons for Buttons without labels.
    /// </summary>
    static readonly Lazy<ShellToolBarButtonVisualFactory> _distributionGroupHeaderCommandButtonWithoutTextFactory =
      new Lazy<ShellToolBarButtonVisualFactory>(() => new ShellToolBarButtonVisualFactory
      {
        ShowContentLabel = false,
        Margin = new SMThickness(2, 0, 2, 0)
      });

    /// <summary>
    /// Defines a visual factory for the last ShellToolBarButton that only shows Icons for Buttons without labels.
    /// </summary>
    static readonly Lazy<ShellToolBarButtonVisualFactory> _distributionGroupHeaderLastCommandButtonWithoutTextFactory =
      new Lazy<ShellToolBarButtonVisualFactory>(() => new ShellToolBarButtonVisualFactory
      {
        ShowContentLabel = false,
        Margin = new SMThickness(13, 0, 0, 0)
      });

    /// <summary>
    /// Static initializers run in textual order, so this value and LabelMargin must stay above the
    /// eagerly built text box factories that read them. If they were moved below, those factories
    /// would see 0 and a default Thickness.
    /// </summary>
    public static readonly int DistributionMargin = 20;

    public static readonly Thickness LabelMargin = new Thickness(0, 0, 0, 5);

    #endregion

    #region Public Fields/Properties

    /// <summary>
    /// This differs from the read-only factory below only in IsReadOnly. Both omit the label and
    /// add a 20-unit bottom margin.
    /// </summary>
    public static readonly ICommandVisualFactory PackageNameTextBoxFactoryForDistributionGroup =
    new TextBoxFactory
    {
      IsReadOnly = false,
      SelectOnFocus = true,
      CreateLabel = false,
      Margin = new Thickness(0, 0, 0, DistributionMargin)
    };

    public static readonly ICommandVisualFactory ReadOnlyPackageNameTextBoxFactoryForDistributionGroup =
    new TextBoxFactory
    {
      IsReadOnly = true,
      SelectOnFocus = true,
      CreateLabel = false,
      Margin = new Thickness(0, 0, 0, DistributionMargin)
    };

    /// <summary>
    /// At a fixed height of 54, the label sits above the box with a 5-unit gap and the box keeps
    /// the shared 20-unit bottom spacing.
    /// </summary>
    public static readonly ICommandVisualFactory DescriptionTextBoxFactoryForDistributionGroup =
    new TextBoxFactory
    {
      IsReadOnly = false,
      SelectOnFocus = true,
      Height = 54,
      LabelOrientation = Orientation.Vertical,
      Margin = new Thickness(0, 0, 0, DistributionMargin),
      LabelMargin = LabelMargin
    };

    public static ICommandVisualFactory DistributionGroupChoiceComboBox
    {
      get { return _distributionGroupChoiceComboBoxInstance.Value; }
    }
    /// <summary>
    /// This field is declared after the property that reads it. That is harmless because the lambda
    /// does not run until the first read of Value, after all static fields are set.
    /// </summary>
    private static readonly Lazy<ChoiceComboBoxFactory> _distributionGroupChoiceComboBoxInstance =
      new Lazy<ChoiceComboBoxFactory>(() => new ChoiceComboBoxFactory
      {
        CreateLabel = true,
        LabelOrientation = Orientation.Vertical,
        Margin = new Thickness (0,0,0, DistributionMargin),
        LabelMargin = LabelMargin
      });

    public static ICommandVisualFactory DistributionGroupTextBox
    {
      get { return _distributionGroupTextBoxInstance.Value; }
    }
    private static readonly Lazy<TextBoxFactory> _distributionGroupTextBoxInstance =
      new Lazy<TextBoxFactory>(() => new TextBoxFactory
      {
        CreateLabel = true,
        LabelOrientation = Orientation.Vertical,
        Margin = new Thickness(0, 0, 0, DistributionMargin),
        LabelMargin = LabelMargin
      });

    /// <summary>
    /// Gets the visual factory for the row 3 of the distribution document when there are 2 distribution groups.
    /// </summary>
    public static ICommandVisualLayoutFactory DistributionGroupDoubleColumnRow
    {
      get { return _distributionGroupDoubleColumnRowInstance.Value; }
    }
    /// <summary>
    /// Two equal star columns sit on either side of a 20-pixel gutter in a single auto-height row.
    /// At a width of 420 pixels, each side gets (420 - 20) / 2 = 200. The children at 0,0 and 0,2
    /// leave the middle gutter column empty.
    /// </summary>
    private static readonly Lazy<GridLayoutFactory> _distributionGroupDoubleColumnRowInstance =
      new Lazy<GridLayoutFactory>(() => new GridLayoutFactory
      {
        ColumnDefinitions = new[]
                            {
                              new ColumnDefinition { Width = new GridLength(1d,GridUnitType.Star) },
                              new ColumnDefinition { Width = new GridLength(DistributionMargin,GridUnitType.Pixel) },
                              new ColumnDefinition { Width = new GridLength(1d,GridUnitType.Star) },
                            },
        RowDefinitions = new[]
                         {
                           new RowDefinition { Height = new GridLength(1d,GridUnitType.Auto) },
                         },
        ChildrenDefinition = new[]
                             {
                               new GridLayoutFactoryChild(0, 0),
                               new GridLayoutFactoryChild(0, 2),
                             }
      });

    /// <summary>
    /// Defines a visual factory that contains a Button and Icon with labels for DistributionGroupHeader.
    /// </summary>
    public static ICommandVisualFactory DistributionGroupHeaderButtonWithText
    {
      // This returns the same lazily created bordered factory, with labels shown and padding of 6
      // by 4, on every read.
      get { return _distributionGroupHeaderCommandButtonWithTextFactory.Value; }
    }

    /// <summary>
    /// Defines a visual factory that contains a Button and Icon without labels for DistributionGroupHeader.
    /// </summary>
    public static ICommandVisualFactory DistributionGroupHeaderButtonWithoutText
    {
      // This icon-only factory puts 2 units of margin on each side of every button.
      get { return _distributionGroupHeaderCommandButtonWithoutTextFactory.Value; }
    }

    /// <summary>
    /// Defines a visual factory that contains a Button and Icon without labels for DistributionGroupHeader.
    /// </summary>
    internal static ICommandVisualFactory DistributionGroupHeaderLastButtonWithoutText
    {
      // This icon-only factory has a 13-unit left margin and no right margin, which sets the last
      // header button further apart from the buttons before it.
      get { return _distributionGroupHeaderLastCommandButtonWithoutTextFactory.Value; }
    }

    #endregion
  }
}
