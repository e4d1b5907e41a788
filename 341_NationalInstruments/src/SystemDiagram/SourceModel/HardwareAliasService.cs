using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Provides required and default behavior for handling hardware aliases.
    /// </summary>
    [StableApi]
    public class HardwareAliasService
    {
        /// <summary>
        /// Used both as the fallback in GetMaximumAliasLength and as the base-class answer of
        /// GetMaximumAliasLengthCore, so changing it moves the limit for every content whose
        /// service does not override the core method.
        /// </summary>
        internal const int DefaultMaximumAliasLength = 255;

        /// <summary>
        /// Gets the default hardware alias for a child content that has been added under the parent with the slot info.
        /// </summary>
        /// <param name="content">Content that represents the instance selected for the given slot.</param>
        /// <returns>Default alias value for the content.</returns>
        public virtual string GetDefaultHardwareAlias(ISystemModelContent content)
        {
            // The base class supplies no default alias; an empty result is what callers see unless
            // a derived service overrides this.
            return string.Empty;
        }

        /// <summary>
        /// Gets the default hardware alias for a child content that has been added under the parent with the slot info.
        /// </summary>
        /// <param name="persistentSystemId">Persistent system ID of the system chassis.</param>
        /// <param name="catalogItem">Content that represents catalog item for which default name is requested. </param>
        /// <param name="parent">Parent content where new instance will be added.</param>
        /// <param name="slot">Slot to use when looking up a discovery item.</param>
        /// <returns>Default alias value for the content.</returns>
        public virtual string GetDefaultHardwareAlias(string persistentSystemId, ISystemModelContent catalogItem, ISystemModelContent parent, int slot)
        {
            // Same empty default as the single-argument overload; overriding one overload does not
            // change the other.
            return string.Empty;
        }

        /// <summary>
        /// Gets the maximum allowed length for the hardware alias on an item.
        /// </summary>
        /// <param name="content">Content for which the alias will be set.</param>
        /// <returns><see cref="DefaultMaximumAliasLength"/> by default.</returns>
        protected virtual int GetMaximumAliasLengthCore(ISystemModelContent content)
        {
            return DefaultMaximumAliasLength;
        }

        /// <summary>
        /// Validates if the given alias name is a valid candidate for hardware alias.
        /// </summary>
        /// <param name="hardwareAlias">Candidate hardware alias.</param>
        /// <param name="content">Content the hardware alias will be applied to.</param>
        /// <param name="message">Error message.</param>
        /// <returns>The result of validation.</returns>
        public virtual bool ValidateHardwareAlias(string hardwareAlias, ISystemModelContent content, out string message)
        {
            // A null message goes with a true result, so callers should only read the message when
            // validation fails.
            message = null;
            return true;
        }

        /// <summary>
        /// Gets the maximum length for a hardware alias.
        /// </summary>
        /// <param name="content">Content for which the hardware alias will be set.</param>
        /// <returns>Maximum hardware alias length.</returns>
        public static int GetMaximumAliasLength(ISystemModelContent content)
        {
            // Only the first registered HardwareAliasService is asked; when the content offers
            // none, the null-conditional chain falls back to 255.
            return content.QueryService<HardwareAliasService>().FirstOrDefault()?.GetMaximumAliasLengthCore(content)
                ?? DefaultMaximumAliasLength;
        }

        /// <summary>
        /// Gets the value of a HardwareAlias.
        /// </summary>
        /// <remarks>
        /// If you query for the hardware alias through this method, you will respect the scenario dependent behavior
        /// for build an aliasing algorithm.
        /// </remarks>
        /// <param name="content">Content for which the hardware alias will be set.</param>
        /// <returns>Hardware alias value.</returns>
        public virtual string GetHardwareAliasValue(ISystemModelContent content)
        {
            // Falls back to the symbol's provided default when no alias value is set on the
            // content, so the result is not limited to explicitly assigned aliases.
            return content.GetValueOrProvidedSymbolDefault<string>(DiscoverySymbols.HardwareAlias);
        }
    }
}
