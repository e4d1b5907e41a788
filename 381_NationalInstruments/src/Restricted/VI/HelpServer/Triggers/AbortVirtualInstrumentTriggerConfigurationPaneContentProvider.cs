using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Shell;
using NationalInstruments.HelpServer.Triggers;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.LabVIEW.VI.Resources;

namespace NationalInstruments.Restricted.VI.HelpServer.Triggers
{
    /// <summary>
    /// Defines actions for the Abort Virtual Instrument trigger configuration that modifies the configuration pane.
    /// </summary>
    [Export(typeof(ITriggerConfigurationPaneContentProvider))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal class AbortVirtualInstrumentTriggerConfigurationPaneContentProvider : ITriggerConfigurationPaneContentProvider
    {
        /// <summary>
        /// One command backs the pane's VI dropdown. CanExecute fills its choices and OnExecute
        /// stores the pick.
        /// </summary>
        private readonly ICommandEx _command;
        private readonly Dictionary<string, string> _triggerParameters;

        public AbortVirtualInstrumentTriggerConfigurationPaneContentProvider()
        {
            _triggerParameters = new Dictionary<string, string>();

            // A new provider is created per import (NonShared), so each has its own parameter
            // dictionary.
            _command = new ShellRelayCommand(OnExecute, CanExecute)
            {
                LabelTitle = LocalizedStrings.AbortVirtualInstrumentTriggerConfigurationUI_SelectVILabel,
                UniqueId = "NI.AbortVirtualInstrumentTriggerConfigurationUI:SelectVILabel"
            };
        }

        /// <summary>
        /// Can execute handler for the VI dropdown on the configuration pane.
        /// </summary>
        /// <param name="parameter">Command parameter for the VI dropdown.</param>
        /// <param name="host">Composition host of the selected edit site container.</param>
        /// <param name="site">Selected document edit site.</param>
        /// <returns>True if execution is allowed, false otherwise.</returns>
        private bool CanExecute(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var choiceParameter = parameter as ChoiceCommandParameter;

            if (choiceParameter == null)
            {
                return false;
            }

            // The choices are filled lazily, only when empty, from the project's .gvi files. The
            // list is not refreshed afterwards.
            if (choiceParameter.Choices == null || choiceParameter.Choices.IsEmpty())
            {
                choiceParameter.Choices = VirtualInstrumentTriggerConfigurationHelper.GetVIDocumentList(site).Select(item => new ChoiceCommandParameterChoice(item, (ImageSource)null, item));

                // With no VIs in the project the dropdown is disabled.
                if (choiceParameter.Choices.IsEmpty())
                {
                    return false;
                }
            }

            // This keeps the dropdown in sync with the stored VINAME, or shows nothing when none
            // has been set.
            choiceParameter.Chosen = _triggerParameters.TryGetValue("VINAME", out string vi) ? vi : string.Empty;
            return true;
        }

        /// <summary>
        /// Sets the selected VI's path.
        /// </summary>
        /// <param name="parameter">Command parameter that stores the selected VI's path.</param>
        /// <param name="host">Composition host of the selected edit site container.</param>
        /// <param name="site">Selected document edit site.</param>
        private void OnExecute(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // A parameter that isn't a ChoiceCommandParameter throws here. A non-string choice is
            // stored as null.
            var chosen = (parameter as ChoiceCommandParameter).Chosen;
            _triggerParameters["VINAME"] = chosen as string;
            NotifyConfigurationChanged(parameter, host, site);
        }

        /// <summary>
        /// Notify Configuration Changed
        /// </summary>
        /// <param name="parameter">Command parameter</param>
        /// <param name="host">Composition host of the selected edit site container.</param>
        /// <param name="editSite">Document edit site.</param>
        private void NotifyConfigurationChanged(ICommandParameter parameter, ICompositionHost host, DocumentEditSite editSite)
        {
            ConfigurationChanged?.Invoke(this, new TriggerConfigurationChangedEventArgs(parameter, host, editSite));
        }

        /// <summary>
        /// Gets the trigger operation, name of the owning feature.
        /// </summary>
        public string TriggerOperation
        {
            get { return AbortVirtualInstrumentTriggerConfigurationCommon.TriggerOperation; }
        }

        /// <summary>
        /// Gets the text that should be displayed on the trigger button in the interact view.
        /// </summary>
        public string ButtonDisplayText
        {
            get
            {
                // This is empty until a VI has been chosen or set through TriggerParameters.
                if (!_triggerParameters.TryGetValue("VINAME", out string viName))
                {
                    return string.Empty;
                }
                return viName;
            }
        }

        /// <summary>
        /// Gets css class that should be applied to the trigger button.
        /// </summary> 
        public string TriggerCssClassName
        {
            get
            {
                return AbortVirtualInstrumentTriggerConfigurationCommon.TriggerCssClassName;
            }
        }
        /// <summary>
        /// Adds content to the UI.
        /// </summary> 
        public void AddConfigurationPaneContent(ICommandPresentationContext context)
        {
            context.Add(_command, ChoiceComboBoxFactory.ForConfigurationPane);
        }

        /// <summary>
        /// Gets or sets the parameters associated with the guided help trigger.
        /// </summary>
        public IReadOnlyDictionary<string, string> TriggerParameters
        {
            get
            {
                // This is a read-only wrapper over the live dictionary, so later selections show
                // through it.
                return new ReadOnlyDictionary<string, string>(_triggerParameters);
            }
            set
            {
                // Only VINAME is taken from the input. A null value, or one without VINAME, leaves
                // the current selection as it is.
                if (value != null && value.TryGetValue("VINAME", out string viName))
                {
                    _triggerParameters["VINAME"] = viName;
                }
            }
        }

        public event EventHandler<TriggerConfigurationChangedEventArgs> ConfigurationChanged;

        /// <summary>
        /// Gets the path to the large icon representing the trigger.
        /// </summary>
        public string LargeImagePath
        {
            get
            {
                return "GuidedHelp/Resources/AbortVI_32x32.png";
            }
        }

        /// <summary>
        /// Gets the trigger name.
        /// </summary>
        public string TriggerName
        {
            get
            {
                return AbortVirtualInstrumentTriggerConfigurationUI.AbortVirtualInstrumentTriggerName;
            }
        }

        /// <summary>
        /// Gets the trigger display name.
        /// </summary>
        public string TriggerDisplayName
        {
            get
            {
                return AbortVirtualInstrumentTriggerConfigurationCommon.TriggerDisplayName;
            }
        }
    }
}
