/*
 * Shared helpers for the network and certificate tests. UseService points the shared host at a
 * local service's port and marks the target connected, with its web server known and running.
 * Prop, Bags and Adapter build the property-bag XML the service returns. Run starts an operation
 * with no synchronization context and blocks until all its workers complete. The assembly
 * attribute turns off parallel test runs, since every test changes the one
 * ExternalHostApp.Current.
 */
using System;
using System.Linq;
using System.Threading;
using NationalInstruments.Config.MAX;
using NationalInstruments.Config.ObjectModel;
using NationalInstruments.Config.SysConfig.SysApiExtension;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.Tests;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NationalInstruments.Config.NetworkConfig.Tests
{
    /// <summary>
    /// The pages share the host link (ExternalHostApp.Current): it is pointed at a System API service on the
    /// loopback interface, which also serves the certificate requests.
    /// </summary>
    internal static class Target
    {
        public static void UseService(LocalSysApiService service)
        {
            ExternalHostApp host = ExternalHostApp.Current;
            // The host URI and the framework's server port both point at the local service, so
            // certificate requests and System API calls both reach it.
            host.TargetHostUri = new Uri("http://127.0.0.1:" + service.Port + "/");
            host.SysApiFramework.ServerPort = service.Port;
            // Setting all three flags true undoes whatever target state an earlier test left.
            host.UpdateTargetState(true, true, true);
        }

        public static string Prop(SysConfigAttribute tag, AttributeType type, string value)
        {
            return Prop((AttributeTagID)tag, type, value);
        }

        public static string Prop(AttributeTagID tag, AttributeType type, string value)
        {
            // Tag and type are written as hexadecimal with no prefix, so a tag of 255 gives
            // tag="FF".
            return string.Format("<Property tag=\"{0:X}\" type=\"{1:X}\">{2}</Property>", (int)tag, (int)type, value);
        }

        public static string Bags(params string[] bags)
        {
            // Each fragment gets its own PropertyBag element, so each argument becomes one item in
            // the reply.
            return "<PropertyBags>" + string.Concat(bags.Select(bag => "<PropertyBag>" + bag + "</PropertyBag>")) + "</PropertyBags>";
        }

        /// <summary>An adapter as the service reports it.</summary>
        public static string Adapter(string name, uint mode, uint type, bool primary)
        {
            // The item URI ends in the adapter's name, which is also its user alias. The primary
            // flag is written as "1" or "0" for the Bool type.
            return Prop(AttributeTagID.ItemURI, AttributeType.UnicodeString, "//localhost/nisyscfg/" + name)
                + Prop(AttributeTagID.DriverUserAlias0, AttributeType.UnicodeString, name)
                + Prop(SysConfigAttribute.AdapterMode, AttributeType.UnsignedInt, mode.ToString())
                + Prop(SysConfigAttribute.AdapterType, AttributeType.UnsignedInt, type.ToString())
                + Prop(SysConfigAttribute.AdapterIsPrimary, AttributeType.Bool, primary ? "1" : "0");
        }

        /// <summary>
        /// Starts an operation and waits until all its workers are complete (the callbacks run where the replies
        /// arrive).
        /// </summary>
        public static OperationCompleteEventArgs Run<TState>(TState state, Action<TState> start) where TState : OperationState
        {
            OperationCompleteEventArgs result = null;
            var done = new ManualResetEventSlim();
            // The handler is attached before start runs, so a completion raised during start is
            // not missed.
            state.AllWorkersComplete += (sender, e) =>
            {
                result = e;
                done.Set();
            };
            SynchronizationContext saved = SynchronizationContext.Current;
            // With no context current, the completion is raised on the thread where the reply
            // arrives rather than posted back to this thread, which is blocked in done.Wait.
            SynchronizationContext.SetSynchronizationContext(null);
            try
            {
                start(state);
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(saved);
            }
            // The completion's arguments are returned so callers can check FirstErrorOrWarning.
            Assert.True(done.Wait(TimeSpan.FromSeconds(20)), "The operation did not complete.");
            return result;
        }
    }
}
