using System.Collections.Generic;
using System.Windows;
using NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Resources;
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Adorners
{
    /// <summary>
    /// An adorner ViewModel that provides token count information about the attached terminal.
    /// </summary>
    public class TerminalTokenCountAdornerViewModel : InformationAdornerViewModel
    {
        private readonly List<AdornerDependentProperty> _dependentProperties = new List<AdornerDependentProperty>();

        /// <summary>
        /// Initializes a new instance of the <see cref="TerminalTokenCountAdornerViewModel"/> class.
        /// </summary>
        /// <param name="terminal">The terminal for which this ViewModel provides information.</param>
        public TerminalTokenCountAdornerViewModel(NodeTerminal terminal)
            : base(terminal.Owner.Definition as DspDiagramModel, terminal.Node.Owner as DisableDiagram)
        {
            // The as-casts in the base call pass null when the owner definition is not a
            // DspDiagramModel or the node's owner is not a DisableDiagram. TokenCount and
            // Visibility both read Terminal, so it is assigned first.
            Terminal = terminal;

            _dependentProperties.Add(new AdornerDependentProperty(SharedPropertyNames.TokenCountPropertyName));

            AdornerItems.Add(
                new InformationAdornerComponentViewModel(
                    () => TokenCount,
                    this,
                    SharedPropertyNames.TokenCountPropertyName,
                    LocalizedStrings.TerminalTokenCountAdornerViewModel_SamplesPerExecution,
                    false));

            // Completion of analysis re-raises only Visibility. The token count value refreshes
            // through its own dependency above.
            _dependentProperties.Add(
                new ForwardedAdornerDependentProperty(
                    SharedPropertyNames.AnalysisCompletePropertyName,
                    new List<string> { SharedPropertyNames.VisibilityPropertyName }));
        }

        /// <summary>
        /// Gets the terminal represented by this ViewModel.
        /// </summary>
        public NodeTerminal Terminal
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets a string representing the token count of the attached terminal.
        /// </summary>
        public string TokenCount
        {
            get
            {
                // With no model, the unknown placeholder is shown instead of a count.
                var model = Terminal.GetModel();

                if (model == null)
                {
                    return SharedConstants.UnknownValue;
                }

                return FormatPropertyValue(SharedPropertyNames.TokenCountPropertyName, model.GetDisplayTokenCount(Terminal));
            }
        }

        /// <summary>
        /// Gets the visibility of the adorner, which may be affected by compilation mode.
        /// </summary>
        public override Visibility Visibility
        {
            get
            {
                // Parameter terminals, and terminals on nodes compiled as constants, never show a
                // token count.
                if (Terminal.IsParameterTerminal() || ModelHelpers.IsCompiledAsConstant(Terminal.Node))
                {
                    return Visibility.Collapsed;
                }

                return base.Visibility;
            }
        }

        /// <summary>
        /// Gets the opacity with which the adorner should be displayed.
        /// </summary>
        public override double Opacity
        {
            // A fixed value, the same whatever the terminal's state.
            get { return 0.4; }
        }

        /// <summary>
        /// Gets the list of properties on which the adorner depends.
        /// </summary>
        /// <returns>The list of properties on which the adorner depends.</returns>
        protected override IEnumerable<AdornerDependentProperty> DependentProperties
        {
            get { return _dependentProperties; }
        }
    }
}
