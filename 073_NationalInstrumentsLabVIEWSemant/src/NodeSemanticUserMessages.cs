using System;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.LabVIEW.DFIR;
using NationalInstruments.SourceModel.Naming;

namespace NationalInstruments.LabVIEW.SemanticAnalysis
{
    /// <summary> 
    /// Methods for handling semantic errors and warnings common to all or most node types. 
    /// </summary>    
    public static class CommonNodeUserMessages
    {
        /// <summary>
        /// Resource ID 0 on every message here means no localized string is indexed, and the
        /// Description text is shown as is.
        /// </summary>
        public static readonly SemanticUserMessage UnexpectedDirectionProblem = 
            new SemanticUserMessage(SemanticUserMessageSeverity.Error, 
            SemanticUserMessageCategory.Direction, 
            0,
            "There is an unexpected direction problem with this node."); // NON-NLS: Internal error.

        public static readonly SemanticUserMessage MemberOfDataCycle =
            new SemanticUserMessage(SemanticUserMessageSeverity.Error, 
            SemanticUserMessageCategory.Cycle, 
            0, 
            "Member of a cycle of connections."); // NON-NLS: Internal error.

        public static readonly SemanticUserMessage LinkError =
            new SemanticUserMessage(SemanticUserMessageSeverity.Error, 
            SemanticUserMessageCategory.TypeOrSemantic, 
            0, 
            "LinkError"); // NON-NLS: Internal error.

        /// <summary>
        /// Roll-up message that lets a node show that one of its terminals has a problem.
        /// </summary>
        public static readonly SemanticUserMessage SomeTerminalHasAnError = 
            new SemanticUserMessage(SemanticUserMessageSeverity.Error,
            SemanticUserMessageCategory.TypeOrSemantic, 
            0, 
            "Some terminal has an error"); // NON-NLS: Internal error.

        public static readonly SemanticUserMessage SomeTerminalHasAWarning = 
            new SemanticUserMessage(SemanticUserMessageSeverity.Warning, 
            SemanticUserMessageCategory.TypeOrSemantic, 
            0, 
            "Some terminal has a warning"); // NON-NLS: Internal error.

        public static readonly SemanticUserMessage UnsupportedNode =
            new SemanticUserMessage(SemanticUserMessageSeverity.Error,
            SemanticUserMessageCategory.TypeOrSemantic,
            0,
            "This node is currently not supported by our compiler."); // NON-NLS: Internal error.
    }

    /// <summary>
    /// Methods for handling semnantic errors and warnings common to all or most comparison nodes. </summary>      
    public static class ComparisonPrimitivesUserMessages
    {
        public static readonly SemanticUserMessage NotComparableError =
            new SemanticUserMessage(SemanticUserMessageSeverity.Error,
            SemanticUserMessageCategory.TypeOrSemantic,
            0,
            "The inputs to this node are not comparable.");
    }

    /// <summary> 
    /// Methods for handling semantic errors and warnings on array nodes.
    /// </summary>
    public static class ArrayNodeSpecificUserMessages
    {
        public static readonly SemanticUserMessage InvalidIndexWired = 
            new SemanticUserMessage(SemanticUserMessageSeverity.Error,
            SemanticUserMessageCategory.Connection, 
            0,
            "An index terminal for an invalid index is wired preventing the node from shrinking to the correct size.");

        public static readonly SemanticUserMessage MoreThanOneIndexIsWired = 
            new SemanticUserMessage(SemanticUserMessageSeverity.Error,
            SemanticUserMessageCategory.Connection, 
            0,
            "No more than one index terminal can be wired on this node.");
    }    

    /// <summary>
    /// Methods for handling semantic errors and warnings for constants.
    /// </summary>    
    public static class ConstantUserMessages
    {
        public static readonly SemanticUserMessage UnwiredConstant = 
            new SemanticUserMessage(SemanticUserMessageSeverity.Warning, 
            SemanticUserMessageCategory.TypeOrSemantic, 
            0,
            "This constant is unwired; you may want to wire it.");
    }

    /// <summary>
    /// Methods for handling semantic errors and warnings on data items and data accessors.
    /// </summary>      
    public static class DataAccessorAndDataItemSpecificUserMessages
    {
        public static readonly SemanticUserMessage NoDataItemForAccessor = 
            new SemanticUserMessage
                (SemanticUserMessageSeverity.Error, 
                SemanticUserMessageCategory.TypeOrSemantic, 
                0,
                "This data accessor has no bound data item!"); // NON-NLS: Internal error

        public static readonly SemanticUserMessage UnwiredControl = 
            new SemanticUserMessage(SemanticUserMessageSeverity.Warning, 
            SemanticUserMessageCategory.TypeOrSemantic, 
            0, 
            "This control is unwired; you may want to wire it.");

        public static readonly SemanticUserMessage UnwiredIndicator = 
            new SemanticUserMessage(SemanticUserMessageSeverity.Warning, 
            SemanticUserMessageCategory.TypeOrSemantic, 
            0, 
            "This indicator is unwired; you may want to wire it.");

