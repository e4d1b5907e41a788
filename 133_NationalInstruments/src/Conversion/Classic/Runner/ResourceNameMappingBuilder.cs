using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Reporting;

namespace  NationalInstruments.Conversion.Classic.Runner
{
    /// <summary>
    /// Manages resource name mappings.
    /// </summary>
    public class ResourceNameMappingBuilder
    {
        internal ResourceNameMappingBuilder()
        {
        }

        /// <summary>
        /// The list of <see cref="ConversionMessage"/>s generated from the creation of resource name mappings.
        /// </summary>
        public IEnumerable<ConversionMessage> ErrorMessages => _errorMessages;
     
        class ResourceNameMapping
        {
            public ResourceNameMapping( string resourceType, string currentGenResourceName, string nextGenResourceName, ProjectTargetBuilder resourceTarget )
            {
                ResourceType = resourceType;
                CurrentGenResourceName = currentGenResourceName;
                DesiredResourceName = nextGenResourceName;
                ResourceTarget = resourceTarget;
            }

            public ProjectTargetBuilder ResourceTarget { get; }

            public string CurrentGenResourceName { get; }

            public string ResourceType { get; }

            public string DesiredResourceName { get; }
        }

        private readonly List< ResourceNameMapping > _resourceMappings = new List< ResourceNameMapping >();
        private readonly List< ConversionMessage > _errorMessages = new List< ConversionMessage >( );

        /// <summary>
        /// Creates a new name mapping from from the incoming name to the outgoing name.
        /// </summary>
        /// <param name="resourceTarget">The target in which this resource resides.</param>        
        /// <param name="resourceType">The type of resource for this mapping.</param> 
        /// <param name="currentGenResourceName">The name of this resource in the existing code.</param>
        /// <returns>The new name for the resource.</returns>
        public string CreateNameMapping( ProjectTargetBuilder resourceTarget, string resourceType, string currentGenResourceName )
        {
            // If this isn't unique then report an error and continue.
            if( _resourceMappings.FirstOrDefault( 
                mapping => mapping.ResourceTarget == resourceTarget &&
                           mapping.CurrentGenResourceName == currentGenResourceName &&
                           mapping.ResourceType == resourceType ) != null )
            {
                // This message and the log lookup below are never used; only the factory message
                // added to _errorMessages is reported.
                string message = string.Format( CultureInfo.InvariantCulture,
                    "Conversion encountered two {0}s with same name under an FPGA target {1}, which should not be possible.",
                    resourceType,
                    resourceTarget.Name );
                var log = resourceTarget.Host.GetSharedExportedValue< ConversionLogManager >( ).Log;

                // A duplicate is recorded as an error but not rejected; execution continues and a
                // second mapping for the same name is added.
                _errorMessages.Add( ConversionMessageFactory.DuplicateResourceNameConflict( currentGenResourceName, resourceType, resourceTarget.Name ) );
            }

            // We have to prevent the mapping from being a no-op, since we could have two items in different places (one property and one control) with the same name but different capitalizations.
            string nextGenResourceName = currentGenResourceName;
            // Only names already handed out in the same target count as taken, so equal names in
            // different targets keep their own name. For example, if "Speed" was already mapped to
            // "Speed", a second "Speed" of type "Property" becomes "Property--Speed".
            if( _resourceMappings.Any( m => m.ResourceTarget == resourceTarget && string.Equals( m.DesiredResourceName, currentGenResourceName, StringComparison.OrdinalIgnoreCase ) ) )
            {
                // The prefixed name itself is not checked for uniqueness, so a third clash of the
                // same type and name gives the same result again.
                nextGenResourceName = resourceType + "--" + currentGenResourceName;
            }

            // Create new substitutions using the current resource names and the uniquified names
            _resourceMappings.Add( new ResourceNameMapping( resourceType, currentGenResourceName, nextGenResourceName, resourceTarget ) );

            return nextGenResourceName;
        }

        internal IEnumerable< ResourceMapping > CreateResourceMappings( Dictionary< ProjectTargetBuilder, ProjectTarget > projectTargetMapping )
        {
            foreach( var resourceMapping in _resourceMappings )
            {
                // Every resource target must have an entry in projectTargetMapping, or the
                // dictionary lookup throws KeyNotFoundException. Because this is lazy, that
                // exception surfaces only when the result is enumerated.
                yield return new ResourceMapping( 
					resourceMapping.ResourceType, 
					resourceMapping.CurrentGenResourceName, 
					resourceMapping.DesiredResourceName, 
					projectTargetMapping[ resourceMapping.ResourceTarget ] );
            }
        }
    }
}
