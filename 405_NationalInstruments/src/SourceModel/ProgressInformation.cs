using System.Collections.Generic;

// Written new (declared in no part): the progress a project mutation reports (309's type folder mutation makes one and
// reports it after each step: the step's description, the steps done, and a message per moved or failed item).
namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The progress of a project mutation: the current step, how many steps are done, and the messages of the items
    /// handled so far.
    /// </summary>
    public sealed class ProgressInformation : IShowProgress
    {
        private readonly List<ProgressMessage> _messages = new List<ProgressMessage>();

        private ProgressInformation()
        {
        }

        /// <summary>Gets the description of the current step.</summary>
        public string CurrentStepDescription { get; private set; }

        /// <summary>Gets the number of steps done.</summary>
        public uint CurrentProgressAmount { get; private set; }

        /// <summary>Gets the messages reported so far, in order.</summary>
        public IEnumerable<ProgressMessage> Messages => _messages.ToArray();

        /// <summary>Creates the progress of a mutation that has not started.</summary>
        /// <returns>The progress.</returns>
        public static ProgressInformation Create()
        {
            return new ProgressInformation();
        }

        /// <summary>Sets the description of the current step.</summary>
        /// <param name="description">The description.</param>
        public void SetCurrentStepDescription(string description)
        {
            CurrentStepDescription = description;
        }

        /// <summary>Sets the number of steps done.</summary>
        /// <param name="amount">The number.</param>
        public void SetCurrentProgressAmount(uint amount)
        {
            CurrentProgressAmount = amount;
        }

        /// <summary>Adds a message that tells what was done to an item.</summary>
        /// <param name="source">The item.</param>
        /// <param name="message">The message.</param>
        public void AddInformationMessage(string source, string message)
        {
            _messages.Add(new ProgressMessage(source, message, false));
        }

        /// <summary>Adds a message that tells what failed for an item.</summary>
        /// <param name="source">The item.</param>
        /// <param name="message">The message.</param>
        public void AddErrorMessage(string source, string message)
        {
            _messages.Add(new ProgressMessage(source, message, true));
        }
    }

    /// <summary>
    /// A message of a mutation's progress about one item.
    /// </summary>
    public sealed class ProgressMessage
    {
        /// <summary>Initializes a new instance of the <see cref="ProgressMessage"/> class.</summary>
        /// <param name="source">The item.</param>
        /// <param name="message">The message.</param>
        /// <param name="isError">Whether it tells of a failure.</param>
        public ProgressMessage(string source, string message, bool isError)
        {
            Source = source;
            Message = message;
            IsError = isError;
        }

        /// <summary>Gets the item the message is about.</summary>
        public string Source { get; }

        /// <summary>Gets the message.</summary>
        public string Message { get; }

        /// <summary>Gets whether the message tells of a failure.</summary>
        public bool IsError { get; }
    }
}
