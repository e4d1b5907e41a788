namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    /// <summary>
    /// An enum representing the possible directives that the X3FunctionTerminal
    /// can consume.
    /// </summary>
    public enum X3TerminalCompilerDirective
    {
        /// <summary>
        /// When this directive is applied to the terminal and is
        /// present as a parameter on the front panel of the VI,
        /// then a specific output is generated in the LLB. This output
        /// will be a single "out port" generator.
        /// </summary>
        OneOutputPort,

        /// <summary>
        /// When this directive is applied to the terminal and is present
        /// as a parameter on the front panel of the VI, then a specific output
        /// is generated in the LLB. This output will be of two "out port" generators.
        /// </summary>
        TwoOutputPorts,

        /// <summary>
        /// When this directive is applied to the terminal and is
        /// present as a parameter on the front panel of the VI,
        /// then a specific output is generated in the LLB. This output
        /// will be a single "in port" generator.
        /// </summary>
        OneInputPort,

        /// <summary>
        /// When this directive is applied to the terminal and is
        /// present as a parameter on the front panel of the VI,
        /// the terminal will expect a value that is a name of an
        /// interrupt that will be registered. The value must be
        /// a string constant.
        /// </summary>
        InterruptName,

        /// <summary>
        /// When this directive is applied to the terminal and is
        /// present as a parameter on the front panel of the VI,
        /// the terminal will expect a value that is an integer
        /// constant. This should be equivalent to the type of
        /// the mailbox. (Typically only Mailbox A and Mailbox B
        /// can be value types).
        /// </summary>
        InterruptValue,

        /// <summary>
        /// When this directive is applied to the terminal and the
        /// node is extracting information about an incoming mailbox,
        /// the terminal will expect a set of interrupt name strings
        /// as a constant easy to set an array constant on the diagram.
        /// </summary>
        InterruptsToListenFor,

        /// <summary>
        /// When this directive is applied to the terminal, the terminal
        /// will enforce the value of the constant (or control, but constants
        /// are most likely in this case) can only be of title "Mailbox A" and
        /// "Mailbox B" for sending and receiving messages.
        /// </summary>
        MessageTitle,

        /// <summary>
        /// When this directive is applied to the terminal, the terminal will
        /// enforce that the value of the terminal is a constant string, or
        /// another terminal value (such as the result of the Pass Through Terminal).
        /// Both will be used to identify the ID of the mailbox that will
        /// get tied to the data item.
        /// </summary>
        MailboxId,

        /// <summary>
        /// When this directive is applied to the terminal, the terminal will
        /// enforce that the value of the terminal will be a received message
        /// which contains information that will be used at compile time to
        /// determine information on how to fulfill the semantic meaning.
        /// </summary>
        ReceivedMessage,

        /// <summary>
        /// When this directive is applied to the terminal, the terminal will
        /// enforce that the value is fed an equation. This is a string that
        /// is a constant.
        /// </summary>
        Equation,

        /// <summary>
        /// When this directive is applied to the terminal, the terminal will
        /// enforce that the index value will be connected in a for/while loop.
        /// </summary>
        Result,

        /// <summary>
        /// When this directive is applied to the terminal, the terminal will
        /// enforce that the index value will be connected in a for/while loop.
        /// </summary>
        LoopIterationCount,

        /// <summary>
        /// When this directive is applied to the terminal, the terminal will
        /// enforce the "Iteration" value. This value must be connected inside
        /// a loop that the for loop will be wrapped around or is wrapped around.
        /// </summary>
        WaitForIteration,

        /// <summary>
        /// When this directive is applied to the terminal, the terminal will
        /// identify a dependency on an external file (usually sound file) and
        /// include it correctly in the LLB.
        /// </summary>
        ExternalFileSoundDependency,

        /// <summary>
        /// When this directive is applied to the terminal, the terminal will
        /// identify a dependency on an external file (usually image file) and
        /// include it correctly in the LLB.
        /// </summary>
        ExternalFileImageDependency,

        // The directives the DFIR builder (178) reads from a block's terminals; the block definitions name them.

        /// <summary>The terminal takes a motor port ("1.B"), compiled to its number.</summary>
        MotorPort,

        /// <summary>The terminal takes two motor ports ("1.B+C"), compiled to their number.</summary>
        MultiMotorPort,

        /// <summary>The terminal takes an input port ("1.2"), compiled to its number.</summary>
        InputPort,

        /// <summary>The terminal is fed the loop's index (the built-in loop index and stop condition calls).</summary>
        LoopIndex,

        /// <summary>The stop condition call's output that the loop condition is wired from.</summary>
        LoopCondition,

        /// <summary>The output that a waiting call's loop condition is wired from.</summary>
        ConditionalLoop,

        /// <summary>The terminal is fed the index of the loop the call stands in.</summary>
        PeriodicLoopCounter,

        /// <summary>The terminal is marked as the call's interrupt terminal.</summary>
        Interrupt,

        /// <summary>The terminal holding the name of the call's mode (the interrupt name of a loop control call).</summary>
        SpecializedMode,

        /// <summary>The terminal is fed a user mailbox (its name and data type from the terminals below).</summary>
        Mailbox,

        /// <summary>The terminal whose data type is the mailbox's.</summary>
        MailboxDataType,

        /// <summary>The terminal holding the mailbox's name.</summary>
        MailboxName,

        /// <summary>The terminal holding the port a data logging sensor reads, with its entry in the log's header.</summary>
        DataqueueFormatString,

        /// <summary>The terminal holding an equation's text: compiled into nodes, it gets no tunnel.</summary>
        GenerateToolTipMethod,

        // The directives the X3 editor's model (077) reads from a block's terminals.
        /// <summary>The terminal must be wired: it takes no configured value.</summary>
        MustWire,

        /// <summary>The terminal naming an external settings file the block depends on.</summary>
        ExternalFileSetting,

        /// <summary>The terminal naming an external resource file the block depends on.</summary>
        ExternalFileResource,
    }
}
