/*
 * Finds the project-data-manager item among the Envoy children of a project's default target by
 * matching its document type identifier to ProjectDataManager.ModelDefinitionTypeString, taking
 * the first match if several exist. One method returns that Envoy; the other returns its
 * Definition as a ProjectDataManager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel.Envoys;
using System.Diagnostics.CodeAnalysis;
namespace NationalInstruments.ProjectExplorer.Modeling
{
	[SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
	[SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
	internal static class ProjectDataManagerExtensions
	{

		#region Internal methods

	    internal static ProjectDataManager GetProjectDataManager(this Project project)
	    {
	        // A null project, no matching Envoy, or a Definition that is not a ProjectDataManager
	        // all give null.
	        if(project != null)
	        {
	            Envoy dataManagerProjectItem = project.DefaultTarget.Children.OfType<Envoy>().Where(x => x.DocumentTypeIdentifier == ProjectDataManager.ModelDefinitionTypeString).FirstOrDefault();

	            if(dataManagerProjectItem != null)
	            {
	                return dataManagerProjectItem.Definition as ProjectDataManager;
	            }
	        }

	        return null;
	    }
	    
	    /// <summary>
	    /// The project must not be null, because DefaultTarget is read without a check.
	    /// </summary>
	    internal static Envoy FindProjectDataManagerProjectItem(this Project project)
	    {
	        IEnumerable<Envoy> dmQueryResult = project.DefaultTarget.Children.OfType<Envoy>().Where(x => x.DocumentTypeIdentifier == ProjectDataManager.ModelDefinitionTypeString);
	        
	        Envoy projectDataManagerProjectItem = null;
	        
	        // This has the same result as FirstOrDefault: null when nothing matches.
	        if (dmQueryResult.Count() > 0)
	        {
	            projectDataManagerProjectItem = dmQueryResult.First();
	        }
	        
	        return projectDataManagerProjectItem;
	    }
	    
	    #endregion
    }
}
