/*
 * WPF control whose template supplies a configuration table and a drag target border. It looks
 * both parts up when the template is applied, then adds the table view model's document selection
 * handler on load and removes it on unload.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Tables.View;

namespace NationalInstruments.MocCommon.Distributions.Design
{
    [TemplatePart(Name = "PART_ScalableConfigurationTable", Type = typeof(ScalableConfigurationTable))]
    [TemplatePart(Name = "PART_DragTargetBorder", Type = typeof(Border))]
    internal class DistributionFilesTable : Control
    {
        internal ScalableConfigurationTable SctTable { get; private set; }

        internal Border DragTargetBorder { get; private set; }

        /// <summary>
        /// Overriding the default style key makes WPF use the style keyed to this type, which
        /// supplies the template parts.
        /// </summary>
        static DistributionFilesTable()
        {
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof(DistributionFilesTable),
                new FrameworkPropertyMetadata(typeof(DistributionFilesTable)));
        }

        public DistributionFilesTable()
        {
            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The as casts yield null for a missing or mistyped part, and then TableViewModel is
            // null and the load and unload handlers do nothing.
            SctTable = GetTemplateChild("PART_ScalableConfigurationTable") as ScalableConfigurationTable;
            DragTargetBorder = GetTemplateChild("PART_DragTargetBorder") as Border;           
        }

        private void OnLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            this.TableViewModel?.AddDocumentSelectionChangedHandler();
        }

        private void OnUnloaded(object sender, RoutedEventArgs routedEventArgs)
        {
            this.TableViewModel?.RemoveDocumentSelectionChangedHandler();
        }

        /// <summary>
        /// The direct cast throws if the table's view model is of another type.
        /// </summary>
        private DistributionFilesTableViewModel TableViewModel => (DistributionFilesTableViewModel)SctTable?.SctViewModel;
    }
}
