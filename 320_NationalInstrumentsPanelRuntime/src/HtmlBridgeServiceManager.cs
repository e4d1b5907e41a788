/*
 * Routes JavaScript service calls that arrive through a single bridge callback to service objects
 * registered under their service IDs. Initialize should run first, because it stores the browser
 * and bridge, and RegisterService hands that stored bridge to each new service. On each call,
 * OnInvokeServiceFunction looks up the service, parses the JSON argument text, passes the stored
 * browser along, and returns the service's JSON result as a string. Uninitialize unregisters the
 * callback and empties the registry.
 */
using NationalInstruments.Controls;
using NationalInstruments.Core;
using System;
using System.Collections.Generic;
using System.Json;

namespace NationalInstruments.PanelRuntime
{
	/// <summary>
    /// This class is responsible for setting up a service which can be invoked by javascript
    /// through the 'InvokeServiceFunction' bridge callback.
    /// 
    /// Register a handler for the given service and then invoke it with the view name, serviceId,
    /// functionName, and Json-encoded arguments. 
    /// </summary>
	public class HtmlBridgeServiceManager
	{
        public HtmlBridgeServiceManager()
        {
        }

        public void Initialize(WellaVan browser, IHtmlBridge bridge)
        {
            if (browser == null)
            {
                throw new ArgumentNullException("browser");
            }
            if (bridge == null)
            {
                throw new ArgumentNullException("bridge");
            }
            _browser = browser;
            _bridge = bridge;
            // The handler takes the view name, service ID, function name and argument JSON as
            // strings, and returns its result as a JSON string.
            _bridge.RegisterCallback<string, string, string, string, string>(InvokeServiceFunctionEventName, OnInvokeServiceFunction);
        }

        public void Uninitialize()
        {
            if (_bridge != null)
            {
                _bridge.UnregisterCallback(InvokeServiceFunctionEventName);
                _bridge = null;
            }
            _browser = null;
            // Removed services are not notified, and a later Initialize starts with an empty
            // registry.
            _services.Clear();
        }

        public void RegisterService(IHtmlBridgeService service)
        {
            if (service == null)
            {
                throw new ArgumentNullException("service");
            }
            // A duplicate ID throws instead of replacing the entry, so the first service keeps the
            // ID. A service is initialized only after it has been stored.
            if (!_services.ContainsKey(service.ServiceId))
            {
                _services[service.ServiceId] = service;
                service.Initialize(_bridge);
                return;
            }
            throw new ArgumentException("A service with the given Service ID is already registered", "service");
        }

        private string OnInvokeServiceFunction(IHtmlBridge bridge, string viName, string serviceId, string functionName, string functionArgsJson)
        {
            IHtmlBridgeService service;
            if (_services.TryGetValue(serviceId, out service))
            {
                // JsonValue.Parse throws on malformed argument text, and any exception from the
                // parse or the service passes to the bridge caller uncaught.
                JsonObject result = service.Invoke(_browser, viName, functionName, JsonValue.Parse(functionArgsJson));
                return result.ToString();
            }
            // An unknown ID throws instead of returning an error result.
            throw new ArgumentException("Invalid Service ID", "serviceId");
        }

		private WellaVan _browser;

		private IHtmlBridge _bridge;

		private readonly Dictionary<string,IHtmlBridgeService> _services = new Dictionary< string, IHtmlBridgeService>();

		private const string InvokeServiceFunctionEventName = "InvokeServiceFunction";
	}
}
