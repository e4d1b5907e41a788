/*
 * Supplies shared visual factories and layout constants for the distribution editing UI: text
 * boxes, a choice combo box, a two-column grid layout and toolbar buttons for group headers.
 * Everything uses the 20-unit DistributionMargin for bottom spacing and the 5-unit LabelMargin
 * under labels. The text box factories are built eagerly in static fields, and the rest are held
 * in Lazy instances that are created on first access of their property and then shared by every
 * caller. The bordered header button looks up its style from application resources when it is
 * first created.
 */
using System;
using System.Windows;
using NationalInstruments.ContextualHelp;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    public static class DistributionVisualFactories
    {
        /// <summary>
        /// Static initializers run in textual order, so this and LabelMargin must stay above the
        /// factories that read them; moved below, those factories would see 0 and a zero Thickness.
        /// </summary>
        public static readonly int DistributionMargin = 20;

        public static readonly Thickness LabelMargin = new Thickness(0, 0, 0, 5);

        internal static ICommandVisualFactory DistributionGroupChoiceComboBox => _distributionGroupChoiceComboBoxInstance.Value;

        internal static ICommandVisualFactory DistributionGroupTextBox => _distributionGroupTextBoxInstance.Value;

        /// <summary>
        /// Returns the same shared grid layout instance as DistributionGroupDoubleColumnRow.
        /// </summary>
        public static ICommandVisualLayoutFactory DistributionInformationGroup => DistributionGroupDoubleColumnRow;

        internal static ICommandVisualLayoutFactory DistributionGroupDoubleColumnRow => _distributionGroupDoubleColumnRowInstance.Value;

        /// <summary>
        /// Resource key used to look up the bordered header button style.
        /// </summary>
        private static ComponentResourceKey DistributionGroupHeaderCommandButtonWithBorderStyle => _distributionGroupHeaderCommandButtonWithBorderStyle.Value;

        internal static ICommandVisualFactory DistributionGroupHeaderButtonWithText => _distributionGroupHeaderCommandButtonWithTextFactory.Value;

        internal static ICommandVisualFactory DistributionGroupHeaderButtonWithoutText => _distributionGroupHeaderCommandButtonWithoutTextFactory.Value;

        internal static ICommandVisualFactory DistributionGroupHeaderLastButtonWithoutText => _distributionGroupHeaderLastCommandButtonWithoutTextFactory.Value;

        /// <summary>
        /// Editable, selects its text on focus, has no label, and leaves DistributionMargin below.
        /// </summary>
        public static readonly ICommandVisualFactory PackageNameTextBoxFactoryForDistributionGroup = new TextBoxFactory()
        {
            IsReadOnly = false,
                SelectOnFocus = true,
                CreateLabel = false,
                Margin = new Thickness(0, 0, 0, DistributionMargin)
        };

        /// <summary>
        /// Same as the editable package name box except that it is read-only.
        /// </summary>
        public static readonly ICommandVisualFactory ReadOnlyPackageNameTextBoxFactoryForDistributionGroup = new TextBoxFactory()
        {
            IsReadOnly = true,
                SelectOnFocus = true,
                CreateLabel = false,
                Margin = new Thickness(0, 0, 0, DistributionMargin)
        };

        /// <summary>
        /// Fixed height of 54 with a label above the box, separated from it by LabelMargin.
        /// </summary>
        public static readonly ICommandVisualFactory DescriptionTextBoxFactoryForDistributionGroup = new TextBoxFactory()
        {
            IsReadOnly = false,
                SelectOnFocus = true,
                Height = 54,
                LabelOrientation = Orientation.Vertical,
                Margin = new Thickness(0, 0, 0, DistributionMargin),
                LabelMargin = LabelMargin
        };

        private static readonly Lazy<ChoiceComboBoxFactory> _distributionGroupChoiceComboBoxInstance =
            new Lazy<ChoiceComboBoxFactory>(() => new ChoiceComboBoxFactory
            {
                CreateLabel = true,
                LabelOrientation = Orientation.Vertical,
                Margin = new Thickness() { Bottom = DistributionMargin },
                LabelMargin = LabelMargin
            });

        private static readonly Lazy<NationalInstruments.Design.TextBoxFactory> _distributionGroupTextBoxInstance =
            new Lazy<NationalInstruments.Design.TextBoxFactory>(() => new NationalInstruments.Design.TextBoxFactory
            {
                CreateLabel = true,
                LabelOrientation = Orientation.Vertical,
                Margin = new Thickness() { Bottom = DistributionMargin },
                LabelMargin = LabelMargin
            });

        /// <summary>
        /// Layout with two equal star columns separated by a fixed DistributionMargin-pixel column
        /// and one auto-height row; the two children use indices (0,0) and (0,2), skipping index 1,
        /// the gap column.
        /// </summary>
        private static readonly Lazy<GridLayoutFactory> _distributionGroupDoubleColumnRowInstance =
            new Lazy<GridLayoutFactory>(() => new GridLayoutFactory()
            {
                ColumnDefinitions = new[]
                {
                    new ColumnDefinition()
                    {
                        Width = new GridLength(1d, GridUnitType.Star)
                    },
                    new ColumnDefinition()
                    {
                        Width = new GridLength(DistributionMargin, GridUnitType.Pixel)
                    },
                    new ColumnDefinition()
                    {
                        Width = new GridLength(1d, GridUnitType.Star)
                    }
                },
                RowDefinitions = new[]
                {
                    new RowDefinition()
                    {
                        Height = new GridLength(1d, GridUnitType.Auto)
                    }
                },
                ChildrenDefinition = new GridLayoutFactoryChild[]
                {
                    new GridLayoutFactoryChild(0, 0),
                    new GridLayoutFactoryChild(0, 2)
                }
            });

        private static readonly Lazy<ComponentResourceKey> _distributionGroupHeaderCommandButtonWithBorderStyle =
            new Lazy<ComponentResourceKey>(() => new ComponentResourceKey(typeof(DistributionVisualFactories), "DistributionGroupHeaderCommandButtonWithBorder"));
        /// <summary>
        /// Building this factory reads Application.Current, so it must first be reached from
        /// DistributionGroupHeaderButtonWithText while an application is running.
        /// </summary>
        private static readonly Lazy<ButtonLabelWithBorderVisualFactory> _distributionGroupHeaderCommandButtonWithTextFactory =
            new Lazy<ButtonLabelWithBorderVisualFactory>(() => new ButtonLabelWithBorderVisualFactory());

        private static readonly Lazy<ShellToolBarButtonVisualFactory> _distributionGroupHeaderCommandButtonWithoutTextFactory =
            new Lazy<ShellToolBarButtonVisualFactory>(() => new ShellToolBarButtonVisualFactory
            {
                ShowContentLabel = false,
                Margin = new SMThickness(2f, 0f, 2f, 0),
            });

        /// <summary>
        /// The last icon-only header button gets a 13-unit left margin and no right margin, unlike
        /// the 2-unit margins on both sides of the other header buttons.
        /// </summary>
        private static readonly Lazy<ShellToolBarButtonVisualFactory> _distributionGroupHeaderLastCommandButtonWithoutTextFactory =
            new Lazy<ShellToolBarButtonVisualFactory>(() => new ShellToolBarButtonVisualFactory
            {
                ShowContentLabel = false,
                Margin = new SMThickness(13f, 0f, 0f, 0f),
            });

        /// <summary>
        /// Header button that shows its label inside a bordered style, with padding 6 horizontally
        /// and 4 vertically.
        /// </summary>
        private class ButtonLabelWithBorderVisualFactory : ShellToolBarButtonVisualFactory
        {
            public ButtonLabelWithBorderVisualFactory()
            {
                ShowContentLabel = true;
                Padding = new SMThickness(6f, 4f, 6f, 4f);
                Margin = new SMThickness(2f, 0f, 2f, 0);
                // TryFindResource returns null when the key is not found, and the as cast also
                // yields null for a non-Style resource, so the button then keeps no explicit
                // style.
                Style = Application.Current.TryFindResource(DistributionGroupHeaderCommandButtonWithBorderStyle) as Style;

                InitializeToolTipTitleFromCommand = false;
            }

            /// <summary>
            /// The description-only flag is set before the base setup runs.
            /// </summary>
            protected override void SetupInfoTip(ICommandEx command, PlatformVisual visual)
            {
                InfoTipProvider.SetShowDescriptionOnly(visual, true);
                base.SetupInfoTip(command, visual);
            }
        }
    }
}
