using System;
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

        /// <summary>Sets the view model's service of a type, in place of the one it had (the service aggregator's form).</summary>
        /// <typeparam name="T">The service type.</typeparam>
        /// <param name="service">The service.</param>
        public void SetService<T>(object service) where T : class
        {
            _services.RemoveAll(existing => existing is T);
            _services.Add(service);
        }

        /// <summary>Removes a service set on or attached to the view model; answers whether it had it.</summary>
        public bool RemoveService(object service) => _services.Remove(service);

        /// <summary>Removes the services set on or attached to the view model that <paramref name="match"/> picks; answers how many.</summary>
        public int RemoveAll(Predicate<object> match) => _services.RemoveAll(match);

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
