/*
 * One test shows how a property-symbol command reaches a control's label. It builds a labelled and
 * an unlabelled PanelTestControl and a label in one file, then asks the model's creator for a data
 * model for each control with the foreground symbol. It then checks setting, undo and reading on
 * both.
 */
using NationalInstruments.Core;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.PanelCommon.Tests
{
    // The label data model of a property-symbol command: the value a control's command shows and sets is its label's,
    // set in one undoable transaction; a control without a label shows none and is skipped.
    public class PropertySymbolLabelModelTests
    {
        [Fact]
        public void TheCommandsValueIsTheLabelsAndIsSetOnTheLabelUndoably()
        {
            var definition = new PanelTestDefinition();
            var file = SourceFile.Create(null, definition);
            var labelled = new PanelTestControl();
            var unlabelled = new PanelTestControl();
            var label = LabelModel.Create(ElementCreateInfo.ForNew);
            file.TransactionManager.TransactTopLevel("Add", TransactionPurpose.User, () =>
            {
                definition.AddComponent(labelled);
                definition.AddComponent(unlabelled);
                definition.AddComponent(label);
                // Only labelled is given the label, through its panel control view.
                labelled.ToPanelControl().Label = label;
            });

            // The data model is made for this one control and the foreground symbol; reads and
            // writes go to the label.
            var dataModel = PropertySymbolLabelModel.GetCreator().AttemptToCreate(new Element[] { labelled }, VisualModel.ForegroundSymbol, null, true);
            dataModel.Value = SMColors.Red;
            Assert.Equal(SMColors.Red, label.Foreground);
            // The control's own foreground stays black.
            Assert.Equal(SMColors.Black, labelled.Foreground);
            Assert.Equal(SMColors.Red, dataModel.Value);

            // A single undo reverts the set, so the set was one transaction.
            file.TransactionManager.Undo();
            Assert.Equal(SMColors.Black, label.Foreground);

            var noLabel = PropertySymbolLabelModel.GetCreator().AttemptToCreate(new Element[] { unlabelled }, VisualModel.ForegroundSymbol, null, true);
            // With no label the value reads null, and setting it changes nothing on the control.
            Assert.Null(noLabel.Value);
            noLabel.Value = SMColors.Red;
            Assert.Equal(SMColors.Black, unlabelled.Foreground);
        }
    }
}
