using NationalInstruments.SourceModel;
namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// A system hardware content service that always fails
    /// </summary>
    public class NullSystemHardwareContentService : SystemHardwareContentService
    {
        /// <summary>
        /// The private constructor keeps Instance as the only object of this type.
        /// </summary>
        private NullSystemHardwareContentService()
        {
        }

        /// <summary>
        /// The null instance.
        /// </summary>
        public static readonly NullSystemHardwareContentService Instance = new NullSystemHardwareContentService();

        /// <inheritdoc/>
        public override bool ShouldCreateContent(ISystemModelContent systemModelContent)
        {
            // Always false, so no content is ever created through this service.
            return false;
        }
    }
}
