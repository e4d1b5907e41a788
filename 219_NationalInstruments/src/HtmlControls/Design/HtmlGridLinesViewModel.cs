using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.HtmlControls.Design
{
    /// <summary>
    /// View Model for Grid Lines Html view
    /// </summary>
    public class HtmlGridLinesViewModel : Restricted.Controls.LabVIEW.Design.Designer.GridLinesViewModel
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="model">GridLinesModel for which this is ViewModel</param>
        public HtmlGridLinesViewModel(HtmlGridLinesModel model)
            : base(model)
        {
            // nothing to do here.
        }

        /// <inheritdoc />
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // Base handling runs first, before the axis is told to refresh its grid line style.
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            // We push the grid line properties down into the CartesianAxis style,
            // which we do when either Grid Lines or Visibility change.
            switch (propertyName)
            {
                // Only these two properties reach the axis style; every other property change
                // stops after the base call.
                case "GridLines":
                case "Visibility":
                    // get the parent of this Model, which will be our CartesianAxis' Model
                    var model = (HtmlCartesianAxisModel)Model.Owner;
                    if (model != null)
                    {
                        // Finds or creates the axis view model, so the style is pushed even if the
                        // axis had none yet.
                        var viewModel = (HtmlCartesianAxisViewModel)EditControl.FindOrCreateViewModelForModel(null, model);
                        viewModel?.UpdateGridLinesProperties();
                    }
                    break;
            }
        }
    }
}
