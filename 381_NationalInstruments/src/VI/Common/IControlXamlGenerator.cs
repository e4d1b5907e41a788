using System.Threading.Tasks;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Linking;
using NationalInstruments.VI.ControlModel;

namespace NationalInstruments.VI.Common
{
    /// <summary>
    /// Represents a class capable of generating xaml code for a control.
    /// </summary>
    public interface IControlXamlGenerator
    {
        /// <summary>
        /// Indicates whether the generator is up to date.
        /// </summary>
        bool IsValid { get; }

       /// <summary>
        ///  Returns out current <see cref="SemanticRevisionId"/>
        /// </summary>
        SemanticRevisionId RevisionId { get; }

        /// <summary>
        /// Gets the name of the control that outputs the xaml code.
        /// </summary>
        ExtendedQualifiedName TargetName { get; }

        /// <summary>
        /// Gets the build spec of the control that outputs the xaml code.
        /// </summary>
        BuildSpec BuildSpec { get; }

        /// <summary>
        /// Generates the xaml code for a control.
        /// </summary>
        /// <param name="typeSerializer">Passed in so we can serialize additional
        /// types that might be part of the generated xaml</param>
        Task<string> GenerateXamlAsync(ITargetTypeSerializer typeSerializer);

        /// <summary>
        /// Creates a new <see cref="ControlReferenceProxyTypeInformation"/> that contains information (name and type)
        /// about the control.
        /// </summary>
        Task<ControlReferenceProxyTypeInformation> CreateProxyTypeInformationAsync();
    }
}
