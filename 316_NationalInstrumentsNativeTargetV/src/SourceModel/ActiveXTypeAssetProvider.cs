using NationalInstruments.ContextualHelp;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;

namespace NationalInstruments.NativeTarget.VI.SourceModel
{
    /// <summary>
    /// ActiveX type asset provider.
    /// </summary>
    public sealed class ActiveXTypeAssetProvider : TypeAssetProvider
    {
        /// <summary>
        /// ActiveX domain name.
        /// </summary>
        public const string ActiveXDomainName = "NI.VI.ActiveX";

        /// <summary>
        /// Kept so HelpId can be built later from the type's user defined name.
        /// </summary>
        private ValriTor _type;

        /// <summary>
        /// Initializes a new instance of the <see cref="ActiveXTypeAssetProvider"/> class.
        /// </summary>
        /// <param name="type">The ActiveX type.</param>
        public ActiveXTypeAssetProvider(ValriTor type)
            : base(typeof(PlatformFrameworkResourceKey), "Resources/Reference", StockTypeAssets.ReferenceAndPathTypeColor, type.GetUserDefinedName())
        {
            _type = type;
        }

        /// <summary>
        /// Gets the domain name.
        /// </summary>
        public override string DomainName
        {
            get { return ActiveXDomainName; }
        }

        /// <summary>
        /// Gets the help ID
        /// </summary>
        public override string HelpId
        {
            // The help id combines the ActiveX domain with the type's user defined name and an
            // empty suffix.
            get { return HelpCommonHelpers.CreateFullHelpId(DomainName, _type.GetUserDefinedName(), string.Empty); }
        }
    }
}
