/*
 * Presents a placeholder multi-diagram structure as a stacked structure. Reading or writing
 * Pattern goes straight to the model's selected placeholder diagram, and Patterns lists the
 * pattern of each nested PlaceholderDiagram. ModelPropertyChanged refreshes the bindings that
 * depend on the selected diagram, or on the patterns, once the changed element is attached.
 * CreateVisualControl supplies a PlaceholderMultiDiagramStructureControl.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Represents a viewmodel for the <see cref="PlaceholderMultiDiagramStructure"/> model.
    /// </summary>
    /// <seealso cref="StackedStructureViewModel" />
    public class PlaceholderMultiDiagramStructureEditor : StackedStructureViewModel
    {
        /// <summary>Initializes a new instance of the <see cref="PlaceholderMultiDiagramStructureEditor" /> class.</summary>
        /// <param name="model">The model this instance manages.</param>
        public PlaceholderMultiDiagramStructureEditor(PlaceholderMultiDiagramStructure model)
            : base(model)
        {
        }

        /// <summary>Gets the underlying model.</summary>
        public PlaceholderMultiDiagramStructure Model => (PlaceholderMultiDiagramStructure)base.Model;

        /// <inheritdoc />
        public override string Pattern
        {
            get
            {
                // The value comes from whichever placeholder diagram is selected at the moment, so
                // it changes when the selection changes.
                return Model.SelectedPlaceholderDiagram.Pattern;
            }

            set
            {
                Model.SelectedPlaceholderDiagram.Pattern = value;
            }
        }

        /// <inheritdoc />
        public override IEnumerable<string> Patterns => Model.NestedDiagrams.OfType<PlaceholderDiagram>().Select(diagram => diagram.Pattern);

        /// <inheritdoc />
        public override void AddDiagram()
        {
            throw new NotImplementedException();
        }

        /// <inheritdoc />
        public override bool FinishEdit()
        {
            // No edit state is kept, so finishing an edit does no work and always reports success.
            return true;
        }

        /// <inheritdoc />
        public override string ViewTemplate => string.Empty;

        /// <inheritdoc />
        protected override PlatformVisual CreateVisualControl(PlatformVisual parent)
        {
            return new PlaceholderMultiDiagramStructureControl();
        }

        /// <inheritdoc />
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            // Base handling has already run at this point. Changes on elements that are not
            // attached produce no further notifications.
            if (modelElement.State != ElementState.Attached)
            {
                return;
            }

            if (propertyName == nameof(Model.SelectedDiagram))
            {
                NotifyPropertyChanged(nameof(SelectedDiagram));
                // Each border node that has a view model in the edit control is asked to
                // re-render. Border nodes without a view model, or with no edit control present,
                // are skipped.
                foreach (BorderNode border in Model.BorderNodes)
                {
                    if (EditControl is not null && EditControl.TryGetViewModelForModel(border) is BorderNodeViewModel viewModel)
                    {
                        viewModel.InvalidateRender();
                    }
                }
            }
            else if (propertyName == nameof(Pattern))
            {
                // A changed pattern alters what the Patterns property yields, so listeners on both
                // the diagram list and the pattern list are notified.
                NotifyPropertyChanged("Diagrams");
                NotifyPropertyChanged("Patterns");
            }
        }
    }
}
