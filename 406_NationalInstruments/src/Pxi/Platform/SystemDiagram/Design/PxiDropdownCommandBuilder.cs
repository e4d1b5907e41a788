/*
 * Builds a combo-box command that shows and deploys a bit-flag option on the discovery content
 * matching the selection. Callers set fields through the fluent With methods, then call ToCommand,
 * which throws unless the command id, weight, options list and both symbols are set. CanUpdate
 * fills the choices from the supported-options mask and marks the current one. OnUpdate starts
 * deploying the chosen value without awaiting it, then runs the optional post-deployment action.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemManagement;
using NationalInstruments.Shell;

namespace NationalInstruments.Pxi.Platform.SystemDiagram.Design
{
    internal class PxiDropdownCommandBuilder
    {
        private string _labelTitle;
        private string _commandId;
        private double? _weight;
        /// <summary>
        /// Each entry pairs an option's bit value with its display text.
        /// </summary>
        private List<Tuple<uint, string>> _optionsList;
        private DynamicPropertySymbol<uint> _supportedOptionsSymbol;
        private DynamicPropertySymbol<uint> _currentOptionSymbol;
        private Func<ISystemModelContent, Task> _postDeploymentAction;

        public ICommandEx ToCommand()
        {
            // The label title and post-deployment action are not checked and may stay null.
            if (_commandId is null || !_weight.HasValue || _optionsList is null || _supportedOptionsSymbol is null || _currentOptionSymbol is null)
            {
                throw new InvalidOperationException("Required properties have not been set.");
            }

            // The command calls this builder's instance methods, so it reads the builder's fields
            // at run time and later With calls change its behaviour.
            var command = new ShellSelectionRelayCommand(OnUpdate, CanUpdate)
            {
                LabelTitle = _labelTitle,
                UniqueId = ContextHelpHelper.CreateCommandHelpId("PXI.SD", _commandId),
                MultipleSelectionBehavior = MultipleSelectionSupport.Disabled,
                SupportsEmptySelection = false,
                Weight = _weight.Value,
            };

            command.UIType = "comboBox";

            return command;
        }

        public PxiDropdownCommandBuilder WithLabelTitle(string labelTitle)
        {
            _labelTitle = labelTitle;
            return this;
        }

        public PxiDropdownCommandBuilder WithCommandId(string commandId)
        {
            _commandId = commandId;
            return this;
        }

        public PxiDropdownCommandBuilder WithWeight(double weight)
        {
            _weight = weight;
            return this;
        }

        public PxiDropdownCommandBuilder WithOptionsList(List<Tuple<uint, string>> optionsList)
        {
            _optionsList = optionsList;
            return this;
        }

        public PxiDropdownCommandBuilder WithSupportedOptionsSymbol(DynamicPropertySymbol<uint> supportedOptionsSymbol)
        {
            _supportedOptionsSymbol = supportedOptionsSymbol;
            return this;
        }

        public PxiDropdownCommandBuilder WithCurrentOptionsSymbol(DynamicPropertySymbol<uint> currentOptionsSymbol)
        {
            _currentOptionSymbol = currentOptionsSymbol;
            return this;
        }

        public PxiDropdownCommandBuilder WithPostDeploymentAction(Func<ISystemModelContent, Task> postDeploymentAction)
        {
            _postDeploymentAction = postDeploymentAction;
            return this;
        }

        /// <summary>
        /// Returns quietly for a non-choice parameter or when no discovery content matches the
        /// first selected item. Otherwise it starts the deployment task and returns before it
        /// finishes.
        /// </summary>
        private void OnUpdate(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var selectedContent = selection.GetSelectedSystemModelContents().FirstOrDefault();
            var discoveryContent = selectedContent.FindMatchingDiscoveryContent();

            if (!(parameter is ChoiceCommandParameter chosenParameter) || discoveryContent is null)
            {
                return;
            }

            // Chosen holds the uint option value that TrySetOption put into each choice.
            uint selectedOption = (uint)chosenParameter.Chosen;
            var actionTask = this.DeployValueAsync(discoveryContent, _currentOptionSymbol, selectedOption, site);
            actionTask.IgnoreAwait();
        }

        private async Task DeployValueAsync<T>(ISystemModelContent discoveryContent, DynamicPropertySymbol<T> symbol, T value, DocumentEditSite site)
        {
            await discoveryContent.SetValueOnContentAsync(symbol, value, site);
            // The action runs only after the value has been set, and it receives the discovery
            // content, not the selected content.
            if (_postDeploymentAction != null)
            {
                await _postDeploymentAction.Invoke(discoveryContent);
            }
        }

        /// <summary>
        /// Returns false for a non-choice parameter or missing discovery content. When deployment
        /// operations are not possible, the command still reports enabled but its choices are left
        /// unpopulated.
        /// </summary>
        private bool CanUpdate(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var selectedContent = selection.GetSelectedSystemModelContents().FirstOrDefault();
            var discoveryContent = selectedContent.FindMatchingDiscoveryContent();

            if (!(parameter is ChoiceCommandParameter choiceParameter) || discoveryContent is null)
            {
                return false;
            }

            if (!discoveryContent.CanPerformDeploymentOperationForContent())
            {
                return true;
            }

            return TrySetOption(discoveryContent, choiceParameter);
        }

        /// <summary>
        /// Returns false if either the supported mask or the current option is missing; otherwise
        /// offers each option whose bit is in the supported mask.
        /// </summary>
        private bool TrySetOption(ISystemModelContent discoveryContent, IChoiceCommandParameter choiceParameter)
        {
            if (!discoveryContent.TryGetValue(_supportedOptionsSymbol, out uint supportedOptions) ||
                !discoveryContent.TryGetValue(_currentOptionSymbol, out uint currentOption))
            {
                return false;
            }

            var options = GetOptions(supportedOptions);
            choiceParameter.Choices = options
                .Select(option => new ChoiceCommandParameterChoice(option.Item1, (ImageSource)null, option.Item2))
                .ToList();

            // The current value is also treated as a mask, and the first listed option sharing a
            // bit with it is selected; Chosen is null if that option is not offered. With options
            // 1, 2 and 4, supported mask 6 and current value 4, the choices are 2 and 4, and 4 is
            // chosen.
            uint? selected = GetOptions(currentOption).FirstOrDefault()?.Item1;
            choiceParameter.Chosen = choiceParameter.Choices.FirstOrDefault(choice => (uint)choice.Value == selected)?.Value;
            return true;
        }

        /// <summary>
        /// An option matches when it shares any set bit with the mask, so a multi-bit option
        /// matches on any one of its bits.
        /// </summary>
        private IEnumerable<Tuple<uint, string>> GetOptions(uint optionBitMask)
        {
            return _optionsList
                .Where(option => (option.Item1 & optionBitMask) != 0);
        }
    }
}
