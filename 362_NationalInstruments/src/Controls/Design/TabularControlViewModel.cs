using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// TabularControlViewModel provides the design-time functionality for the TabularControl controls.
    /// </summary>
    public abstract class TabularControlViewModel : NationalInstruments.PanelCommon.Design.PanelControlViewModel
    {
        /// <summary>
        /// Initializes a new instance of the TabularControlViewModel class.
        /// </summary>
        /// <param name="model">Model from which the ViewModel gets initialized.</param>
        protected TabularControlViewModel(TabularControlModel model)
            : base(model)
        {
        }

        /// <summary>
        /// Null when the proxied element does not implement ITabularControl.
        /// </summary>
        private ITabularControl TabularControlProxiedElement
        {
            get { return ProxiedElement as ITabularControl; }
        }

        private TabularControlModel TabularControlModel
        {
            get { return (TabularControlModel)Model; }
        }

        /// <summary>
        /// Set alternating row backgrounds during design time.
        /// </summary>
        /// <param name="shouldAlternateRowBackground">Flag when set to true causes the data grid to alternate row backgrounds.</param>
        protected abstract void SetAlternatingRowBackgrounds(bool shouldAlternateRowBackground);
        
        /// <inheritdoc/>
        protected override void SetProperty(NationalInstruments.DynamicProperties.PropertySymbol identifier, object value)
        {
            var tabularControl = TabularControlProxiedElement;
            // Without a tabular element all properties go to the base implementation.
            if (tabularControl == null)
            {
                base.SetProperty(identifier, value);
                return;
            }

            var propertyName = identifier.Name;
            switch (propertyName)
            {
                case "AlternatingRowBackgrounds":
                    {
                        SetAlternatingRowBackgrounds((bool) value);
                        break;
                    }

                case "CanUserSortColumns":
                    {
                        tabularControl.CanUserSortColumns = (bool)value;
                        break;
                    }

                case "ColumnHeaderVisibility":
                    {
                        tabularControl.ColumnHeaderVisibility = (Visibility)value;
                        break;
                    }

                case "ControlDesignInfo":
                    {
                        base.SetProperty(identifier, value);
                        // Design info changes cell layout, so cached virtualized cells would
                        // otherwise show stale content.
                        tabularControl.ClearVirtualizationCache();
                        break;
                    }

                case "HorizontalGridLineVisibility":
                    {
                        tabularControl.HorizontalGridLineVisibility = (Visibility)value;
                        break;
                    }

                case "RowHeaderWidth":
                    {
                        tabularControl.RowHeaderWidth = (double)value;
                        break;
                    }

                case "RowHeaderVisibility":
                    {
                        tabularControl.RowHeaderVisibility = (Visibility)value;
                        break;
                    }

                case "VerticalGridLineVisibility":
                    {
                        tabularControl.VerticalGridLineVisibility = (Visibility)value;
                        break;
                    }

                case "IsReadOnly":
                    {
                        // Control surface property (IsReadOnly) is false during design time. Set the rendering indicator instead.
                        ViewAppearance.SetRenderIndicator((FrameworkElement)tabularControl, (bool)value);
                        break;
                    }

                case "HeaderBackground":
                    {
                        // A null brush clears the local override and restores the theme color.
                        var background = ((SMBrush)value)?.AsBrush;
                        Primitives.ThemeColorOverrideHelper.UpdateLocalThemeColorAndAssociatedBrushes((UIElement)tabularControl, "brush02", background);
                        tabularControl.ClearVirtualizationCache();
                        break;
                    }

                case "HeaderForeground":
                    {
                        // Uses the value only when the model has it explicitly set; otherwise null
                        // falls back to the theme color.
                        var background = TabularControlModel.IsSet(TabularControlModel.HeaderForegroundSymbol) ? new SolidColorBrush((Color)(SMColor)value) : null;
                        Primitives.ThemeColorOverrideHelper.UpdateLocalThemeColorAndAssociatedBrushes((UIElement)tabularControl, "text_dynamic", background);
                        // Cached cells keep old header colors unless the cache is cleared.
                        tabularControl.ClearVirtualizationCache();
                        break;
                    }

                default:
                    {
                        base.SetProperty(identifier, value);
                        break;
                    }
            }   
        }
        /// <inheritdoc/>
        public override void ModelPropertyChanged(NationalInstruments.SourceModel.Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            switch (propertyName)
            {
                // Since the default row height is in pixels, we need to update it when the control font changes.
                case "Font":
                {
                    // Row height is in pixels and depends on the font, so it is measured again and
                    // stored in the model.
                    AutoSizeVisibleRowsWhenPossible(Entry, defaultRowHeight => TabularControlModel.DefaultRowHeight = defaultRowHeight);
                    break;
                }
                case "IsTypeDefinitionTargetChange":
                    {
                        var table = ProxiedElement as Table;

                        if (table != null)
                        {
                            var treeItemTransaction = (PropertyTransactionItem)transactionItem;
                            // For an undone or canceled transaction the old value is the current
                            // state, otherwise the new one; the header is editable only when that
                            // state is false.
                            var isTreeReadOnlyBeforeTransaction = (transactionItem.State == TransactionState.Undone || transactionItem.State == TransactionState.Canceled) ? (bool)treeItemTransaction.OldValue : (bool)treeItemTransaction.NewValue;
                            table.IsHeaderEditable = !isTreeReadOnlyBeforeTransaction;
                            table.ClearVirtualizationCache();
                        }
                        break;
                    }
            }            
        }
        /// <inheritdoc />
        protected override void OnBoundViewChanged(PlatformVisual oldView)
        {
            base.OnBoundViewChanged(oldView);

            // A new bound view needs its row height measured again and written back to the model.
            AutoSizeVisibleRowsWhenPossible(Entry, defaultRowHeight => TabularControlModel.DefaultRowHeight = defaultRowHeight);
        }
        
        /// <summary>
        /// Automatically set the row height to the default, as determined by the layout managers
        /// </summary>
        /// <param name="viewEntry">The ViewEntry</param>
        /// <param name="updateModelCallback">Callback that updates the model with the new row height</param>
        public static void AutoSizeVisibleRowsWhenPossible(ViewEntry viewEntry, Action<double> updateModelCallback)
        {
            // Don't alter the view of view entries that are managed externally.
            if (viewEntry == null || viewEntry.IsExternallyManaged)
            {
                return;
            }

            // A proxied element that is not a FrameworkElement gives null here and the next line
            // throws.
            var view = viewEntry.ProxiedElement as FrameworkElement;
            if (view.IsLoaded)
            {
                AutoSizeVisibleRows(view, updateModelCallback);
                return;
            }
            // On a fresh diagram, the control tree views will not be loaded automatically,
            // so we hook into the Loaded event to update the rows
            RoutedEventHandler autoSizeWhenLoaded = null;
            autoSizeWhenLoaded = (sender, args) =>
            {
                AutoSizeVisibleRows(view, updateModelCallback);
                view.Loaded -= autoSizeWhenLoaded;
            };

            // Removing first keeps a single subscription; the handler removes itself after one
            // run.
            view.Loaded -= autoSizeWhenLoaded;
            view.Loaded += autoSizeWhenLoaded;
        }

        private static void AutoSizeVisibleRows(FrameworkElement view, Action<double> updateModelCallback)
        {
            // The element may wrap the tabular control, so the visual tree is searched when it is
            // not the control itself.
            ITabularControl tabularControl = view as ITabularControl ?? VisualTreeWalker.FindVisualChild<ITabularControl>(view);
            if (tabularControl == null)
                return;

            // Because of virtualization, the cache may be incorrectly sized, so we clear it
            tabularControl.ClearVirtualizationCache();

            // Set row height to a sentinel value, forcing the row height manager to recalculate
            tabularControl.RowHeight = double.NaN;

            EventHandler renderCompletedHandler = null;
            // After rendering, the row height manager knows the measured height; it replaces the
            // NaN and is sent to the model once, then the handler unhooks.
            renderCompletedHandler = (sender, e) =>
            {
                var tabularView = VisualTreeWalker.FindVisualChild<TabularView>(tabularControl as FrameworkElement);
                // If the tabular view is not found yet, the handler stays attached and tries again
                // on the next render.
                if (tabularView != null)
                {
                    double defaultRowHeight = tabularView.RowHeightManager.DefaultCellLength.Value;
                    tabularControl.RowHeight = defaultRowHeight;
                    updateModelCallback(defaultRowHeight);
                    tabularControl.RenderCompleted -= renderCompletedHandler;
                }
            };

            // If the visible rows of the tabular control have already been updated, then RenderCompleted won't fire and the set to NaN will never be corrected.
            // However, when the rows are updated, we know the new row height, so we can just change the row height back.
            tabularControl.RenderCompleted -= renderCompletedHandler;
            tabularControl.RenderCompleted += renderCompletedHandler;
        }
        
        /// <inheritdoc/>
        public override void CreateCommandContent(NationalInstruments.Core.ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.VisualStyleGroupCommand))
                {
                    context.Add(TabularControlCommands.HeaderStyleGroupCommand.CreateAdjacentSeparator(false));
                    AddHeaderColorCommandContent(context);
                    context.Add(TabularControlCommands.ShowGridLinesCommand, new ChoiceToggleButtonFactory { MultipleChoice = false });
                    context.Add(TabularControlCommands.AlternatingRowBackgroundsCommand, CheckBoxFactory.ForConfigurationPane);
                }

                using (context.AddGroup(ConfigurationPaneCommands.LayoutGroupCommand))
                {                    
                        context.Add(TabularControlCommands.ShowColumnHeadersCommand, CheckBoxFactory.ForConfigurationPane);
                                    }

                using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                {               
                    context.Add(TabularControlCommands.CanUserSortColumnsCommand, CheckBoxFactory.ForConfigurationPane);
                }
            }
        }

        private void AddHeaderColorCommandContent(ICommandPresentationContext context)
        {
            // Two columns per label and color box pair, a little wider for the label.
            var columns = new List<ColumnDefinition>
                {
                    // Header Background
                    new ColumnDefinition{Width = new GridLength(1.2, GridUnitType.Star)},
                    new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }
                };

            // Doubling the list gives four columns: background label and box, then foreground
            // label and box.
            columns.AddRange(columns); // Foreground

            using (
                context.AddGroup(TabularControlCommands.HeaderStyleGroupCommand,
                    new NColumnLayoutFactory { ColumnDefinitions = columns }))
            {
                context.Add(TabularControlCommands.HeaderBackgroundTextCommand,
                    new StaticTextFactory
                    {
                        Text = TabularControlCommands.HeaderBackgroundCommand.LabelTitle,
                        CreateLabel = false
                    });
                context.Add(TabularControlCommands.HeaderBackgroundCommand,
                    new ColorBoxFactory { CreateLabel = false });
                context.Add(TabularControlCommands.HeaderForegroundTextCommand,
                    new StaticTextFactory
                    {
                        Text = TabularControlCommands.HeaderForegroundCommand.LabelTitle,
                        CreateLabel = false
                    });
                // The foreground box accepts only a solid color, matching the SolidColorBrush
                // built in SetProperty.
                context.Add(TabularControlCommands.HeaderForegroundCommand,
                    new ColorBoxFactory { CreateLabel = false, ColorOnly = true });
            }
        }

        /// <inheritdoc/>
        public override void OnRunFinished(PlatformVisual runtimeVisual)
        {
            var runtimeProxiedElement = runtimeVisual.AsFrameworkElement as ITabularControl;
            var proxiedElement = TabularControlProxiedElement;
            if (runtimeProxiedElement != null && proxiedElement != null)
            {
                // The row header width from the run is kept in the model, and the scroll position
                // goes to the design view, before base handling.
                TabularControlModel.RowHeaderWidth = runtimeProxiedElement.RowHeaderWidth;
                proxiedElement.ViewportIndex = runtimeProxiedElement.ViewportIndex;
            }
            base.OnRunFinished(runtimeVisual);
        }
    }
}
