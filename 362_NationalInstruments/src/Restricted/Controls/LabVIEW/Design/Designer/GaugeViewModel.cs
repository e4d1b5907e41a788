/*
 * Supplies the view model for a gauge-style radial numeric pointer: it gives the foreground
 * resource location, picks a typed gauge view for each numeric type, and offers a save-style
 * button when a feature toggle is on. The static constructor builds one shared SaveStyleCommand,
 * wired to OnSaveStyle, and CreateCommandContent adds that same instance for every gauge. When
 * run, OnSaveStyle takes the first gauge in the selection, asks the user for a file path, turns
 * the gauge model into a merge script and writes that text to the file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Microsoft.Win32;
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.LabVIEW.Design.Resources;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Design;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// Claas for styling the toolbar of Radial Numeric Pointer
    /// </summary>
    public class GaugeViewModel : RadialNumericPointerViewModel
    {
        #region public field
        /// <summary>
        /// The command for save a control style
        /// </summary>
        public static readonly ICommandEx SaveStyleCommand;
        #endregion public field

        #region public constructor
        /// <summary>
        /// The constructure for `GaugeViewModel`.
        /// </summary>
        public GaugeViewModel(NationalInstruments.SourceModel.Element model)
            : base(model)
        {
        }

        #endregion public constructor

        #region protected
        /// <summary>
        /// The URI for Foreground Resources
        /// </summary>
        protected override NationalInstruments.SourceModel.ResourceUri ForegroundUri
        {
            get
            {
                // The path is resolved against the GaugeViewModel type, so the resource is looked
                // up alongside this class rather than the base class.
                return new NationalInstruments.SourceModel.ResourceUri(typeof(GaugeViewModel), "Resources/FrontPanel/NeutralGauge");
            }
        }

        /// <summary>
        /// Create a FrameworkElement for a type given
        /// </summary>
        /// <param name="numericType"> the type to be showed</param>
        protected override FrameworkElement CreateViewForType(Type numericType)
        {
            // Type.GetTypeCode reports an enum by its underlying type, so an int-backed enum gets
            // a GaugeInt32. A null type gives TypeCode.Empty, and Decimal, Boolean, Char or String
            // fall to the default case, which throws.
            switch (Type.GetTypeCode(numericType))
            {
                case TypeCode.Byte:
                    return new GaugeUInt8();
                case TypeCode.SByte:
                    return new GaugeInt8();
                case TypeCode.Int16:
                    return new GaugeInt16();
                case TypeCode.UInt16:
                    return new GaugeUInt16();
                case TypeCode.Int32:
                    return new GaugeInt32();
                case TypeCode.UInt32:
                    return new GaugeUInt32();
                case TypeCode.Int64:
                    return new GaugeInt64();
                case TypeCode.UInt64:
                    return new GaugeUInt64();
                case TypeCode.Single:
                    return new GaugeSingle();
                case TypeCode.Double:
                    return new GaugeDouble();
                default:
                    throw new ArgumentException("Type must be a numeric type.");
            }
        }

        #endregion protected

        #region public method
        /// <summary>
        /// Create commands
        /// </summary>
        /// <param name="context">Create Context</param>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            // The base content is added first, so turning the toggle off leaves the inherited
            // commands in place and only skips the save button.
            base.CreateCommandContent(context);
            if (!NationalInstruments.FeatureToggles.ControlsDesignFeatureToggles.IsSaveControlStyleEnabled)
            {
                return;
            }

            // The nested using blocks close the group and then the pane, so the command lands
            // inside the design group of the configuration pane.
            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ControlDesignCommandProvider.DesignGroupCommand))
                {
                    context.Add(SaveStyleCommand);
                }
            }
        }
        #endregion public method

        #region private static method

        private static void OnSaveStyle(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // With several gauges selected, only the first one found is saved. The cast cannot
            // fail because the predicate only matches GaugeViewModel instances.
            GaugeViewModel gaugeViewModel = (GaugeViewModel)selection.FirstOrDefault(v => v is GaugeViewModel);
            if (gaugeViewModel == null)
            {
                return;
            }
            // A gauge view model whose model is not a GaugeModel is skipped without notice.
            GaugeModel gaugeModel = gaugeViewModel.Model as GaugeModel;
            if (gaugeModel == null)
            {
                return;
            }
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.DefaultExt = ControlDesignCommandProvider.ControlStyleFileExtension;
            saveFileDialog.Filter = ControlDesignCommandProvider.ControlStyleFileFilter;
            bool? result = saveFileDialog.ShowDialog();
            // ShowDialog returns false or null when the user cancels, and then nothing is written.
            if (!result.HasValue || !result.Value)
            {
                return;
            }
            string filePath = saveFileDialog.FileName;
            // The single model is wrapped in a one-item sequence, because the builder works on a
            // collection of models.
            string saveString = MergeScriptBuilder.Create(gaugeModel.ToEnumerable<GaugeModel>(), gaugeViewModel.Host).ToString();
            // Write errors are not caught here, so they go to whatever invoked the command.
            LongPathFile.WriteAllText(filePath, saveString);
        }
        #endregion private static method

        #region static constructor

        static GaugeViewModel()
        {
            // A relay command that receives the current selection on each run, which is how
            // OnSaveStyle finds its gauge without holding an instance.
            SaveStyleCommand = new ShellSelectionRelayCommand(OnSaveStyle)
            {
                LabelTitle = LocalizedStrings.GaugeViewModel_SaveStyleCommandName,
                UniqueId = "NI.GaugeCommands.SaveStyleCommand",
                UIType = "button"
            };
        }
        #endregion static constructor
    }
}
