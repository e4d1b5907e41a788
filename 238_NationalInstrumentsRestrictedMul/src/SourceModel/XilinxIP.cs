using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MultirateDiagram.SourceModel;
using NationalInstruments.Restricted.MultirateDiagram.CoreGen.Support;
using NationalInstruments.Restricted.MultirateDiagram.DocumentModel;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel.Dialogs;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.UserMessages;
using System;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;

namespace NationalInstruments.Restricted.MultirateDiagram.SourceModel
{
    /// <summary>
    /// Abstract base class for all components based on a Xilinx Intellectual Property (IP) core.
    /// </summary>
    public abstract class XilinxIP : ConfigurableTerminalNode, IXilinxIP, IDspNodeDfirGenerator
    {
        /// <summary>
        /// Protected so that only subclasses for a specific core can be created.
        /// </summary>
        protected XilinxIP()
        {
        }

        /// <summary>
        /// The base initialization runs first so that the node exists before the virtual
        /// UpdateTerminals builds its terminals from the subclass settings.
        /// </summary>
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);
            UpdateTerminals();
        }

        #region IXilinxIP Members

        /// <summary>
        /// The XSA string used to identify the core to use.
        /// </summary>
        public abstract string CoreTypeId { get; }

        /// <summary>
        /// The window title to display for this component's configuration dialog.
        /// </summary>
        public string ConfigurationDialogTitle => LocalizedStrings.XilinxIPConfigurationDialogTitlePrefix + CreateDocumentation().Name;

        /// <summary>
        /// MVVM model used to setup the user interface/dialogs for this XilinxIP.  The
        /// IConfigurableNodeDialogViewModel is used to interact with node-specific controls.
        /// </summary>
        public abstract IConfigurableNodeDialogViewModel ConfigDialogViewModel { get; }

        /// <summary>
        /// Resolved from the host's shared exports on every access rather than stored on the node.
        /// </summary>
        public ITclResultCache TclResultCache => Host.GetSharedExportedValue<ITclResultCache>();

        /// <summary>
        /// Width of the element in the icon view.
        /// </summary>
        protected override float IconViewWidth => 40;

        /// <summary>
        /// Minimum height for the element in icon view.
        /// </summary> <remarks>This is the minimum height that will be used if there are no input terminals
        /// or the height resulting from the number of input terminals is not large enough.</remarks>
        protected override float IconViewMinimumHeight => 40;

        /// <summary>
        /// Returned in MHz. For example, a diagram clock of 40,000,000 Hz gives 40. When the
        /// definition is not an IDspDiagramModel, the value falls back to 40.
        /// </summary>
        public virtual double DesignClockFrequency
        {
            get
            {
                var dspDiagramModel = Definition as IDspDiagramModel;
                if (dspDiagramModel != null)
                {
                    return dspDiagramModel.DesignClockFrequencyHertz / Math.Pow(10,6);
                }
                return 40;
            }
        }

        #endregion

        #region IXilinxIP Functions

        /// <summary>
        /// Performs the post-action to the dialog after the user has made changes.
        /// This function only works if it is called from within a user-initiated transaction.
        /// The dialog's id must match the node id that the dialog was configured with.
        /// </summary>
        public void DoConfigDialogPostamble()
        {
            // Outside a user-initiated transaction this throws before any view update is
            // requested.
            if (!TransactionManager.IsOuterTransactionAUser)
            {
                throw new InvalidOperationException("This method only valid from within a user-initiated transaction.");
            }
            EnsureView(EnsureViewHints.Geometry | EnsureViewHints.Layout | EnsureViewHints.Terminals);
        }

        /// <summary>
        /// Helper to translate the <paramref name="channelIndex"/> to a well formatted terminal name.
        /// </summary>
        /// <param name="input">Input or output terminal?</param>
        /// <param name="channelIndex">Picks which name to generate with the correct prefix.</param>
        /// <returns>Correct terminal name.</returns>
        protected string GetTerminalName(bool input, int channelIndex)
        {
            // Invariant culture keeps identifiers stable across locales, for example "input 3" or
            // "output 0". These fixed English names are separate from the localized names in
            // CreateDocumentationForTerminalHelper.
            var nameFormat = input ? "input {0}" : "output {0}";
            return string.Format(CultureInfo.InvariantCulture, nameFormat, channelIndex);
        }

        /// <summary>
        /// Updates the node's terminals according to GetNumberOfInputTerminals() and GetNumberOfOutputTerminals()
        /// </summary> <remarks>It is safe to call this function even if the number of inputs/outputs hasn't changed!</remarks> 
        protected virtual void UpdateTerminals()
        {
            EnsureView(EnsureViewHints.Geometry | EnsureViewHints.Layout | EnsureViewHints.Terminals);
        }

        /// <summary>
        /// Update the terminals currently on the node to reflect a new number of channels.
        /// </summary>
        /// <param name="existing">Collection of existing terminals of the type to update.</param>
        /// <param name="inputs">Pass <see langword="true"/> for input terminals or <see langword="false"/> 
        /// for output terminals.</param>
        /// <param name="newChannelCount">New number of terminals to create.</param>
        /// <returns><see langword="true"/> if the number of terminals changed.</returns>
        protected bool UpdateTerminals(IEnumerable<Terminal> existing, bool inputs, int newChannelCount)
        {
            // Snapshot the terminals so that the deletes and inserts below do not change the
            // sequence being counted and walked.
            IEnumerable<Terminal> terminals = existing.ToList();
            int numExistingTerminals = terminals.Count();
            int difference = newChannelCount - numExistingTerminals;
            // Search for output terminals that are configurable and configured. If non-null,
            // its properties can be used to configure any new terminals we create below.
            var existingTemplateTerminal = OutputTerminals.OfType<ConfigurableTerminal>().FirstOrDefault(
                terminal => terminal.IsConfigured);
            // When the count drops, surplus terminals are deleted starting from the last one. For
            // example, going from 5 terminals to 3 deletes the last two. When the counts match,
            // nothing changes and false is returned.
            if (difference < 0)
            {
                // Remove the difference from the end of the list.
                difference = Math.Abs(difference);
                foreach (Terminal terminal in terminals.Reverse().Take(difference))
                {
                    terminal.Delete();
                }
            }
            else if (difference > 0)
            {
                // Add the difference to the end of the list.
                Terminal lastExisting = terminals.LastOrDefault();
                int totalNumTerminals = Components.Count();
                // New terminals go directly after the last existing terminal of this kind so each
                // group stays contiguous in Components. With no existing terminal they are
                // appended at the end. For example, with components [in0, in1, out0], a new input
                // lands at index 2.
                int newIndex = (lastExisting == null)
                                   ? totalNumTerminals
                                   : Components.IndexOf(
                                       component => ReferenceEquals(component, lastExisting))
                                     + 1;
                for (int i = numExistingTerminals; i < newChannelCount; i++)
                {
                    var terminal = inputs
                                       ? NodeTerminal.Create(ElementCreateInfo.ForNew)
                                       : (NodeTerminal)ConfigurableTerminal.CreateConfigurableTerminal(
                                             ElementCreateInfo.ForNew);
                    // Once the insertion point reaches the end of the collection, appending and
                    // inserting are the same, so AddComponent is used.
                    if (newIndex >= totalNumTerminals)
                    {
                        AddComponent(terminal);
                    }
                    else
                    {
                        InsertComponent(newIndex, terminal);
                    }

                    terminal.Direction = inputs ? Direction.Input : Direction.Output;
                    // Numbering continues from the existing count. Growing from 2 to 4 inputs adds
                    // "input 2" and "input 3".
                    terminal.TerminalIdentifier = GetTerminalName(inputs, i);
                    if (inputs)
                    {
                        // Only new input terminals are marked constant. Outputs keep the default
                        // usage.
                        terminal.Usage = TerminalUsage.Constant; // Only Inputs can be constant
                    }

                    // Initialize any properties on the terminal that exist on an existing terminal.
                    if (!inputs && existingTemplateTerminal != null)
                    {
                        // This cast is valid because output terminals are always created through
                        // CreateConfigurableTerminal above.
                        var newConfigTerminal = (ConfigurableTerminal)terminal;
                        newConfigTerminal.TypeOverrideKind = existingTemplateTerminal.TypeOverrideKind;
                        newConfigTerminal.DesiredType = existingTemplateTerminal.DesiredType;
                        newConfigTerminal.WordLengthReductionMode = existingTemplateTerminal.WordLengthReductionMode;
                    }
                    // Both counters advance so that the next terminal is placed after the one just
                    // added.
                    totalNumTerminals += 1;
                    newIndex += 1;
                }
            }
            // Any non-zero difference means terminals were added or removed. After Abs the value
            // is still non-zero when removals occurred.
            return difference != 0;
        }
        #endregion

        /// <summary>
        /// Output channel numbers are counted from the first output by subtracting the input count.
        /// This relies on inputs preceding outputs in terminal indexing. For example, with 2
        /// inputs, a terminal at Index 3 becomes output 1. Terminals with any other direction get
        /// an empty name.
        /// </summary>
        protected IDocumentation CreateDocumentationForTerminalHelper(Terminal terminal)
        {
            int channelIndex;
            string terminalNamePrefix;
            switch (terminal.Direction)
            {
                case Direction.Input:
                    channelIndex = terminal.Index;
                    terminalNamePrefix = LocalizedStrings.XilinxIP_Input_Terminal_Name_Prefix;
                    break;
                case Direction.Output:
                    channelIndex = terminal.Index - InputTerminals.Count();
                    terminalNamePrefix = LocalizedStrings.XilinxIP_Output_Terminal_Name_Prefix;
                    break;
                default:
                    return new DspNodeDocumentation(string.Empty);
            }
            return new DspNodeDocumentation(terminalNamePrefix + channelIndex);
        }

        #region IDfirGenerator Members

        public abstract NationalInstruments.Dfir.Node CreateDfir(NationalInstruments.Dfir.Diagram owningDiagram);

        #endregion
    }
}