        public static readonly SemanticUserMessage TooManyBindingsOnLatchedDataItem = 
            new SemanticUserMessage(SemanticUserMessageSeverity.Error, 
            SemanticUserMessageCategory.TypeOrSemantic, 
            0, 
            "A latched boolean terminal cannot be bound to any other properties.");
        
        public static readonly SemanticUserMessage TooManyDataAccessorsOnLatchedDataItem = 
            new SemanticUserMessage(SemanticUserMessageSeverity.Error, 
            SemanticUserMessageCategory.TypeOrSemantic, 
            0, 
            "A latched boolean should have only one terminal bound to it.");

        public static readonly SemanticUserMessage LatchedDataItemAccessorMustBeReadOnly =
            new SemanticUserMessage(SemanticUserMessageSeverity.Error,
            SemanticUserMessageCategory.TypeOrSemantic,
            0,
            "A latched boolean terminal should be read only.");

        public static readonly SemanticUserMessage LatchedDataItemCannotBeOnTheConnectorPane =
            new SemanticUserMessage(SemanticUserMessageSeverity.Error,
            SemanticUserMessageCategory.TypeOrSemantic,
            0,
            "A latched boolean control cannot be on the connector pane.");
    }

    /// <summary> 
    /// A class that supports emitting semantic messages about the VI. 
    /// </summary>
    public class SemanticUserMessage
    {
        /// <summary> 
        /// A semantic user message that says there was no error including an empty description. 
        /// </summary>
        public static readonly SemanticUserMessage NoError =
            new SemanticUserMessage(SemanticUserMessageSeverity.Information,
            SemanticUserMessageCategory.TypeOrSemantic,
            0,
            string.Empty);
        
        /// <summary> 
        /// The severity of the semantic message. 
        /// </summary>
        public SemanticUserMessageSeverity Severity { get; private set; }

        /// <summary> 
        /// The category of the semantic message. 
        /// </summary>
        public SemanticUserMessageCategory Category { get; private set; }

        /// <summary>
        /// The resource ID of this error message. 
        /// </summary>
        /// <remarks>This ID indexes into an external resources table as a mechanism for string resource localization.</remarks>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId="ID",Justification="TODO")]
        public int ResourceID { get; private set; }
        
        /// <summary>
        /// A human-readable english description of this error or warning.
        /// </summary>
        public String Description { get; private set; }

        /// <summary>
        /// Constructs a new SemanticUserMessage.
        /// </summary>
        /// <param name="severity">The severity of this message.</param>
        /// <param name="category">The category of the semantic message.</param>
        /// <param name="resourceID">The resource ID of this error message.</param>
        /// <param name="description">A human-readable english description of this error or warning.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "ID", Justification = "TODO")]
        public SemanticUserMessage(SemanticUserMessageSeverity severity, SemanticUserMessageCategory category, int resourceID, String description)
        {
            Severity = severity;
            Category = category;
            ResourceID = resourceID;
            Description = description;
        }

        /// <summary>
        /// Returns the description of the error or warning.
        /// </summary>        
        public override string ToString()
        {
            return Description;
        }
    }

    /// <summary>
    /// Represents a conflict error that arises from two DataItems trying to bind the same property.
    /// </summary>
    public abstract class DataItemBindingsConflictUserMessage : SemanticUserMessage
    {
        /// <summary>
        /// The fully qualified name of the bindable control, module data item, etc. which has a terminal bound to it.
        /// </summary>
        public QualifiedName ControlName { get; private set; }

        /// <summary>
        /// The name of the bindable property.
        /// </summary>
        public string PropertyName { get; private set; }

        /// <summary>
        /// Constructor for properties specific to conflicts between DataItems; must be implemented in any derived class.
        /// </summary>
        /// <param name="resourceID">The resource ID of this error message.</param>
        /// <param name="controlName">The fully qualified name of the bindable control, module data item, etc. which has a terminal bound to it.</param>
        /// <param name="propertyName">The name of the bindable property.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "ID", Justification = "TODO")]
        protected DataItemBindingsConflictUserMessage(int resourceID, QualifiedName controlName, string propertyName)
            : base(SemanticUserMessageSeverity.Error, SemanticUserMessageCategory.TypeOrSemantic, resourceID, string.Empty)
        {
            ControlName = controlName;
            PropertyName = propertyName;
        }
    }

    /// <summary>
    /// Represents a config-time semantic error where there is an invalid binding.
    /// </summary>
    public class InvalidControlPropertyBoundToDataItemUserMessage : DataItemBindingsConflictUserMessage
    {
        #region Constructors
        /// <summary>
        /// Constructor for properties specific to invalid control property errors on data items.
        /// </summary>
        /// <param name="controlName">The fully qualified name of the bindable control, module data item, etc. which has a terminal bound to it.</param>
        /// <param name="propertyName">The name of the bindable property.</param>
        public InvalidControlPropertyBoundToDataItemUserMessage(QualifiedName controlName, string propertyName)
            : base(0, controlName, propertyName)
        {
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Returns the description of the error and all of its specifics.
        /// </summary>        
        public override string ToString()
        {
            // Built on each call from the control and property names, since the base Description
            // is empty.
            return "The property, " + PropertyName + ", of control, " + ControlName + ", is an invalid property to bind to.  Either it does not exist or is not bindable.";
        }
        #endregion
    }
}
