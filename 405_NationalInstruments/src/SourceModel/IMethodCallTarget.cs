using System;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Something a method call can call: it is initialized (its signature worked out) before it is used.
    /// </summary>
    public interface IMethodCallTarget : IDependencyTargetExport
    {
        /// <summary>Gets the signature (the function type) a call of the target links against.</summary>
        ValriTor Signature { get; }

        /// <summary>Gets whether a call of the target may (indirectly) call the target again.</summary>
        NationalInstruments.SourceModel.Persistence.RecursionSupport Recursion { get; }

        /// <summary>
        /// Initializes the target.
        /// </summary>
        /// <param name="token">The state of the initialization this is part of, or null.</param>
        /// <param name="initializeComplete">Called with the target and the error, if any.</param>
        void Initialize(InitializationToken token, Action<IMethodCallTarget, Exception> initializeComplete);

        /// <summary>Gets the envoy of the item the target stands for.</summary>
        Envoy QualifiedTarget { get; }

        /// <summary>Gets the icon the user drew for the target, or null.</summary>
        Icon IconModel { get; }

        /// <summary>Gets the image of the target in a view template.</summary>
        /// <param name="viewTemplate">The view template.</param>
        /// <returns>The image.</returns>
        PlatformImage GetIcon(ViewElementTemplate viewTemplate);

        /// <summary>Gets the name of the target's envoy.</summary>
        QualifiedName Name { get; }

        /// <summary>Gets where the terminal of a parameter of the target's signature sits on a node that calls it.</summary>
        /// <param name="parameter">The parameter (of <see cref="Signature"/>).</param>
        /// <returns>Its side and index, or <see cref="NationalInstruments.CommonModel.SideIndex.Unknown"/>.</returns>
        NationalInstruments.CommonModel.SideIndex GetParameterSideIndex(ValriTor parameter);

        /// <summary>Gets the text that describes a parameter of the target's signature (313's C library entry point names its
        /// parameters and terminals by it).</summary>
        /// <param name="parameter">The parameter (of <see cref="Signature"/>), or the return type.</param>
        /// <returns>The description.</returns>
        string GetParameterDescription(ValriTor parameter);
    }

    /// <summary>
    /// Written new: what method call targets share (316's ActiveX and .NET call targets name it).
    /// </summary>
    public static class IMethodCallTargetHelpers
    {
        /// <summary>Gets the hotspot of a parameter's terminal that the target places nowhere in particular: a terminal's
        /// hotspot before one is given (the connector pane's default).</summary>
        public static SMPoint DefaultHotspot => default(SMPoint);
    }
}
