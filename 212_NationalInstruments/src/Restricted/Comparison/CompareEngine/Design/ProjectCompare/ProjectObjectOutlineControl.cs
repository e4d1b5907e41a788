/*
 * Renders one side's project item in a comparison as a clickable outline button whose DataContext
 * is that item's OneSideObjectViewModel. A click marks the item as selected by the user, and
 * hovering over the template's root grid toggles the view model's focus flag. The root grid's
 * tooltip is built once, when the template is applied. For a modified item, the tooltip compares
 * this side's path with the other side's: a differing last element reports a rename, and differing
 * elements before it report a move, with the folder path shortened by
 * GetMovedPathForTooltipString.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Comparison.Shell;
using NationalInstruments.Comparison.ViewModel;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Core.IO;
using ResourceStrings = NationalInstruments.Restricted.Comparison.CompareEngine.Resources.LocalizedStrings;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.Design.ProjectCompare
{
    internal class ProjectObjectOutlineControl : ShellButton, IAdornedElementModifierOwner
    {
        static ProjectObjectOutlineControl()
        {
            // Points the default style key at this type, so the control takes its own template
            // rather than the ShellButton one.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ProjectObjectOutlineControl), new FrameworkPropertyMetadata(typeof(ProjectObjectOutlineControl)));
        }

        public ProjectObjectOutlineControl(OneSideObjectViewModel viewModel, UIElement adornedElement, IAdornedElementModifier adornedElementModifier)
        {
            ViewModel = viewModel;
            Command = new RelayCommand(Execute);
            AdornedElementModifier = adornedElementModifier;
            AdornedElement = adornedElement;
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The template must contain a Grid named PART_RootGrid, or this fails. The tooltip is
            // read only here, so later view model changes do not update it.
            var rootGrid = (Grid)GetTemplateChild("PART_RootGrid");
            rootGrid.MouseEnter += RootGrid_OnMouseEnter;
            rootGrid.MouseLeave += RootGrid_OnMouseLeave;
            rootGrid.ToolTip = ModifiedToolTip;
        }

        void Execute(object sender)
        {
            ViewModel.SetIsSelectedByUser(isSelected: true);
        }

        void RootGrid_OnMouseEnter(object sender, MouseEventArgs e)
        {
            // ViewModel reads DataContext, which can be replaced or cleared after construction,
            // hence the null checks.
            if (ViewModel != null)
            {
                ViewModel.IsFocused = true;
            }
        }

        void RootGrid_OnMouseLeave(object sender, MouseEventArgs e)
        {
            if (ViewModel != null)
            {
                ViewModel.IsFocused = false;
            }
        }

        /// <summary>
        /// It is held in DataContext rather than in a field, so a DataContext of another type reads
        /// as null.
        /// </summary>
        OneSideObjectViewModel ViewModel
        {
            get => DataContext as OneSideObjectViewModel;
            set => DataContext = value;
        }

        public IAdornedElementModifier AdornedElementModifier { get; private set; }

        public UIElement AdornedElement { get; private set; }

        internal string ModifiedToolTip
        {
            get
            {
                // Only modified items get a tooltip. A null view model, another change type, or a
                // side that is not an envoy wrapper holding an envoy gets none.
                if (ViewModel?.ChangeType != CompareResultChangeType.Modified)
                {
                    return null;
                }

                var envoyWrapper = ViewModel.ElementWrapper as EnvoyWrapper;
                var otherEnvoyWrapper = ViewModel.OtherSideObjectViewModel.ElementWrapper as EnvoyWrapper;

                if (envoyWrapper?.Envoy == null || otherEnvoyWrapper?.Envoy == null)
                {
                    return null;
                }

                var thisEnvoyPath = EnvoyWrapper.SplitPathToFileOrFolder(envoyWrapper.Envoy);
                var otherEnvoyPath = EnvoyWrapper.SplitPathToFileOrFolder(otherEnvoyWrapper.Envoy);

                // The last element is compared as the name and the earlier ones as the folders.
                // For example, [A, B, x] against [A, C, x] is a move only, and [A, x] against [A,
                // y] is a rename only.
                var hasNameChange = thisEnvoyPath.Last() != otherEnvoyPath.Last();
                var hasMoveChange = !thisEnvoyPath.Take(thisEnvoyPath.Count - 1).SequenceEqual(otherEnvoyPath.Take(otherEnvoyPath.Count - 1));

                if (!hasNameChange && !hasMoveChange)
                {
                    return ResourceStrings.ProjectDiffModifiedString;
                }
                else
                {
                    // This is true when exactly one of IsSource and ReverseDisplayResults holds,
                    // and it decides which value fills each slot of the format strings.
                    var sourceAsNew = ViewModel.IsSource ^ ViewModel.ReverseDisplayResults;
                    var tooltipString = string.Empty;
                    if (hasMoveChange)
                    {
                        var thisProjectName = LongPath.GetFileName(envoyWrapper.Envoy.Project.StoragePath);
                        var otherProjectName = LongPath.GetFileName(otherEnvoyWrapper.Envoy.Project.StoragePath);

                        // The new path is this side's folders, headed by this project's name; the
                        // old path is the other side's folders, headed by the other project's
                        // name. Each is shortened against the opposite side.
                        var newEnvoyPath = GetMovedPathForTooltipString(otherEnvoyPath, thisEnvoyPath, thisProjectName);
                        var oldEnvoyPath = GetMovedPathForTooltipString(thisEnvoyPath, otherEnvoyPath, otherProjectName);

                        var tooltipPropertyChangeString = sourceAsNew
                            ? string.Format(System.Globalization.CultureInfo.CurrentCulture, ResourceStrings.ProjectDiffMovedString, newEnvoyPath, oldEnvoyPath)
                            : string.Format(System.Globalization.CultureInfo.CurrentCulture, ResourceStrings.ProjectDiffMovedString, oldEnvoyPath, newEnvoyPath);
                        tooltipString += tooltipPropertyChangeString;
                    }
                    // When both changes apply, the move line comes first and the rename line
                    // follows after a newline.
                    if (hasNameChange)
                    {
                        var tooltipPropertyChangeString = sourceAsNew
                            ? string.Format(System.Globalization.CultureInfo.CurrentCulture, ResourceStrings.ProjectDiffRenamedString, thisEnvoyPath.Last(), otherEnvoyPath.Last())
                            : string.Format(System.Globalization.CultureInfo.CurrentCulture, ResourceStrings.ProjectDiffRenamedString, otherEnvoyPath.Last(), thisEnvoyPath.Last());
                        if (tooltipString.Length > 0)
                        {
                            tooltipString += Environment.NewLine;
                        }

                        tooltipString += tooltipPropertyChangeString;
                    }

                    return tooltipString;
                }
            }
        }

        /// <summary>Get the folder path of the compared item for the Moved tooltip, starting with the root name.
        /// Folders that both paths share at their start are shortened to an ellipsis.</summary>
        /// <param name="thisEnvoyPath">Path of current item (the item whose tooltip is displaying)</param>
        /// <param name="otherEnvoyPath">Path of the item to compare with</param>
        /// <param name="otherRootName">The name of the project holding the item to compare with</param>
        /// <returns>Tooltip string</returns>
        internal static string GetMovedPathForTooltipString(System.Collections.Generic.List<string> thisEnvoyPath, System.Collections.Generic.List<string> otherEnvoyPath, string otherRootName)
        {
            var pathParser = PathParserFactory.CreateOrGetPathParser(NationalInstruments.DataValues.NIPathDisplayFormatter.Windows);
            var partialPath = new System.Text.StringBuilder(otherRootName);

            // if other item is directly under project, just display the projectname
            if (otherEnvoyPath.Count <= 1)
            {
                return partialPath.ToString();
            }

            // get first part of the path that are same
            int sameCount = 0;
            // Counts the leading folders both paths share, pairing them by position and stopping
            // at the first mismatch or at the end of the shorter list.
            foreach (var thisPathElementForCount in thisEnvoyPath.Take(thisEnvoyPath.Count - 1).Zip(otherEnvoyPath.Take(otherEnvoyPath.Count - 1)))
            {
                if (thisPathElementForCount.Key != thisPathElementForCount.Value)
                {
                    break;
                }

                sameCount++;
            }

            partialPath.Append(pathParser.DirectorySeparatorChar);

            // Trace: this [A, B, C, x], other [A, B, D, y] and root P give sameCount 2 and a count
            // of 4 - 1 - 2 = 1. Skip(1).Take(2) then yields [B, D], so the result is P, ellipsis,
            // B, D joined by separators, with the last shared folder kept in view.
            if (sameCount > 1)
            {
                partialPath.Append(SMTextTrimmingExtensions.Ellipsis).Append(pathParser.DirectorySeparatorChar);
                var pathElementCountRemosvedFromFirstCommonPathElement = otherEnvoyPath.Count - 1 - sameCount;
                var pathCollectionToJoin =
                    otherEnvoyPath.Skip(sameCount - 1).Take(pathElementCountRemosvedFromFirstCommonPathElement + 1);
                partialPath.Append(string.Join(pathParser.DirectorySeparatorChar.ToString(System.Globalization.CultureInfo.CurrentCulture), pathCollectionToJoin));
            }
            else
            {
                // With zero or one shared folder nothing is shortened: other [A, y] under root P
                // gives P, separator, A.
                var pathToJoin = otherEnvoyPath.Take(otherEnvoyPath.Count - 1);
                partialPath.Append(string.Join(pathParser.DirectorySeparatorChar.ToString(System.Globalization.CultureInfo.CurrentCulture), pathToJoin));
            }

            return partialPath.ToString();
        }
    }
}
