namespace NationalInstruments.Design
{
    // Written new: the weight and chaining of a view model as a service (IWeightedService, IChainedService), which
    // the view models that declare those interfaces (part 390's ComponentViewModel) take from here and others
    // (part 309's TypeDefinitionReferenceViewModel) override per service type.
    public partial class ElementViewModel
    {
        /// <summary>
        /// Gets the weight of this view model among the services of type <typeparamref name="T"/> (lower comes first).
        /// </summary>
        /// <typeparam name="T">The service type queried.</typeparam>
        /// <returns>The weight; 0.5 unless a view model says otherwise.</returns>
        public virtual double GetWeight<T>()
        {
            return 0.5;
        }

        /// <summary>
        /// Gets whether this view model, as a service of type <typeparamref name="T"/>, ends the chained query.
        /// </summary>
        /// <typeparam name="T">The service type queried.</typeparam>
        /// <returns>False unless a view model says otherwise: the services after it are still given.</returns>
        public virtual bool GetHandled<T>()
        {
            return false;
        }
    }
}
