using NationalInstruments.Controls.LabVIEW.Design.Resources;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Composition;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Shell;
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Controls.Shell;
namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// Defines the default property symbol command for URL of the HyperLinkControl.
    /// </summary>
    public class DefaultValueHyperlinkPropertySymbolCommand : PropertySymbolCommand
    {
        /// <summary>
        /// Creates a new instance of the <see cref="DefaultValueHyperlinkPropertySymbolCommand"/> class.
        /// </summary>
        public DefaultValueHyperlinkPropertySymbolCommand()
            : base(HyperlinkControlModel.TargetUrlSymbol, HyperlinkPropertySymbolDataItemModel.GetCurrentAndDefaultCreator())
        {
        }

        /// <inheritdoc cref="ShellCommand.CanExecute"/>
        public override bool CanExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var selectedModels = selection.GetSelectedModels<HyperlinkControlModel>();
            // If any selected hyperlink is an indicator the label reads as binding the URL;
            // otherwise it is the plain URL label.
            parameter.LabelTitle = (selectedModels.Any(model => DirectionalityHelper.GetDirection(model) == Directionality.Indicator)) ?
                            LocalizedStrings.StringRibbonCommands_BindHyperlinkUrlCommandName : LocalizedStrings.StringRibbonCommands_HyperlinkURLCommandName;

            // The command is enabled only if at least one selected hyperlink has a default value
            // provider.
            return selectedModels.Any(model => model.GetDefaultValueProvider() != null);
        }
    }

    /// <summary>
    /// Defines the property symbol command for Content/Label of the HyperLinkControl.
    /// </summary>
    public class HyperlinkContentPropertySymbolCommand : PropertySymbolCommand
    {
        /// <summary>
        /// Creates a new instance of the <see cref="HyperlinkContentPropertySymbolCommand"/> class.
        /// </summary>
        public HyperlinkContentPropertySymbolCommand()
            : base(HyperlinkControlModel.ContentSymbol, UIModelPropertySymbolDataModel.GetCreator())
        {
        }

        /// <inheritdoc cref="ShellCommand.CanExecute"/>
        public override bool CanExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // When any selected hyperlink takes its URL from its content, editing the content
            // separately is hidden and disabled.
            Boolean flag = selection.Select(
                viewModel => viewModel.Model).
                OfType<HyperlinkControlModel>().Any(
                model => model.IsUrlSameAsContent);

            parameter.Visible = !flag;
            return !flag;
        }
    }

    /// <summary>
    /// Defines the property symbol command for URL of the HyperLinkControl.
    /// </summary>
    public class HyperlinkTargetUrlPropertySymbolCommand : PropertySymbolCommand
    {
        /// <summary>
        /// Creates a new instance of the <see cref="HyperlinkTargetUrlPropertySymbolCommand"/> class.
        /// </summary>
        public HyperlinkTargetUrlPropertySymbolCommand()
            : base(HyperlinkControlModel.TargetUrlSymbol, UIModelPropertySymbolDataModel.GetCreator())
        {
        }

        /// <inheritdoc cref="ShellCommand.CanExecute"/>
        public override bool CanExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            // The command is shown only when no selected hyperlink is a control.
            Boolean flag = selection.GetSelectedModels<HyperlinkControlModel>().Any(model => DirectionalityHelper.GetDirection(model) == Directionality.Control);

            parameter.Visible = !flag;
            // It always reports that it cannot execute, even when it is visible.
            return false;
        }
    }
}
