using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace NationalInstruments.CWIMAQControls.Tests
{
    /// <summary>
    /// Plays the control's side of COM events: the connection point container that an event provider is made with,
    /// and the one connection point it hands out, which records the sinks advised on it.
    /// </summary>
    internal sealed class FakeEventSource : UCOMIConnectionPointContainer, UCOMIConnectionPoint
    {
        private int nextCookie = 1;

        public Guid? RequestedInterface { get; private set; }
        public Dictionary<int, object> Sinks { get; } = new Dictionary<int, object>();
        public List<int> Unadvised { get; } = new List<int>();

        /// <summary>
        /// Calls each connected sink, as the control does when it fires an event.
        /// </summary>
        public void Fire<TSink>(Action<TSink> call)
        {
            foreach (object sink in new List<object>(Sinks.Values))
            {
                call((TSink)sink);
            }
        }

        public void FindConnectionPoint(ref Guid riid, out UCOMIConnectionPoint ppCP)
        {
            RequestedInterface = riid;
            ppCP = this;
        }

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            pdwCookie = nextCookie++;
            Sinks.Add(pdwCookie, pUnkSink);
        }

        public void Unadvise(int dwCookie)
        {
            Unadvised.Add(dwCookie);
            Sinks.Remove(dwCookie);
        }

        public void EnumConnectionPoints(out UCOMIEnumConnectionPoints ppEnum) => throw new NotSupportedException();
        public void GetConnectionInterface(out Guid pIID) => throw new NotSupportedException();
        public void GetConnectionPointContainer(out UCOMIConnectionPointContainer ppCPC) => throw new NotSupportedException();
        public void EnumConnections(out UCOMIEnumConnections ppEnum) => throw new NotSupportedException();
    }

    /// <summary>
    /// Plays an attached ActiveX control behind a host's dispatch interface: records each call with the arguments it
    /// received, and answers with the value set for the member's name (by-reference arguments get the values set for
    /// "name:index").
    /// </summary>
    internal sealed class FakeControl<T> : RealProxy where T : class
    {
        public FakeControl() : base(typeof(T)) { }

        public Dictionary<string, object> Answers { get; } = new Dictionary<string, object>();
        public List<Tuple<string, object[]>> Calls { get; } = new List<Tuple<string, object[]>>();

        public T Control => (T)GetTransparentProxy();

        /// <summary>
        /// Attaches the fake where the host keeps its control once AxHost has created it.
        /// </summary>
        public void AttachTo(object host)
        {
            host.GetType().GetField("ocx", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(host, Control);
        }

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            object[] args = call.Args;
            Calls.Add(Tuple.Create(call.MethodName, (object[])args.Clone()));
            var method = (MethodInfo)call.MethodBase;
            ParameterInfo[] parameters = method.GetParameters();
            for (int i = 0; i < parameters.Length; i++)
            {
                if (parameters[i].ParameterType.IsByRef && Answers.TryGetValue(call.MethodName + ":" + i, out object value))
                {
                    args[i] = value;
                }
            }
            object result = null;
            if (method.ReturnType != typeof(void) && !Answers.TryGetValue(call.MethodName, out result) && method.ReturnType.IsValueType)
            {
                result = Activator.CreateInstance(method.ReturnType);
            }
            return new ReturnMessage(result, args, args.Length, call.LogicalCallContext, call);
        }
    }
}
