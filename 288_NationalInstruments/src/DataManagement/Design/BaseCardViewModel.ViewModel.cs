using NationalInstruments.Core;

namespace NationalInstruments.DataManagement.Design
{
    // Written new: the view model and query members of the card interface (364's IViewModel and IQueryService), which the
    // card view model declares and the card panel's selection reads.
    public abstract partial class BaseCardViewModel
    {
        /// <summary>Gets the model of the card: the binder of its plot.</summary>
        public virtual object Model => GraphPlotBinder;

        /// <summary>Gets the parent view model: cards have none.</summary>
        public virtual IViewModel ParentViewModel => null;

        /// <summary>Gets the card itself as a service, when it is one.</summary>
        public virtual QueryResult<T> QueryService<T>() where T : class
        {
            return new QueryResult<T>(this as T);
        }
    }
}
