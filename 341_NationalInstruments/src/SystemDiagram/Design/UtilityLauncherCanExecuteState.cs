using NationalInstruments.SourceModel;
using NationalInstruments.Core;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Shell;
using NationalInstruments.Composition;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Represents the current state of the execution context of a <see cref="UtilityLauncherCommandBuilder"/>
    /// command.
    /// </summary>
    public struct UtilityLauncherCanExecuteState
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UtilityLauncherCanExecuteState"/> class.
        /// </summary>
        /// <param name="content">The selected <see cref="ISystemModelContent"/>.</param>
        /// <param name="executableExists">An indicator that indicates whether or not the utility executable exists.</param>
        /// <param name="host">The <see cref="ICompositionHost"/> in which the command executes.</param>
        /// <param name="commandParameter">The <see cref="ICommandParameter"/> that contains information about the command instance.</param>
        public UtilityLauncherCanExecuteState(ISystemModelContent content, bool executableExists, ICompositionHost host, ICommandParameter commandParameter)
        {
            Content = content;
            ExecutableExists = executableExists;
            Host = host;
            CommandParameter = commandParameter;
        }

        /// <summary>
        /// Gets the when the selected content.
        /// </summary>
        public ISystemModelContent Content { get; }

        /// <summary>
        /// Gets a value indicating whether or not the utility executable exists.
        /// </summary>
        public bool ExecutableExists { get; }

        /// <summary>
        /// Gets the <see cref="ICompositionHost"/> in which the command executes.
        /// </summary>
        public ICompositionHost Host { get; }

        /// <summary>
        /// Gets the command parameter.
        /// </summary>
        public ICommandParameter CommandParameter { get; }

        /// <inheritdoc />
        public override bool Equals([NotNullWhen(true)] object obj)
        {
            if (obj is UtilityLauncherCanExecuteState state)
            {
                // Fields are compared by reference equality, the same rule the operators below
                // use.
                return Content == state.Content && ExecutableExists == state.ExecutableExists && Host == state.Host && CommandParameter == state.CommandParameter;
            }
            return false;
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Null references contribute null to the combined hash so states with missing members
            // can still be hashed.
            return HashCodeHelper.CombineHashCodes(Content?.GetHashCode(), ExecutableExists.GetHashCode(), Host?.GetHashCode(), CommandParameter?.GetHashCode());
        }

        /// <summary>
        /// Indicates whether two states are equal.
        /// </summary>
        /// <param name="a">The first state to compare</param>
        /// <param name="b">The second state to compare</param>
        /// <returns>A bool indicating whether the a and b are equal</returns>
        public static bool operator ==(UtilityLauncherCanExecuteState a, UtilityLauncherCanExecuteState b)
        {
            return a.Content == b.Content
                && a.ExecutableExists == b.ExecutableExists
                && a.Host == b.Host
                && a.CommandParameter == b.CommandParameter;
        }

        /// <summary>
        /// Indicates whether two states are not equal
        /// </summary>
        /// <param name="a">The first state to compare</param>
        /// <param name="b">The second state to compare</param>
        /// <returns>A bool indicating whether the a and b are not equal</returns>
        public static bool operator !=(UtilityLauncherCanExecuteState a, UtilityLauncherCanExecuteState b)
        {
            // Exact negation of the == operator; the two must be changed together.
            return a.Content != b.Content
                || a.ExecutableExists != b.ExecutableExists
                || a.Host != b.Host
                || a.CommandParameter != b.CommandParameter;
        }
    }
}
