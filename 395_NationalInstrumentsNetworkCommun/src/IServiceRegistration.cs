/*
 * Declares the handle a service registration returns. It adds or removes alias registrations
 * described by name, type, vendor, version and extra bytes, and gets or sets attributes keyed by
 * ServiceAttribute, whose only member is Undefined.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.NetworkCommunication.LogosXT
{
    [SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix", Justification = "No")]
    public enum ServiceAttribute
    {
        Undefined,
    }

    public interface IServiceRegistration : IDisposable
    {
        void RegisterAlias(string serviceName, string serviceType, string vendor,
                                string version, byte[] extra);
        void UnregisterAlias(string serviceName, string serviceType, string vendor,
                                    string version, byte[] extra);
        object GetAttribute(ServiceAttribute requestedAttribute);
        void SetAttribute(ServiceAttribute requestedAttribute, object newValue);
    }
}
