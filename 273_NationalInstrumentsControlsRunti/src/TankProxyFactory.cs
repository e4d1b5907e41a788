using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
    /// <summary>
    /// A factory which creates TankDouble ControlReferenceProxy.
    /// </summary>
    [ExportControlReferenceProxyFactory(ProxyKind)]
    public class TankDoubleProxyFactory : ControlReferenceProxyFactory<TankDoubleProxy>
    {
        /// <summary>
        /// Canonical name for TankDouble proxy kind.
        /// </summary>
        public const string ProxyKind = "NationalInstruments.Controls.TankDouble";

        /// <summary>
        /// Finds a TankDouble ControlReferenceProxy matching the modelId or creates it if it does not exist.
        /// </summary>
        /// <param name="modelId">Model id corresponding to control reference being searched for.</param>
        /// <param name="executable">Executable associated with the control reference.</param>
        /// <returns></returns>
        public static TankDoubleProxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
        {
            // The cast throws if the reference for modelId was created by a different factory
            // kind.
            return (TankDoubleProxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
        }

        /// <summary>
        /// Finds a TankDouble ControlReferenceProxy matching the modelId or creates it if it does not exist and gets the control reference of the associated proxy.
        /// </summary>
        /// <param name="modelId">Model id corresponding to control reference being searched for.</param>
        /// <param name="executable">Executable associated with the control reference.</param>
        /// <returns></returns>
        public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
        {
            // This returns the control reference number rather than the proxy, for callers that
            // only need the handle.
            return (uint)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
        }
    }

    /// <summary>
    /// A factory which creates TankSingle ControlReferenceProxy.
    /// </summary>
    [ExportControlReferenceProxyFactory(ProxyKind)]
    public class TankSingleProxyFactory : ControlReferenceProxyFactory<TankSingleProxy>
    {
        /// <summary>
        /// Canonical name for TankSingle proxy kind.
        /// </summary>
        public const string ProxyKind = "NationalInstruments.Controls.TankSingle";

        /// <summary>
        /// Finds a TankSingle ControlReferenceProxy matching the modelId or creates it if it does not exist.
        /// </summary>
        /// <param name="modelId">Model id corresponding to control reference being searched for.</param>
        /// <param name="executable">Executable associated with the control reference.</param>
        /// <returns></returns>
        public static TankSingleProxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
        {
            // Each typed factory below casts to its own proxy class; ProxyKind selects which
            // factory the MEF export resolves.
            return (TankSingleProxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
        }

        /// <summary>
        /// Finds a TankSingle ControlReferenceProxy matching the modelId or creates it if it does not exist and gets the control reference of the associated proxy.
        /// </summary>
        /// <param name="modelId">Model id corresponding to control reference being searched for.</param>
        /// <param name="executable">Executable associated with the control reference.</param>
        /// <returns></returns>
        public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
        {
            return (uint)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
        }
    }

    /// <summary>
    /// A factory which creates TankInt64 ControlReferenceProxy.
    /// </summary>
    [ExportControlReferenceProxyFactory(ProxyKind)]
    public class TankInt64ProxyFactory : ControlReferenceProxyFactory<TankInt64Proxy>
    {
        /// <summary>
        /// Canonical name for TankInt64 proxy kind.
        /// </summary>
        public const string ProxyKind = "NationalInstruments.Controls.TankInt64";

        /// <summary>
        /// Finds a TankInt64 ControlReferenceProxy matching the modelId or creates it if it does not exist.
        /// </summary>
        /// <param name="modelId">Model id corresponding to control reference being searched for.</param>
        /// <param name="executable">Executable associated with the control reference.</param>
        /// <returns></returns>
        public static TankInt64Proxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
        {
            // Each ProxyKind string must be unique across exported factories, so that modelIds map
            // to the right typed proxy.
            return (TankInt64Proxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
        }

        /// <summary>
        /// Finds a TankInt64 ControlReferenceProxy matching the modelId or creates it if it does not exist and gets the control reference of the associated proxy.
        /// </summary>
        /// <param name="modelId">Model id corresponding to control reference being searched for.</param>
        /// <param name="executable">Executable associated with the control reference.</param>
        /// <returns></returns>
        public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
        {
            return (uint)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
        }
    }

    /// <summary>
    /// A factory which creates TankInt32 ControlReferenceProxy.
    /// </summary>
    [ExportControlReferenceProxyFactory(ProxyKind)]
    public class TankInt32ProxyFactory : ControlReferenceProxyFactory<TankInt32Proxy>
    {
        /// <summary>
        /// Canonical name for TankInt32 proxy kind.
        /// </summary>
        public const string ProxyKind = "NationalInstruments.Controls.TankInt32";

        /// <summary>
        /// Finds a TankInt32 ControlReferenceProxy matching the modelId or creates it if it does not exist.
        /// </summary>
        /// <param name="modelId">Model id corresponding to control reference being searched for.</param>
        /// <param name="executable">Executable associated with the control reference.</param>
        /// <returns></returns>
        public static TankInt32Proxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
        {
            // The cast fails if the model's proxy kind is not TankInt32.
            return (TankInt32Proxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
        }

        /// <summary>
        /// Finds a TankInt32 ControlReferenceProxy matching the modelId or creates it if it does not exist and gets the control reference of the associated proxy.
        /// </summary>
        /// <param name="modelId">Model id corresponding to control reference being searched for.</param>
        /// <param name="executable">Executable associated with the control reference.</param>
        /// <returns></returns>
        public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
        {
            return (uint)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
        }
    }

    /// <summary>
    /// A factory which creates TankInt16 ControlReferenceProxy.
    /// </summary>
    [ExportControlReferenceProxyFactory(ProxyKind)]
    public class TankInt16ProxyFactory : ControlReferenceProxyFactory<TankInt16Proxy>
    {
        /// <summary>
        /// Canonical name for TankInt16 proxy kind.
        /// </summary>
        public const string ProxyKind = "NationalInstruments.Controls.TankInt16";

        /// <summary>
        /// Finds a TankInt16 ControlReferenceProxy matching the modelId or creates it if it does not exist.
        /// </summary>
        /// <param name="modelId">Model id corresponding to control reference being searched for.</param>
        /// <param name="executable">Executable associated with the control reference.</param>
        /// <returns></returns>
        public static TankInt16Proxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
        {
            // The cast fails if the model's proxy kind is not TankInt16.
            return (TankInt16Proxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
        }

        /// <summary>
        /// Finds a TankInt16 ControlReferenceProxy matching the modelId or creates it if it does not exist and gets the control reference of the associated proxy.
        /// </summary>
        /// <param name="modelId">Model id corresponding to control reference being searched for.</param>
        /// <param name="executable">Executable associated with the control reference.</param>
        /// <returns></returns>
        public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
        {
            return (uint)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
        }
    }

    /// <summary>
    /// A factory which creates TankInt8 ControlReferenceProxy.
    /// </summary>
    [ExportControlReferenceProxyFactory(ProxyKind)]
    public class TankInt8ProxyFactory : ControlReferenceProxyFactory<TankInt8Proxy>
    {
        /// <summary>
        /// Canonical name for TankInt8 proxy kind.
        /// </summary>
        public const string ProxyKind = "NationalInstruments.Controls.TankInt8";

        /// <summary>
        /// Finds a TankInt8 ControlReferenceProxy matching the modelId or creates it if it does not exist.
        /// </summary>
        /// <param name="modelId">Model id corresponding to control reference being searched for.</param>
        /// <param name="executable">Executable associated with the control reference.</param>
        /// <returns></returns>
        public static TankInt8Proxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
        {
            // The cast fails if the model's proxy kind is not TankInt8.
            return (TankInt8Proxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
        }

        /// <summary>
        /// Finds a TankInt8 ControlReferenceProxy matching the modelId or creates it if it does not exist and gets the control reference of the associated proxy.
        /// </summary>
        /// <param name="modelId">Model id corresponding to control reference being searched for.</param>
        /// <param name="executable">Executable associated with the control reference.</param>
        /// <returns></returns>
        public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
        {
            return (uint)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
        }
    }

    /// <summary>
    /// A factory which creates TankUInt64 ControlReferenceProxy.
    /// </summary>
    [ExportControlReferenceProxyFactory(ProxyKind)]
    public class TankUInt64ProxyFactory : ControlReferenceProxyFactory<TankUInt64Proxy>
    {
        /// <summary>
        /// Canonical name for TankUInt64 proxy kind.
        /// </summary>
        public const string ProxyKind = "NationalInstruments.Controls.TankUInt64";

        /// <summary>
        /// Finds a TankUInt64 ControlReferenceProxy matching the modelId or creates it if it does not exist.
        /// </summary>
        /// <param name="modelId">Model id corresponding to control reference being searched for.</param>
        /// <param name="executable">Executable associated with the control reference.</param>
        /// <returns></returns>
        public static TankUInt64Proxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
        {
            // The cast fails if the model's proxy kind is not TankUInt64.
            return (TankUInt64Proxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
        }

        /// <summary>
        /// Finds a TankUInt64 ControlReferenceProxy matching the modelId or creates it if it does not exist and gets the control reference of the associated proxy.
        /// </summary>
        /// <param name="modelId">Model id corresponding to control reference being searched for.</param>
        /// <param name="executable">Executable associated with the control reference.</param>
        /// <returns></returns>
        public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
        {
            return (uint)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
        }
    }

    /// <summary>
    /// A factory which creates TankUInt32 ControlReferenceProxy.
    /// </summary>
    [ExportControlReferenceProxyFactory(ProxyKind)]
    public class TankUInt32ProxyFactory : ControlReferenceProxyFactory<TankUInt32Proxy>
    {
        /// <summary>
        /// Canonical name for TankUInt32 proxy kind.
        /// </summary>
        public const string ProxyKind = "NationalInstruments.Controls.TankUInt32";

        /// <summary>
        /// Finds a TankUInt32 ControlReferenceProxy matching the modelId or creates it if it does not exist.
        /// </summary>
        /// <param name="modelId">Model id corresponding to control reference being searched for.</param>
        /// <param name="executable">Executable associated with the control reference.</param>
        /// <returns></returns>
        public static TankUInt32Proxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
        {
            // The cast fails if the model's proxy kind is not TankUInt32.
            return (TankUInt32Proxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
        }

        /// <summary>
        /// Finds a TankUInt32 ControlReferenceProxy matching the modelId or creates it if it does not exist and gets the control reference of the associated proxy.
        /// </summary>
        /// <param name="modelId">Model id corresponding to control reference being searched for.</param>
        /// <param name="executable">Executable associated with the control reference.</param>
        /// <returns></returns>
        public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
        {
            return (uint)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
        }
    }

    /// <summary>
    /// A factory which creates TankUInt16 ControlReferenceProxy.
    /// </summary>
    [ExportControlReferenceProxyFactory(ProxyKind)]
    public class TankUInt16ProxyFactory : ControlReferenceProxyFactory<TankUInt16Proxy>
    {
        /// <summary>
        /// Canonical name for TankUInt16 proxy kind.
        /// </summary>
        public const string ProxyKind = "NationalInstruments.Controls.TankUInt16";

        /// <summary>
        /// Finds a TankUInt16 ControlReferenceProxy matching the modelId or creates it if it does not exist.
        /// </summary>
        /// <param name="modelId">Model id corresponding to control reference being searched for.</param>
        /// <param name="executable">Executable associated with the control reference.</param>
        /// <returns></returns>
        public static TankUInt16Proxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
        {
            // The cast fails if the model's proxy kind is not TankUInt16.
            return (TankUInt16Proxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
        }

        /// <summary>
        /// Finds a TankUInt16 ControlReferenceProxy matching the modelId or creates it if it does not exist and gets the control reference of the associated proxy.
        /// </summary>
        /// <param name="modelId">Model id corresponding to control reference being searched for.</param>
        /// <param name="executable">Executable associated with the control reference.</param>
        /// <returns></returns>
        public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
        {
            return (uint)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
        }
    }

    /// <summary>
    /// A factory which creates TankUInt8 ControlReferenceProxy.
    /// </summary>
    [ExportControlReferenceProxyFactory(ProxyKind)]
    public class TankUInt8ProxyFactory : ControlReferenceProxyFactory<TankUInt8Proxy>
    {
        /// <summary>
        /// Canonical name for TankUInt8 proxy kind.
        /// </summary>
        public const string ProxyKind = "NationalInstruments.Controls.TankUInt8";

        /// <summary>
        /// Finds a TankUInt8 ControlReferenceProxy matching the modelId or creates it if it does not exist.
        /// </summary>
        /// <param name="modelId">Model id corresponding to control reference being searched for.</param>
        /// <param name="executable">Executable associated with the control reference.</param>
        /// <returns></returns>
        public static TankUInt8Proxy FindOrCreateProxy(int modelId, IPanelExecutable executable)
        {
            // The cast fails if the model's proxy kind is not TankUInt8.
            return (TankUInt8Proxy)ControlReferenceExports.FindOrCreateControlReference(modelId, executable);
        }

        /// <summary>
        /// Finds a TankUInt8 ControlReferenceProxy matching the modelId or creates it if it does not exist and gets the control reference of the associated proxy.
        /// </summary>
        /// <param name="modelId">Model id corresponding to control reference being searched for.</param>
        /// <param name="executable">Executable associated with the control reference.</param>
        /// <returns></returns>
        public static uint FindOrCreateProxyReference(int modelId, IPanelExecutable executable)
        {
            return (uint)ControlReferenceExports.FindOrCreateControlProxyInfo(modelId, executable).ControlReference;
        }
    }
}
