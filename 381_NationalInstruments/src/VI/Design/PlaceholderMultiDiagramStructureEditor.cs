using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.NIDock;
using NationalInstruments.DataManagement;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Design;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model for a placeholder multi-diagram structure
    /// </summary>
    public class PlaceholderMultiDiagramStructureEditor : StackedStructureViewModel
    {
        /// <summary>
        /// View model for a placeholder multi-diagram structure; Pattern reads and writes the
        /// pattern of the selected placeholder diagram only.
        /// </summary>
        public PlaceholderMultiDiagramStructureEditor(NationalInstruments.VI.SourceModel.PlaceholderMultiDiagramStructure model) : base(model)
        {
        }

        /// <summary>
        /// Returns the model associated with this object
        /// </summary>
        public new NationalInstruments.VI.SourceModel.PlaceholderMultiDiagramStructure Model
        {
            get { return (NationalInstruments.VI.SourceModel.PlaceholderMultiDiagramStructure) base.Model; }
        }

        /// <summary>
        /// Gets or sets the pattern of the selected diagram
        /// </summary>
        public override string Pattern
        {
            get
            {
                return Model.SelectedPlaceholderDiagram.Pattern;
            }
            set
            {
                Model.SelectedPlaceholderDiagram.Pattern = value;
            }
        }



        /// <summary>
        /// Gets the patterns of the diagrams in the model
        /// </summary>
        [SuppressMessage("Microsoft.Concurrency", "CA8000:MarkMembersAsStaticRule", Justification = "Required for binding")]
        public override IEnumerable<string> Patterns
        {
            get
            {
                // Non-placeholder diagrams are skipped, so this list can be shorter than
                // NestedDiagrams.
                return Model.NestedDiagrams.OfType<NationalInstruments.VI.SourceModel.PlaceholderDiagram>().Select(diagram => diagram.Pattern);
            }
        }

        /// <summary>
        /// Gets the viewTemplate of the model
        /// </summary>
        [SuppressMessage("Microsoft.Concurrency", "CA8000:MarkMembersAsStaticRule", Justification = "Required for binding")]
        public override string ViewTemplate
        {
            // An empty template is returned no matter what the model holds.
            get { return string.Empty; }
        }


        /// <summary>
        /// Called after the user hits "Enter" during edit.
        /// </summary>
        /// <returns>Whether edit successfully completed</returns>
        public override bool FinishEdit()
        {
            // Nothing to do
            return true;
        }

        protected override PlatformVisual CreateVisualControl(PlatformVisual parent)
        {
            return new PlaceholderMultiDiagramStructureControl();
        }

        /// <summary>
        /// Workhorse for monitoring model changes and taking appropriate action.
        /// </summary>
        /// <param name="modelElement">The element whose property changed</param>
        /// <param name="propertyName">The property name that got changed</param>
        /// <param name="transactionItem">The transaction item that changed the property</param>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            // Changes on elements that are no longer alive, such as during deletion, are ignored
            // after the base class has handled them.
            if (modelElement.State != ElementState.Alive)
            {
                return;
            }

            if (propertyName == "SelectedDiagram")
            {
                NotifyPropertyChanged("SelectedDiagram");
                // Border nodes draw per selected diagram, so every border node is redrawn when the
                // selection changes. This is skipped when there is no edit control.
                foreach (BorderNode borderNode in Model.BorderNodes)
                {
                    if (EditControl != null)
                    {
                        BorderNodeViewModel borderNodeViewModel = EditControl.TryGetViewModelForModel(borderNode) as BorderNodeViewModel;

                        if (borderNodeViewModel != null)
                        {
                            borderNodeViewModel.InvalidateRender();
                        }
                    }
                }
            }
            else if (propertyName == "Pattern")
            {
                // A pattern change alters the Patterns list, so the diagram bindings are
                // refreshed.
                NotifyPropertyChanged("Diagrams");
                NotifyPropertyChanged("Patterns");
            }
        }
    }
}
