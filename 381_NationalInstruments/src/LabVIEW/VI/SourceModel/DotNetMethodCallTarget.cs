/*
 * Wraps a function type as a method call target for an auto invoke node, and also exposes it as a
 * dependency target export. The constructor stores an attributed copy of the given type in
 * Signature, and Name is built from that signature's name. Every other member answers with a fixed
 * value. Initialization is reported done at once, observers and fixups are ignored, and icon,
 * size, hotspot and side index are constants, so only the parameter descriptions vary with input.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
#pragma warning disable 1591 // Don't require documentation for obvious members.
    /// <summary>
    /// This method call target for auto invoke node
    /// </summary>
    public class DotNetMethodCallTarget : IMethodCallTarget, IDependencyTargetExport
    {
        /// <summary>
        /// Signature
        /// </summary>
        public ValriTor Signature { get; set; }

        /// <summary>
        /// Constructor for DotNetMethodCallTarget
        /// </summary>
        /// <param name="functionType">function type</param>
        public DotNetMethodCallTarget(ValriTor functionType)
        {
            // Signature never holds the passed type itself, but the type rebuilt by
            // AddDoesNotImplementMocCompilerAttribute, so anyone reading Signature sees the added
            // attribute.
            Signature = AddDoesNotImplementMocCompilerAttribute(functionType);
        }

        /// <summary>
        /// AddDoesNotImplementMocCompilerAttribute
        /// </summary>
        /// <param name="type">ValriTor</param>
        /// <returns>type which contain _doesNotImplementMocCompilerHackAttributeName</returns>
        public static ValriTor AddDoesNotImplementMocCompilerAttribute(ValriTor type)
        {
            // DefineAttributed adds the attribute named by
            // _doesNotImplementMocCompilerHackAttributeName with the two true arguments, and
            // CreateType builds the resulting type. The name is a static readonly initializer, so
            // it is set before this static method can run.
            return type.DefineAttributed(_doesNotImplementMocCompilerHackAttributeName, true, true).CreateType();
        }
        /// <summary>
        /// name of attribute
        /// </summary>
        private static readonly string _doesNotImplementMocCompilerHackAttributeName = "NationalInstruments.DataTypes.PFTypes.ImplementMocCompilerAttribute";

        #region IDependencyTargetExport member

        /// <inheritdoc/>
        public Task InitializeAsync(Core.InitializationToken progressToken)
        {
            // There is nothing to load, so the returned task is already completed and Initialized
            // is always true. The fixup registration methods below therefore have nothing to act
            // on.
            return Task.CompletedTask;
        }


        /// <inheritdoc/>
        public bool Initialized { get { return true; } }

        /// <inheritdoc/>
        public void RegisterFixupForFailedInitialization(object fixupRegistrant, Predicate<IDependencyTargetExport> canExecuteFixup, Action<IDependencyTargetExport> executeFixup)
        {
        }

        /// <inheritdoc/>
        public void UnregisterFixupForFailedInitialization(object fixupRegistrant)
        {
        }

        /// <inheritdoc/>
        public void AddObserver(IDependencyTargetExportChanged observer, IEnumerable<string> propertyNames)
        {
            // Observers are not stored, so this target never raises change notifications.
            return;
        }

        /// <inheritdoc/>
        public void RemoveObserver(IDependencyTargetExportChanged observer)
        {
            return;
        }

        /// <inheritdoc/>
        public QualifiedName Name { get { return new QualifiedName(Signature.GetName()); } }

        /// <inheritdoc/>
        public Icon IconModel { get { return null; } }

        /// <inheritdoc/>
        public Envoy QualifiedTarget { get { return null; } }

        /// <inheritdoc/>
        public Element TargetElement { get { return null; } }

        /// <inheritdoc/>
        public string OverloadGroup { get { return null; } }

        #endregion


        #region IMethodCallTarget Members

        /// <inheritdoc/>
        public PlatformImage GetIcon(ViewElementTemplate viewTemplate)
        {
            return PlatformImage.NullImage;
        }

        /// <inheritdoc/>
        public SMSize GetSize(ViewElementTemplate viewTemplate)
        {

            // Width 30 and height 0 for every view template.
            return new SMSize(30, 0);
        }

        /// <inheritdoc/>
        public SMPoint GetParameterHotspot(ValriTor parameter, ViewElementTemplate viewTemplate)
        {
            return IMethodCallTargetHelpers.DefaultHotspot;
        }

        /// <inheritdoc/>
        public SideIndex GetParameterSideIndex(ValriTor parameter)
        {
            // Placement is left unknown for every parameter.
            return SideIndex.Unknown;
        }

        /// <inheritdoc/>
        public string GetParameterDescription(ValriTor parameter)
        {
            // A declared parameter is described by its own name. Anything else, such as the return
            // value, gets the fixed label "return".
            if (parameter.IsParameter() )
            {
                return parameter.GetName();
            }
            else
            {
                return "return";
            }
        }
        #endregion
    }
#pragma warning restore 1591
}
