using NationalInstruments.SystemModel;
using System.Linq;

namespace NationalInstruments.SourceModel
{
    internal abstract class SystemModelSearchableConfigurer
    {
        protected abstract void ConfigureCore(ISearchable searchable, ISystemModelContent content);

        public static void Configure(ISearchable searchable, ISystemModelContent content)
        {
            // Runs in reverse order, so a later configurer can overwrite what an earlier one set,
            // such as ReplaceFunction.
            foreach (var configurer in content.QueryService<SystemModelSearchableConfigurer>().Reverse())
            {
                configurer.ConfigureCore(searchable, content);
            }
        }
    }
}
