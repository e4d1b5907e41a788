using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// The registered names regex also rejects tab and newline, which the listed character set does
    /// not contain.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/SystemModel")]
    public class ValidateNameServiceBuilder : IProcessServiceBuilder
    {
        /// <summary>
        /// This regular expression matches registered names that contain no invalid characters
        /// for a target, hardware instance, accessory instance, port, bus, or other connector.
        /// </summary>
        public const string HardwareInvalidCharactersRegex = @"^[^'""<>|\t\n\\?*:]*\z";

        /// <summary>
        /// This is the set of invalid characters for a name for a target, hardware instance,
        /// accessory instance, port, bus, or other connector.
        /// </summary>
        public const string HardwareInvalidCharacters = @"'""<>|\?*:";

        public void Build(IProcessServiceBuilderHelper helper)
        {
            /// <remarks>This service is registered on all hardware targets and hardware instances.</remarks>
            var service = new CheckForInvalidCharactersService(HardwareInvalidCharactersRegex, HardwareInvalidCharacters);
            // One shared instance validates names for both target kinds and hardware kinds.
            helper.RegisterService<IValidateNameService, TargetBaseKind>(service);
            helper.RegisterService<IValidateNameService, HardwareKind>(service);
        }
    }
}
