/*
 * Compiler service whose one job here is to supply a plugin for control definitions, which it
 * builds from the composition host and itself once its imports are satisfied.
 */
using JetBrains.Annotations;
using NationalInstruments.Compiler;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;

namespace NationalInstruments.TypeDefinitions.Compiler
{
    /// <summary>
    /// Compiler service that can produce compiled machine code for a <see cref="NationalInstruments.MocCommon.SourceModel.GTypeControlDefinition"/>.
    /// </summary>
    internal sealed class GTypeControlDefinitionCompilerService : CompilerService, IPartImportsSatisfiedNotification
    {
        private GTypeControlDefinitionMocPlugin _mocPlugin;
        protected override MocPlugin MocPlugin { get { return _mocPlugin; } }

        /// <inheritdoc/>
        public void OnImportsSatisfied()
        {
            // The plugin is created only here, so MocPlugin returns null until composition has
            // called OnImportsSatisfied.
            _mocPlugin = new GTypeControlDefinitionMocPlugin(Host, this);
        }
    }
}
