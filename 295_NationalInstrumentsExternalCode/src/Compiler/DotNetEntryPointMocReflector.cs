using System;
using System.Collections.Generic;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.ExternalCode.DotNetInterface.Resources;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ExternalCode.Compiler
{
    /// <summary>
    /// MOC Reflector for a BuildSpecification's Dll entry point.
    /// </summary>
    internal class DotNetEntryPointMocReflector : ExternalLibraryEntryPointMocReflector
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="DotNetEntryPointMocReflector" /> class.
        /// </summary>
        /// <param name="source">The source element for this compilation pipeline request.</param>
        /// <param name="reflectionCancellationToken">The cancellation token.</param>
        /// <param name="scheduledActivityManager">The scheduled activity manager.</param>
        /// <param name="additionalErrorTexts">The additional error texts.</param>
        /// <param name="buildSpecSource">The build spec source.</param>
        /// <param name="compileSpecification">The compile specification.</param>
        internal DotNetEntryPointMocReflector(DotNetEntryPoint source, ReflectionCancellationToken reflectionCancellationToken,
            IScheduledActivityManager scheduledActivityManager, IMessageDescriptorTranslator additionalErrorTexts, Envoy buildSpecSource, CompileSpecification compileSpecification)
            : base(source, reflectionCancellationToken, scheduledActivityManager, additionalErrorTexts, buildSpecSource, compileSpecification)
        {

        }
        #endregion

        #region Copy Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="DotNetEntryPointMocReflector" /> class.
        /// </summary>
        /// <param name="reflector">The reflector.</param>
        protected DotNetEntryPointMocReflector(DotNetEntryPointMocReflector reflector)
            : base(reflector)
        {
        }

        /// <summary>
        /// The copy is a new instance built from this one through the protected copy constructor,
        /// so it keeps the same source, build spec and compile specification that the base class
        /// holds.
        /// </summary>
        protected override MocReflector CopyMocReflector()
        {
            return new DotNetEntryPointMocReflector(this);
        }
        #endregion

        #region Message Translation

        /// <summary>
        /// Built once per process when the type is first used and shared by every reflector
        /// instance; it maps the .NET interface resource dictionary name to its string resources.
        /// </summary>
        private static readonly IDictionary<string, IDictionary<string, string>> _messageDescriptions = CreateMessageDescriptionDictionary();

        private static System.Collections.Generic.IDictionary<string, System.Collections.Generic.IDictionary<string, string>> CreateMessageDescriptionDictionary()
        {
            // Only the dictionary named by
            // DotNetInterfaceMessageDescriptors.ResourceDictionaryName is registered here. A
            // descriptor from any other dictionary is looked up by the base helper, not by this
            // table.
            return ResourceManagerHelpers.ToDictionaryDictionary(new[]
            {
                new Tuple<string, System.Resources.ResourceManager>(DotNetInterfaceMessageDescriptors.ResourceDictionaryName,  DotNetInterfaceCategoryDescriptions.ResourceManager),
            });
        }

        /// <summary>
        /// Gets the description of the message descriptor.
        /// </summary>
        /// <param name="descriptor">The descriptor.</param>
        /// <returns>The description of the message.</returns>
        public override string ErrorToDescription(NationalInstruments.SourceModel.MessageDescriptor descriptor)
        {
            // The descriptor's dictionary name and key choose the text, so a new descriptor needs
            // a matching key in DotNetInterfaceCategoryDescriptions or no description is found for
            // it.
            return GetMessageDescriptionFromResourceDictionaries(_messageDescriptions, descriptor);
        }
        #endregion
    }
}
