using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using StandardDataTypes = NationalInstruments.DataTypes.PFTypes;
using NationalInstruments.TextCode.Resources;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Linq;
using NationalInstruments.Compiler;

namespace NationalInstruments.TextCode.SourceModel
{
    /// <summary>
    /// ErrorTerminalVariable for texcodenode method. 
    /// </summary>
    public class ErrorTerminalVariable : Variable
    {
        /// <summary>
        /// Default Constructor 
        /// </summary>
        protected ErrorTerminalVariable()
        {
        }

        /// <summary>
        /// Creates a new ErrorTerminalVariable
        /// </summary>
        /// <param name="createInfo">data for sourcemodel creation</param>
        /// <returns>ErrorTerminalVariable instance</returns>
        public static ErrorTerminalVariable CreateErrorVariable(IElementCreateInfo createInfo)
        {
            // The constructor is protected, so this factory is the way to obtain an Init'ed
            // instance.
            var newErrorVariable = new ErrorTerminalVariable();
            newErrorVariable.Init(createInfo);
            return newErrorVariable;
        }

        /// <summary>
        /// Gets a value indicating whether you can delete this instance.
        /// </summary>
        /// <value>
        /// Error variables cannot be deleted.
        /// </value>
        public override bool CanDelete
        {
            get { return false; }
        }

        /// <summary>
        /// Gets a value indicating whether you should allow the element being changed.
        /// </summary>
        /// <value>
        /// Error variables cannot be edited.
        /// </value>
        public override bool CanEditName
        {
            get { return false; }
        }

        /// <summary>
        /// Gets or sets the direction of the terminal.
        /// </summary>
        /// <value>
        /// The direction.
        /// </value>
        public override Direction Direction
        {
            get
            {
                return base.Direction;
            }

            set
            {
                // The identifier is derived again on every Direction assignment. Any direction
                // other than Input, Unspecified included, gets the error-out identifier.
                base.Direction = value;

                // Set the appropriate terminalIdentifier for the direction of the terminal.
                TerminalIdentifier = (Direction == Direction.Input)
                                         ? TextCodeNode.ErrorInIdentifier
                                         : TextCodeNode.ErrorOutIdentifier;
            }
        }

        /// <summary>
        /// Static readonly values are read once, when the type is initialised, so they use the
        /// culture in effect at that moment.
        /// </summary>
        internal static readonly string ErrorInVariableName =
            LocalizedStrings.ErrorInTerminalVariableName;

        internal static readonly string ErrorOutVariableName =
            LocalizedStrings.ErrorOutTerminalVariableName;

        /// <summary>
        /// Default height for the error variables.  Erorr variables can't be resized.
        /// </summary>
        public static readonly float ErrorVariableHeight = 25f;

        /// <summary>
        /// Initializes the newly created error element.  This is often called from a factory
        /// method.
        /// </summary>
        /// <param name="info">Initialize information for this element.</param>
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);
            // These run after base.Init so the Error type and fixed height override whatever the
            // base assigned.
            DataType = StandardDataTypes.Error;
            Bounds = new SMRect(0f, 0f, Variable.VariableWidth, ErrorVariableHeight);
        }

        /// <summary>
        /// Ensures the bounds of this element are recomputed.
        /// </summary>
        /// <param name="hints"> Hints for computing the bounds 
        /// of this element</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // Error variable should be displayed below the method variables
            // Ensure error in is at the top and to the left and error 
            // out is at the top of the node and to the right
            float y = TextCodeNode.VariableGuideMargin.Top + 2;
            // Output terminals align to the right edge. For example, a node 200 wide with a
            // terminal 60 wide gives x = 140; y is always the guide's top margin plus 2.
            float x = (Direction == Direction.Input) ? 0 : TextCodeNode.Width - Width;

            Bounds = new SMRect(x, y, Width, Height);
        }

        /// <summary>
        /// Creates the initial documentation for the instance. Derived classes should override, but can
        /// use this method to create their base documentation.
        /// </summary>
        /// <returns>The initial documentation for this element.</returns>
        protected override IDocumentation CreateDocumentation()
        {
            // Any direction other than Input takes the error-out name.
            string name = (Direction == Direction.Input) ? ErrorInVariableName : ErrorOutVariableName;
            IDocumentation documentation = new Documentation()
                {
                    Name = name,
                    Description = String.Empty,
                    InstanceName = name,
                };
            return documentation;
        }

        /// <summary>
        /// Indicates whether the decoration can be cleared from the element.
        /// </summary>
        /// <returns>
        /// Always return <c>true</c> because the error terminal should always be visible.
        /// </returns>
        public override bool MustStayVisible()
        {
            return true;
        }
    }
}
