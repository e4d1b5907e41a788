namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// A data view that shows processed values (made by an <see cref="IDataViewWithValueProcessorFactory"/>): it binds to
    /// the whole view model of its probe, not to the value alone.
    /// </summary>
    public interface IDataViewWithValueProcessor : IDataView
    {
        /// <summary>
        /// Binds the view to the view model that shows it (a probe's), which is also its data context.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        void BindToViewModel(object viewModel);
    }
}
