using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// What a <see cref="NationalInstruments.VI.SourceModel.NativeMethodCall"/> calls: a function of a shared library, described by its native method type
    /// (the function's parameters and return type, attributed with the library, calling convention, thread, callbacks and
    /// error checking; see <see cref="NativeMethodType"/>). It stands for no envoy, so it is initialized from the start and
    /// has no icon of its own.
    /// </summary>
    public sealed class NativeMethodCallTarget : IMethodCallTarget
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NativeMethodCallTarget"/> class.
        /// </summary>
        /// <param name="signature">The native method type of the function.</param>
        public NativeMethodCallTarget(ValriTor signature)
        {
            Signature = signature;
        }

        /// <inheritdoc />
        public ValriTor Signature { get; }

        /// <inheritdoc />
        public NationalInstruments.SourceModel.Persistence.RecursionSupport Recursion => NationalInstruments.SourceModel.Persistence.RecursionSupport.DisallowsRecursion;

        /// <inheritdoc />
        public Envoy QualifiedTarget => null;

        /// <inheritdoc />
        public Icon IconModel => null;

        /// <inheritdoc />
        public bool Initialized => true;

        /// <inheritdoc />
        public void Initialize(InitializationToken token, Action<IMethodCallTarget, Exception> initializeComplete)
        {
            initializeComplete?.Invoke(this, null);
        }

        /// <inheritdoc />
        public Task InitializeAsync(InitializationToken progressToken = null)
        {
            return Task.FromResult(true);
        }

        /// <inheritdoc />
        public PlatformImage GetIcon(ViewElementTemplate viewTemplate)
        {
            return PlatformImage.NullImage;
        }

        /// <inheritdoc />
        public QualifiedName Name => new QualifiedName(Signature.GetName());

        /// <inheritdoc />
        public NationalInstruments.CommonModel.SideIndex GetParameterSideIndex(ValriTor parameter)
        {
            // A native method places no parameter on the connector pane; the call lays its terminals out in order.
            return NationalInstruments.CommonModel.SideIndex.Unknown;
        }

        /// <inheritdoc />
        public string GetParameterDescription(ValriTor parameter) => parameter.IsParameter() ? parameter.GetName() : "return";

        /// <inheritdoc />
        public void AddObserver(IDependencyTargetExportChanged observer, IEnumerable<string> propertyNames)
        {
            // The signature never changes, so there is nothing to tell observers.
        }

        /// <inheritdoc />
        public void RemoveObserver(IDependencyTargetExportChanged observer)
        {
        }

        /// <inheritdoc />
        public override bool Equals(object obj) => obj is NativeMethodCallTarget other && other.Signature == Signature;

        /// <inheritdoc />
        public override int GetHashCode() => Signature.GetHashCode();
    }
}
