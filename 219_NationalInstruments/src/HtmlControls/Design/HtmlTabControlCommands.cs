using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.HtmlControls.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.HtmlControls.Design
{
    /// <summary>
    /// class for tab control commands.
    /// </summary>
    public static partial class HtmlTabControlCommands
    {
        #region MinFlexibleHeight
        /// <summary>
        /// Handle change for MinFlexibleHeight
        /// </summary>
        /// <param name="parameter">The command parameter that was passed to the command</param>
        /// <param name="selection">The ViewModel that will be the target of command</param>
        /// <param name="host">The composition host to be used when creating new source elements</param>
        /// <param name="site">The editing site for the editor in which this command is being run</param>
        private static void SetMinFlexibleHeight(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var models = selection.GetSelectedModels<VisualModel>();
            var valueParameter = parameter as ValueCommandParameter;
            // Casting object to float unboxes, so Value must be a boxed float. A boxed double or
            // int throws, and a null or non-value parameter throws too.
            float minHeight = (float)valueParameter.Value;

            // Every selected model must be an HtmlTabControlModel, or the cast throws. The same
            // height goes to all of them as one undoable step.
            models.TransactOnElements("Set Minimum Flexible Height", 
                model => ((HtmlTabControlModel)model).MinFlexibleHeight = minHeight
            );
        }

        /// <summary>
        /// Whether the minimum flexible height can be set: a selection of HTML tab controls only (the setter casts each).
        /// </summary>
        private static bool CanSetMinFlexibleHeight(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var models = selection.GetSelectedModels<VisualModel>().ToList();
            return models.Count > 0 && models.All(model => model is HtmlTabControlModel);
        }

        /// <summary>
        /// Command to set the flexibleHeight of the tab control
        /// </summary>
        public static readonly ICommandEx MinFlexibleHeightCommand = new ShellSelectionRelayCommand(SetMinFlexibleHeight, CanSetMinFlexibleHeight)
        {
            UniqueId = "NI.TabControlCommands:MinFlexibleHeightCommand",
            LabelTitle = LocalizedStrings.TabControlCommands_MinFlexibleHeightCommandName
        };
        #endregion
    }
}
