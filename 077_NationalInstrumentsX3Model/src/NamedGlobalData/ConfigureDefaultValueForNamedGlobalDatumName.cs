/*
 * Makes sure a method call that uses a user-visible global names a datum in the named global data
 * model with the call's kind and type. A name already on the name terminal is kept when such a
 * datum carries it. Otherwise the terminal gets the name of the first datum of that kind and type,
 * or an empty string when there is none.
 */
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.LabVIEW.VI.SourceModel;

namespace NationalInstruments.X3.Model.NamedGlobalData
{
    /// <summary>
    /// Implementation of the IConfigureTerminalsForX3 interface 
    /// used to configure the X3 PolyGroup terminal information.
    /// </summary>
    [Export(typeof(IConfigureTerminalsForX3))]
    public class ConfigureDefaultValueForNamedGlobalDatumName : IConfigureTerminalsForX3
    {
        /// <summary>
        ///  Gets or sets the named global data model provider.
        /// </summary>
        [Import]
        public NamedGlobalDataModelProvider NamedGlobalDataModelProvider { get; set; }

        /// <summary>
        /// Configures the default value for named global datum name.
        /// </summary>
        /// <param name="configurableMethodCall">The ConfigurableMethodCall.</param>
        public void Configure(ConfigurableMethodCall configurableMethodCall)
        {
            // Calls that are not user-visible globals are left untouched.
            if (configurableMethodCall.IsUserVisibleGlobal)
            {
                // The call's data type and constant flag are mapped to the model's datum type and
                // kind, so both sides compare in the same terms.
                var globalType = X3DataTypeHelper.GetX3TypeFromDataType(configurableMethodCall.GlobalDataType);
                var globalKind = configurableMethodCall.IsConstantGlobal ? NamedGlobalDatumKind.Constant : NamedGlobalDatumKind.Variable;
                
                ConfigurableMethodTerminal givenNameTerminal = configurableMethodCall.GlobalNameTerminal;
                // Without a name terminal the default lookup below still runs, but nothing is
                // written.
                if (givenNameTerminal != null)
                {
                    var givenValue = givenNameTerminal.InMemoryConfiguredValue;
                    // A null or non-string value skips this check and falls through to the default
                    // choice.
                    if (givenValue is string)
                    {
                        var givenName = (string)givenValue;
                        // Kind, type and name must all match; for example, a constant named
                        // "Speed" does not satisfy a variable call asking for "Speed".
                        bool hasFound = (from t in NamedGlobalDataModelProvider.Model.Data
                             where t.DatumKind == globalKind && t.DatumType == globalType && t.Name == givenName
                             select t).Any();

                        if (hasFound)
                        {
                            // The given name is valid, so it is kept as is.
                            return;
                        }
                    }
                }

                // otherwise use the first datum of matching kind and type
                var defaultGlobal = (from t in NamedGlobalDataModelProvider.Model.Data
                                     where t.DatumKind == globalKind && t.DatumType == globalType
                                     select t).FirstOrDefault();

                if (defaultGlobal != null)
                {
                    if (givenNameTerminal != null)
                    {
                        givenNameTerminal.InMemoryConfiguredValue = defaultGlobal.Name;
                    }
                }
                else
                {
                    if (givenNameTerminal != null)
                    {
                        // No datum of this kind and type exists, so the name is cleared rather
                        // than left naming a datum that does not match.
                        givenNameTerminal.InMemoryConfiguredValue = string.Empty;
                    }
                }
            }
        }
    }
}
