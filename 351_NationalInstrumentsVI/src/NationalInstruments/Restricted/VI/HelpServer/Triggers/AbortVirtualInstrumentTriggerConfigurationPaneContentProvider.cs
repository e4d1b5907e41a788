/*
 * Backs the Abort VI trigger configuration pane with one choice command, shown through a combo box
 * factory. The command's CanExecute fills empty choices with the project's .gvi file names and
 * preselects the stored VI name. OnExecute stores the user's pick under the "VINAME" key and
 * raises ConfigurationChanged. TriggerParameters and ButtonDisplayText both read that same key, so
 * the button text and the combo box selection follow whichever name was last chosen or set from
 * outside.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.HelpServer.Triggers;
using NationalInstruments.Restricted.VI.HelpServer.Triggers;
using NationalInstruments.Shell;
using NationalInstruments.VI.Resources;

namespace NationalInstruments.Restricted.VI.HelpServer.Triggers
{
    /// <summary>
    /// Model behind for the configuration page of Abort VI trigger.
    /// </summary>
    [Export(typeof(ITriggerConfigurationPaneContentProvider))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal class AbortVirtualInstrumentTriggerConfigurationPaneContentProvider : ITriggerConfigurationPaneContentProvider
    {
        /// <summary>
        /// The command placed in the pane; its two handlers read and write _triggerParameters.
        /// </summary>
        private readonly ICommandEx _command;
        /// <summary>
        /// Holds at most one entry, "VINAME", because the setter and OnExecute write no other key.
        /// </summary>
        private readonly Dictionary<string, string> _triggerParameters;

        /// <summary>
        /// Initializes a new instance of the <see cref="AbortVirtualInstrumentTriggerConfigurationPaneContentProvider"/> class.
        /// </summary>
        public AbortVirtualInstrumentTriggerConfigurationPaneContentProvider()
        {
            _triggerParameters = new Dictionary<string, string>();
            this._command = new ShellRelayCommand(OnExecute, CanExecute)
            {
                LabelTitle = LocalizedStrings.AbortVirtualInstrumentTriggerConfigurationUI_SelectVILabel,
                UniqueId = "NI.AbortVirtualInstrumentTriggerConfigurationUI:SelectVILabel"
            };
        }

        /// <inheritdoc />
        public string TriggerOperation
        {
            get { return AbortVirtualInstrumentTriggerConfigurationCommon.TriggerOperation; }
        }

        /// <inheritdoc />
        public string ButtonDisplayText
        {
            get
            {
                string viname;
                // Empty until a name has been set through TriggerParameters or picked with the
                // command.
                return TriggerParameters.TryGetValue("VINAME", out viname) ? viname : string.Empty;
            }
        }

        /// <inheritdoc />
        public string TriggerCssClassName
        {
            get { return AbortVirtualInstrumentTriggerConfigurationCommon.TriggerCssClassName; }
        }

        /// <inheritdoc />
        public void AddConfigurationPaneContent(ICommandPresentationContext context)
        {
            context.Add(this._command, ChoiceComboBoxFactory.ForConfigurationPane);
        }

        /// <inheritdoc />
        public IReadOnlyDictionary<string, string> TriggerParameters
        {
            get
            {
                // Each call wraps the live dictionary again, so readers see later picks but cannot
                // change the entries.
                return new System.Collections.ObjectModel.ReadOnlyDictionary<string, string>(_triggerParameters);
            }

            set
            {
                string viname;
                // Only VINAME is copied and other keys are dropped. A null value, or one without
                // VINAME, keeps the current name instead of clearing it.
                if (value != null && value.TryGetValue("VINAME", out viname))
                {
                    _triggerParameters["VINAME"] = viname;
                }
            }
        }

        /// <inheritdoc />
        public event System.EventHandler<TriggerConfigurationChangedEventArgs> ConfigurationChanged;

        /// <inheritdoc />
        public string LargeImagePath
        {
            get { return "GuidedHelp/Resources/AbortVI_32x32.png"; }
        }

        /// <inheritdoc />
        public string TriggerName
        {
            get { return AbortVirtualInstrumentTriggerConfigurationUI.AbortVirtualInstrumentTriggerName; }
        }

        /// <inheritdoc />
        public string TriggerDisplayName
        {
            get { return AbortVirtualInstrumentTriggerConfigurationCommon.TriggerDisplayName; }
        }

        /// <summary>
        /// Returns false for a non-choice parameter or when no .gvi documents are found. Otherwise
        /// it keeps Chosen in step with the stored name.
        /// </summary>
        private bool CanExecute(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var choiceCommandParameter = parameter as ChoiceCommandParameter;
            if (choiceCommandParameter == null)
            {
                return false;
            }

            // The list is loaded only while Choices is null or empty, so a filled list is kept on
            // later queries.
            if (choiceCommandParameter.Choices == null || choiceCommandParameter.Choices.IsEmpty<ChoiceCommandParameterChoice>())
            {
                choiceCommandParameter.Choices = VirtualInstrumentTriggerConfigurationHelper.GetVIDocumentList(site).Select(item => new ChoiceCommandParameterChoice(item, label: item));
                // With no project explorer or no .gvi items the command stays disabled, and the
                // next query tries the lookup again.
                if (choiceCommandParameter.Choices.IsEmpty<ChoiceCommandParameterChoice>())
                {
                    return false;
                }
            }

            string viname;
            // If VINAME holds a stored name, that name becomes Chosen; with no name, Chosen is the
            // empty string.
            choiceCommandParameter.Chosen = TriggerParameters.TryGetValue("VINAME", out viname) ? viname : string.Empty;
            return true;
        }

        private void OnExecute(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // Chosen goes through an as-cast, so a choice that isn't a string is stored as null.
            this._triggerParameters["VINAME"] = (parameter as ChoiceCommandParameter).Chosen as string;
            // The event is raised after the dictionary update, so listeners read the new VINAME.
            this.NotifyConfigurationChanged(parameter, host, site);
        }

        private void NotifyConfigurationChanged(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // The null-conditional call makes this a no-op when no handler is subscribed.
            this.ConfigurationChanged?.Invoke(this, new TriggerConfigurationChangedEventArgs(parameter, host, site));
        }
    }
}
