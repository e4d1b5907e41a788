namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Told when the active project (the one the user works in) changes; exported to be found.
    /// </summary>
    public interface IActiveProjectListener
    {
        /// <summary>Called when the active project changed.</summary>
        /// <param name="oldProject">The project that was active, or null.</param>
        /// <param name="newProject">The project now active, or null.</param>
        void OnActiveProjectChanged(Project oldProject, Project newProject);
    }

    /// <summary>
    /// Gives the active project.
    /// </summary>
    public interface IActiveProjectProvider
    {
        /// <summary>Gets the active project, or null.</summary>
        Project ActiveProject { get; }
    }

    /// <summary>
    /// An envoy service whose work follows the envoy's priority (the user's open document's work comes first).
    /// </summary>
    public interface IUserPriorityEnvoyService
    {
    }

    /// <summary>
    /// Marks an envoy service factory whose service binds when its envoy resolves (rather than when it is created).
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Class)]
    public sealed class BindOnResolveAttribute : System.Attribute
    {
    }

    /// <summary>
    /// A dependency that evaluates what to report when its target is missing.
    /// </summary>
    public interface IEvaluateMissingDependency
    {
        /// <summary>Evaluates the dependency as missing its target.</summary>
        void EvaluateMissing();
    }

    /// <summary>
    /// How a dependency is resolved and initialized.
    /// </summary>
    public sealed class DependencyInitializationOptions
    {
        /// <summary>The options of a plain resolve.</summary>
        public static readonly DependencyInitializationOptions Default = new DependencyInitializationOptions();

        /// <summary>Gets or sets whether to wait for every dependency of the target to initialize too.</summary>
        public bool WaitForAllDependencies { get; set; }
    }

    /// <summary>
    /// Arguments of an envoy that moved, itself or with an ancestor, to another owner.
    /// </summary>
    public sealed class SelfOrAncestorReparentedEventArgs : System.EventArgs
    {
        /// <summary>Initializes the arguments.</summary>
        /// <param name="reparentedEnvoy">The envoy that moved (the one raising the event, or its ancestor).</param>
        /// <param name="clonedEnvoy">The copy made of the envoy when the move copied it, or null.</param>
        public SelfOrAncestorReparentedEventArgs(Envoy reparentedEnvoy, Envoy clonedEnvoy)
        {
            ReparentedEnvoy = reparentedEnvoy;
            ClonedEnvoy = clonedEnvoy;
        }

        /// <summary>Gets the envoy that moved.</summary>
        public Envoy ReparentedEnvoy { get; }

        /// <summary>Gets the copy made when the move copied the envoy, or null.</summary>
        public Envoy ClonedEnvoy { get; }
    }
}
