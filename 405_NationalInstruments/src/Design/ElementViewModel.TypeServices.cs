using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new (309's context palette asks the view model of a wire's end for the palette item providers of the
    // wire's data type): the type services of the view model's composition.
    public partial class ElementViewModel
    {
        /// <summary>Gets the services of kind <typeparamref name="T"/> the composition's type service providers offer for a
        /// data type (<see cref="StockDiagramUIResources.QueryTypeService{T}(Element, ValriTor)"/>); none without a host.</summary>
        /// <typeparam name="T">The kind of service.</typeparam>
        /// <param name="type">The data type.</param>
        /// <returns>The services.</returns>
        public IEnumerable<T> QueryTypeService<T>(ValriTor type) where T : class
        {
            var resources = Host == null || Host.IsDisposed ? null : Host.GetSharedExportedValue<StockDiagramUIResources>();
            return resources?.QueryTypeService<T>(Element, type) ?? Enumerable.Empty<T>();
        }
    }
}
