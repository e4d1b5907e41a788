using System;
using System.Collections.Generic;

using NationalInstruments.MeasurementStudio.Interfaces80;

using Microsoft.VisualStudio;
using Microsoft.VisualStudio.OLE.Interop;
using Microsoft.VisualStudio.Shell.Interop;
using EnvDTE;

namespace NationalInstruments.MeasurementStudio.VisualStudio.Shell
{
    /// <summary>
    /// Provides access to useful utilities in Visual Studio.
    /// </summary>
    public static class VsUtilities
    {
        #region Hierarchy

        /// <summary>
        /// Returns the <see cref="IVsHierarchy"/> associated with the currently selected node.
        /// </summary>
        /// <param name="serviceProvider">
        /// The service provider used to acquire the necessary services.
        /// </param>
        /// <returns>The <see cref="IVsHierarchy"/> of the currently selected node.</returns>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="serviceProvider"/> is a null reference.
        /// </exception>
        /// <exception cref="ServiceException">
        /// <paramref name="serviceProvider"/> does not support <see cref="SVsShellMonitorSelection"/>
        /// </exception>
        public static IVsHierarchy GetHierarchy(System.IServiceProvider serviceProvider)
        {
            // Returns null when nothing is selected; throws when the selection service is absent.
            ParameterCheck.ValidateNotNull(serviceProvider, "serviceProvider");

            IVsMonitorSelection monitorSelection = serviceProvider.GetService(typeof(SVsShellMonitorSelection)) as IVsMonitorSelection;
            if (monitorSelection == null)
            {
                throw new ServiceException(typeof(SVsShellMonitorSelection), PublicResources.RepairOrReinstallVisualStudio, ErrorType.InvalidOperation);
            }

            IntPtr hierarchy;
            uint itemIdentifier;
            IVsMultiItemSelect selection;
            IntPtr container;

            // Only the hierarchy pointer is used; the item id, multi-selection and container
            // outputs are discarded.
            monitorSelection.GetCurrentSelection(out hierarchy, out itemIdentifier, out selection, out container);

            if (container != IntPtr.Zero)
            {
                System.Runtime.InteropServices.Marshal.Release(container);
            }

            if (hierarchy == IntPtr.Zero)
            {
                return null;
            }

            // A non-null pointer that is not an IVsHierarchy yields null from the as cast.
            try
            {
                return System.Runtime.InteropServices.Marshal.GetObjectForIUnknown(hierarchy) as IVsHierarchy;
            }
            finally
            {
                System.Runtime.InteropServices.Marshal.Release(hierarchy);
            }
        }

        /// <summary>
        /// Given the DTE interface representation of a project, this method returns
        /// the <see cref="IVsHierarchy"/>.
        /// </summary>
        /// <param name="project">The EnvDTE.Project representing the project.</param>
        /// <returns>The <see cref="IVsHierarchy"/> of the given project.</returns>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="project"/> is a null reference.
        /// </exception>
        public static IVsHierarchy GetHierarchy(Project project)
        {
            ParameterCheck.ValidateNotNull(project, "project");

            // Get the ServiceProvider representation of the DTE
            ServiceProvider serviceProvider = new ServiceProvider();
            // Wraps the project's DTE as an OLE service provider so the solution service can be
            // queried from it.
            serviceProvider.SetSite(project.DTE as Microsoft.VisualStudio.OLE.Interop.IServiceProvider);

            // Use the ServiceProvider to query the SDE IVsHierarchy interface
            IVsSolution sol = serviceProvider.GetService<IVsSolution>();
            IVsHierarchy vsHierarchy;
            // The project's unique name is the key the solution uses to find its hierarchy; the
            // returned status is not checked, so a failed lookup leaves vsHierarchy as set by the
            // call.
            sol.GetProjectOfUniqueName(project.UniqueName, out vsHierarchy);
            return vsHierarchy;
        }

        /// <summary>
        /// Given the DTE interface representation of a project, this method returns
        /// the <see cref="IVsProject3"/> interface.
        /// </summary>
        /// <param name="project">The EnvDTE.Project representing the project.</param>
        /// <returns>The <see cref="IVsProject3"/> of the given project.</returns>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="project"/> is a null reference.
        /// </exception>
        public static IVsProject3 GetIVsProject(EnvDTE.Project project)
        {
            ParameterCheck.ValidateNotNull(project, "project");

            return GetHierarchy(project) as IVsProject3;
        }

