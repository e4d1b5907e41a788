using System.Collections.Generic;

namespace NationalInstruments.Design
{
    // Written new: the services set on a view model (part 318's LabelViewModel takes its owner's context help service)
    // or attached to it (part 318's panel view model provider attaches the run-finished services), which QueryService
    // gives before its element's.
    public partial class ElementViewModel
    {
        private readonly List<object> _services = new List<object>();

        /// <summary>Sets the view model's service of a type, in place of the one it had.</summary>
        /// <typeparam name="T">The service type.</typeparam>
        /// <param name="service">The service.</param>
        public void SetService<T>(T service) where T : class
        {
            _services.RemoveAll(existing => existing is T);
            _services.Add(service);
        }

        /// <inheritdoc />
        public void AttachService(object service)
        {
            if (!_services.Contains(service))
            {
                _services.Add(service);
            }
        }
    }
}
