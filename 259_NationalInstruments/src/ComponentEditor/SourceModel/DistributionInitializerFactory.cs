/*
 * Supplies, for distribution definition envoys, an initializer that fills in defaults on newly
 * created definitions. When the autopopulate toggle is on, company and description come from the
 * current user's info and the project name. Afterward, the output type's own definition
 * initializer, if one exists, runs.
 */
using NationalInstruments.Core.IO;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.UserAccount;
using static NationalInstruments.Restricted.FeatureToggles.ComponentEditorFeatureToggles;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    [ExportEnvoyServiceFactory(typeof(IInitializeEnvoy))]
    [BindsToModelDefinitionType("DistributionDefinition")]
    public class DistributionInitializerFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return Host.CreateInstance<DistributionInitializer>();
        }

        private class DistributionInitializer : EnvoyService, IInitializeEnvoy
        {
            public BindingKeyword InitializeItem(Envoy envoy, IList<BindingKeyword> addKeywords,
                IList<BindingKeyword> removeKeywords, bool newDefinition)
            {
                // Adds no binding keywords during item initialization.
                return BindingKeyword.Empty;
            }

            public void FinalizeInitialization(Envoy envoy, bool newDefinition)
            {
                // Existing definitions being reloaded keep their stored values; only a new
                // definition is filled in.
                if (!newDefinition)
                {
                    return;
                }

                var distDef = (DistributionDefinition) envoy.ReferenceDefinition;

                if (IsDistributionDocumentAutopopulateFeatureEnabled)
                {
                    // The project file name without its extension becomes part of the description;
                    // for example, a project file Pump.proj gives "Pump".
                    var projectName = LongPath.GetFileNameWithoutExtension(envoy.Project.ProjectFileName);
                    // Takes the first IUserInfoProvider from the application feature set; with no
                    // provider, userInfo is null and only the description is set.
                    var distInfo = envoy.Host.GetSharedExportedValue<Core.IApplicationFeatureSet>().QueryService<IUserInfoProvider>().FirstOrDefault();
                    var userInfo = distInfo?.UserInfo;
                    if (userInfo != null)
                    {
                        distDef.Company = userInfo.CompanyName;
                        // With company name "C" and project "Pump", the description becomes "C
                        // Pump".
                        distDef.Description = userInfo.CompanyName + " " + projectName;
                    }
                    else
                    {
                        distDef.Description = projectName;
                    }
                }

                // Runs whether or not the toggle is on, and after the defaults above, so an output
                // type's initializer can overwrite them.
                distDef.DistributionOutput.OutputType.QueryService<IDistributionDefinitionInitializer>().FirstOrDefault()?
                    .InitializeDefinition(distDef, newDefinition);
            }

            public void InitializeProject()
            {
            }
        }
    }
}