        /// <summary>
        /// Given the DTE interface representation of a project, this method returns
        /// the <see cref="Guid"/> that represents the project guid.
        /// </summary>
        /// <param name="project">The EnvDTE.Project representing the project.</param>
        /// <returns>The <see cref="Guid"/> of the given project.</returns>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="project"/> is a null reference.
        /// </exception>
        public static Guid GetProjectGuid(EnvDTE.Project project)
        {
            ParameterCheck.ValidateNotNull(project, "project");

            ServiceProvider serviceProvider = new ServiceProvider();
            serviceProvider.SetSite(project.DTE as Microsoft.VisualStudio.OLE.Interop.IServiceProvider);
            IVsSolution sol = serviceProvider.GetService<IVsSolution>();
            Guid projectGuid;
            IVsHierarchy vshier;
            sol.GetProjectOfUniqueName(project.UniqueName, out vshier);
            // Resolves the hierarchy first, then asks the solution for its id; statuses of both
            // calls are ignored.
            sol.GetGuidOfProject(vshier, out projectGuid);
            return projectGuid;
        }

        /// <summary>
        /// Given the IVsHierarchy representation of a project, this method returns
        /// the <see cref="Project"/>.
        /// </summary>
        /// <param name="hierarchy">The <see cref="IVsHierarchy"/> representing the project.</param>
        /// <returns>The <see cref="EnvDTE.Project"/> associated with the <see cref="IVsHierarchy"/>.</returns>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="hierarchy"/> is a null reference.
        /// </exception>
        public static EnvDTE.Project GetProject(IVsHierarchy hierarchy)
        {
            ParameterCheck.ValidateNotNull(hierarchy, "hierarchy");

            object variant = null;
            Project result = null;

            // The root item's extensibility object is the DTE project; a failing HRESULT
            // (negative) leaves the result null, as does an object that is not a Project.
            if (hierarchy.GetProperty((uint)VSConstants.VSITEMID.Root, (int)__VSHPROPID.VSHPROPID_ExtObject, out variant) >= 0)
            {
                result = variant as Project;
            }

            return result;
        }

        /// <summary>
        /// Given the IVsProject representation of a project, this method returns
        /// the <see cref="Project"/>.
        /// </summary>
        /// <param name="project">The <see cref="IVsProject"/> representing the project.</param>
        /// <returns>The <see cref="EnvDTE.Project"/> associated with the <see cref="IVsProject"/>.</returns>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="project"/> is a null reference.
        /// </exception>
        public static Project GetProject(IVsProject project)
        {
            ParameterCheck.ValidateNotNull(project, "project");

            // A project that is not also an IVsHierarchy becomes null here and so fails the
            // argument check inside the other overload.
            return GetProject(project as IVsHierarchy);
        }

        /// <summary>
        /// Given the DTE project representation of a project, this method returns
        /// a <c>System.Collections.Generic.List&lt;String&gt;</c> of project type guids.
        /// </summary>
        /// <param name="project">The EnvDTE.Project representing the project.</param>
        /// <returns>A list reference to the Guids of project types aggregated in the project.</returns>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="project"/> is a null reference.
        /// </exception>
        public static List<String> GetProjectTypeGuids(Project project)
        {
            ParameterCheck.ValidateNotNull(project, "project");

            List<String> result = new List<String>();
            // Projects that do not aggregate types give an empty list rather than null.
            IVsAggregatableProject aggregatableProject = GetHierarchy(project) as IVsAggregatableProject;
            if (aggregatableProject != null)
            {
                String projTypeGuids;
                aggregatableProject.GetAggregateProjectTypeGuids(out projTypeGuids);
                // The id string is semicolon-separated, e.g. "{A};{B}" gives two entries; a
                // trailing ';' would give an empty last entry.
                result.AddRange(projTypeGuids.Split(';'));
            }
            return result;
        }

        #endregion // Hierarchy
    }
}
