/*
 * Builds one shared data-type command whose callback fills in the command parameter for waveform
 * viewers. The callback changes the parameter only when it is a DataTypeCommandParameter, and it
 * reports the command as available in every case.
 */
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.LabVIEW.Design.Resources;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// Contains static collection of <see cref="ICommand"/> related to waveform viewer.
    /// </summary>
    public static class WaveformViewerCommands
    {
        /// <summary>
        /// Static <c>set data type</c> command instance.
        /// </summary>
        public static readonly DataTypeCommand DataTypeCommand =
            new DataTypeCommand(CanSetDataType);

        private static bool CanSetDataType(
            ICommandParameter parameter,
            System.Collections.Generic.IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // Any other parameter type gives null here and is left untouched.
            DataTypeCommandParameter dataTypeParameter = parameter as DataTypeCommandParameter;
            if (dataTypeParameter != null)
            {
                dataTypeParameter.AutoToolTipText = LocalizedStrings.WaveformViewerCommands_AdaptToWiredDataTypeCommandName;
                // Only waveform viewer view models are matched by the selection filter.
                dataTypeParameter.SelectionFilter = vm => vm is WaveformViewerViewModel;
                // For an empty selection or one with no waveform viewers, Any is false and the
                // auto option stays hidden.
                dataTypeParameter.ShowAuto =
                    selection.OfType<WaveformViewerViewModel>()
                        .Any(vm => ((IDirectionalControl)((VisualViewModel)vm).Model).Directionality == Directionality.Indicator &&
                                    ((UIModel)((VisualViewModel)vm).Model).ToBindable().HasDefaultPropertyBinding());
                dataTypeParameter.ShowFixedPoint = false;
            }

            // True is returned for every parameter and selection.
            return true;
        }
    }
}
