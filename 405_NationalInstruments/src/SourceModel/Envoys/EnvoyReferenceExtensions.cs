using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.Restricted.SourceModel.Envoys;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.XPath;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Static class containing extension methods related to <see cref="EnvoyReference"/>.
    /// </summary>
    public static class EnvoyReferenceExtensions
    {
        /// <summary>
        /// Determines whether an <see cref="Element"/> is an <see cref="EnvoyReference"/>.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>True if the element is an <see cref="EnvoyReference"/>; otherwise, false.</returns>
        public static bool IsEnvoyReference(this Element element)
        {
            return element is EnvoyReference;
        }

        /// <summary>
        /// Gets the <see cref="IEnvoyReference"/> of an element.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The <see cref="IEnvoyReference"/> of the element.</returns>
        public static IEnvoyReference GetEnvoyReference(this Element element)
        {
            Envoy envoy = element as Envoy;
            // Only elements that are envoys can carry the reference; anything else, or an envoy
            // that is not a reference, yields null rather than throwing.
            if (envoy == null || !envoy.IsEnvoyReference())
            {
                return null;
            }

            // Returns the first service found, or null if the envoy exposes none.
            return envoy.QueryService<IEnvoyReference>().FirstOrDefault();
        }

        /// <summary>
        /// Creates an <see cref="EnvoyReference"/> under an <see cref="Envoy"/>.
        /// </summary>
        /// <param name="parent">Parent to receive created envoy.</param>
        /// <param name="identifier">The identifier of the reference to envoy.</param>
        /// <param name="overridingModelDefinitionType">Overriding model definition type of the envoy to be referenced or the empty keyword.</param>
        /// <returns>The new <see cref="EnvoyReference"/>.</returns>
        public static Envoy CreateEnvoyReference(this Envoy parent, ContentId identifier, BindingKeyword overridingModelDefinitionType)
        {
            // A reference made from an identifier starts with an empty name; the overload that
            // takes an envoy copies that envoy's name instead.
            return parent.CreateEnvoyReferenceHelper(er => er.Initialize(identifier, overridingModelDefinitionType, QualifiedName.Empty, NameUniqueness.LocalToScope));
        }

        /// <summary>
        /// Creates an <see cref="EnvoyReference"/> under an <see cref="Envoy"/>
        /// </summary>
        /// <param name="parent">Parent to receive created envoy</param>
        /// <param name="envoy">Existing envoy that will be referenced</param>
        /// <param name="overridingModelDefinitionType">Overriding model definition type of the envoy to be referenced</param>
        /// <returns>The new envoy.</returns>
        public static Envoy CreateEnvoyReference(this Envoy parent, Envoy envoy, BindingKeyword overridingModelDefinitionType)
        {
            return parent.CreateEnvoyReferenceHelper(er => er.Initialize(envoy, overridingModelDefinitionType, envoy.Name, NameUniqueness.LocalToScope));
        }

        /// <summary>
        /// Shared creation path: the reference is added to the parent before it is initialized, so
        /// initialization runs with the reference already in the tree.
        /// </summary>
        private static Envoy CreateEnvoyReferenceHelper(this Envoy parent, Action<EnvoyReference> initAction)
        {
            var er = EnvoyReference.CreateEnvoyReference(new ElementCreateInfo(parent.Project.Host));
            try
            {
                // When the parent has no scope the null-conditional yields null and the using
                // block simply opens no linker batch; otherwise add and initialize are linked as
                // one update.
                using (parent.ParentScope?.Linker.BeginLinkerUpdates())
                {
                    parent.AddEnvoy(er);
                    initAction(er);
                }
            }
            catch (Exception e) when (e.ShouldExceptionBeCaught())
            {
                // A failure may happen before or after the add, so the reference is removed only
                // if it actually reached the parent, leaving the parent as it was.
                if (parent.Components.Contains(er))
                {
                    parent.RemoveEnvoy(er);
                }

                // The original exception is rethrown unchanged; the partially built reference is
                // never returned.
                throw;
            }

            return er;
        }
    }
}
