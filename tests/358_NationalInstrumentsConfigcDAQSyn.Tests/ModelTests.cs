using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using NationalInstruments.Config.cDAQSync;
using NationalInstruments.Config.cDAQSync.MIG;
using NationalInstruments.Internal.SystemApi;
using Xunit;

// The connection lists (SharedData) and the host link are shared by every page, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NationalInstruments.Config.cDAQSync.Tests
{
    /// <summary>
    /// The page's model over the item object the configuration host hands in (the DAQmx driver's connection calls
    /// and the item's System API property bag), played by a fake. The hardware inventory search goes to the
    /// native System API, which is not here, so the tests start with no chassis known.
    /// </summary>
    public class ModelTests
    {
        static SharedData Real
        {
            get { return SharedData.Instance(DeviceType.Real); }
        }

        [Fact]
        public void DiscoverThenUndo_SavesTheWiringAndPutsItBackThroughTheDriver()
        {
            var item = new ItemUI();
            var model = new Model(item.Object);
            Real.Connections = new ConnectionList { new Connection("Mod1/port0", "Mod2/port1") };

            var status = new DAQmxStatus();
            Guid jobKey = model.StartDiscover(DeviceType.Real, ref status);

            Assert.Equal(item.JobKey, jobKey);
            Assert.Empty(Real.Connections);
            Assert.Equal("Mod1/port0", Real.PreviousConnections.Single().InputConnection);

            Real.Connections = new ConnectionList { new Connection("Mod3/port0", "Mod4/port2") };
            status = model.UndoDiscover(DeviceType.Real);

            Assert.Equal(0, status.ErrorCode);
            Assert.Equal(new[] { "Remove Mod3/port0,Mod4/port2", "Add Mod1/port0,Mod2/port1" }, item.Calls);
        }

        [Fact]
        public void UndoDiscover_StopsAtTheFirstDriverFailure()
        {
            var item = new ItemUI { Failing = "Mod3/port0,Mod4/port2" };
            var model = new Model(item.Object);
            Real.PreviousConnections = new ConnectionList { new Connection("Mod1/port0", "Mod2/port1") };
            Real.Connections = new ConnectionList { new Connection("Mod3/port0", "Mod4/port2"), new Connection("Mod5/port0", "Mod6/port1") };

            DAQmxStatus status = model.UndoDiscover(DeviceType.Real);

            Assert.Equal(-200000, status.ErrorCode);
            Assert.Equal(new[] { "Remove Mod3/port0,Mod4/port2" }, item.Calls);
        }

        [Fact]
        public void AddConnection_SendsTheInputEndFirstAndReturnsTheDriverStatus()
        {
            var item = new ItemUI { Failing = "Mod1/port0,Mod2/port1" };
            var model = new Model(item.Object);

            DAQmxStatus status = model.AddConnection(new Connection("Mod2/port1", "Mod1/port0"));

            Assert.Equal(new[] { "Add Mod1/port0,Mod2/port1" }, item.Calls);
            Assert.Equal(-200000, status.ErrorCode);
            Assert.Equal("//localhost", model.GetMyItemUri());
        }

        [Fact]
        public void UpdateMyConnections_KeepsTheListOnADriverErrorAndShowsNoConnectionOfAnUnknownModule()
        {
            var item = new ItemUI { Connections = "Mod1/port0,Mod2/port1", ReadFails = true };
            var model = new Model(item.Object);
            Real.Connections = new ConnectionList { new Connection("Mod1/port0", "Mod2/port1") };

            model.UpdateMyConnections();
            Assert.Single(Real.Connections);

            item.ReadFails = false;
            model.UpdateMyConnections();
            Assert.Empty(Real.Connections);
        }

        /// <summary>
        /// The item object of the configuration host: one COM object with the driver's cDAQ Sync, attribute and
        /// help interfaces and the System API's native property bag. That bag's interface is an embedded interop
        /// type of the System API assembly, which can't be named here, so the fake is a proxy that takes every
        /// one of these interfaces. Its bag holds no properties.
        /// </summary>
        internal sealed class ItemUI : RealProxy, IRemotingTypeInfo
        {
            static readonly Type NativeBag = typeof(PropertyBag).Assembly.GetType("norvolin.ImxSysPropertyBag", true);

            public readonly Guid JobKey = Guid.NewGuid();
            public readonly List<string> Calls = new List<string>();
            public string Failing;
            public string Connections = "";
            public bool ReadFails;

            public ItemUI() : base(typeof(ITestCDAQSyncClassInterfaceItem))
            {
            }

            public object Object
            {
                get { return GetTransparentProxy(); }
            }

            public string TypeName { get; set; }

            public bool CanCastTo(Type fromType, object o)
            {
                return fromType == NativeBag || fromType.Namespace == typeof(DAQmxStatus).Namespace;
            }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                object[] args = call.Args;
                var failure = new DAQmxStatus { ErrorCode = -200000, ErrorDescription = "failed" };
                switch (call.MethodName)
                {
                    case "AddCDAQSyncConnection":
                    case "RemoveCDAQSyncConnection":
                        Calls.Add((call.MethodName.StartsWith("Add") ? "Add " : "Remove ") + args[0]);
                        if ((string)args[0] == Failing)
                            args[1] = failure;
                        break;
                    case "GetCDAQSyncConnections":
                        args[0] = Connections;
                        if (ReadFails)
                            args[1] = failure;
                        break;
                    case "BeginCDAQSyncAsyncJobAutoConfigure":
                    case "BeginCDAQSyncAsyncJobVerifyConnections":
                        args[0] = JobKey;
                        break;
                }
                // EnumProperties of the native bag gives no enumerator: an empty bag.
                return new ReturnMessage(null, args, args.Length, call.LogicalCallContext, call);
            }
        }
    }
}
