using System.Linq;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Configures <see cref="ISearchable"/> instances for a given content type.
    /// </summary>
    /// <remarks>A custom content should subclass this class. The custom content should export 
    /// the subclass instance as a SystemModelSearchableConfigurator.
    /// Configurators are applied in reverse order of how they are provided by the content's services.
    /// </remarks>
    public abstract class SystemModelSearchableConfigurator
    {
	    #region Methods

        /// <summary>
        /// Called to configure a searchable instance or instances that appear in the attached window.
        /// </summary>
        /// <param name="searchable">The searchable instance for the associated element.</param>
        /// <param name="content">The content.</param>
        protected abstract void ConfigureCore(ISearchable searchable, ISystemModelContent content);

        #endregion

        #region Static members
        /// <summary>
        /// Configures the searchable.
        /// </summary>
        /// <param name="searchable">The searchable.</param>
        /// <param name="content">system model content.</param>
        /// <remarks>This is called by the document when elements are wrapped in searchable wrappers</remarks>
        public static void Configure(ISearchable searchable, ISystemModelContent content)
        {
            // Reverse makes the configurators run opposite to the order the content's services
            // return them, as the class remarks state.
            foreach (var configurator in (content.QueryService<SystemModelSearchableConfigurator>()).Reverse())
            {
                configurator.ConfigureCore(searchable, content);
            }
        }
        #endregion
    }
}
