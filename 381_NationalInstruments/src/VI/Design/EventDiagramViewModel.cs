using System.Linq;
using System.Windows;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DataManagement;
using NationalInstruments.Dfir;
using NationalInstruments.Linking;
using NationalInstruments.PanelCommon;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Design;
using NationalInstruments.Tools;
using NationalInstruments.VI.SourceModel;
using LocalizedStrings = NationalInstruments.LabVIEW.VI.Resources.LocalizedStrings;
using NationalInstruments.Compiler;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// This class provides the presentation code for the
    /// <see cref="NationalInstruments.VI.SourceModel.EventDiagram"/>.
    /// </summary>
    public sealed class EventDiagramViewModel : ViewElementParentViewModel
    {
        /// <summary>
        /// Constructs a <see cref="EventDiagramViewModel"/> with the given model element.
        /// </summary>
        /// <param name="element">The <see cref="EventDiagram"/> element.</param>
        public EventDiagramViewModel(EventDiagram element)
            : base(element)
        {
        }

        /// <summary>
        /// Gets the source model element being wrapped by this view-model.
        /// </summary>
        public EventDiagram EventDiagram => (EventDiagram)Element;

        /// <summary>
        /// Gets the pattern of the attached events.
        /// </summary>
        public string Pattern
        {
            get
            {
                // The pattern is only read from the model; the empty setter lets two-way bindings
                // compile without writing back.
                return ((EventDiagram)Model).Pattern;
            } 
            set { } // Readonly from the case structure.
        }

        /// <summary>
        /// Margin around the inner structure.
        /// </summary>
        public Thickness Margin => (Thickness)EventDiagram.Structure.OuterBorderThickness;

        /// <summary>
        /// Gets whether the right rail cases list editor is read-only or not.
        /// </summary>
        public bool IsRightRailCasesListEditorReadOnly => true;

        /// <inheritdoc/>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            // The pattern depends on the attached events, so a change to either refreshes the
            // bound Pattern.
            if (propertyName == "Pattern" || propertyName == "AttachedEvents")
            {
                NotifyPropertyChanged("Pattern");
            }
        }
    }
}
