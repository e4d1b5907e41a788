/*
 * Holds the qualified name of an embedded element and keeps the element's parent scope informed
 * when that name changes. The Name setter records each real change as a transacted property item.
 * Both the direct set and any replay of that item go through SetNameField, which stores the field
 * and tells the parent scope the old name.
 */
using NationalInstruments.SourceModel.Naming;
using System;

namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// The default implementation of <see cref="IQualifiedObject"/> used when an element is embedded inside another element.
    /// </summary>
    public class EmbeddedQualifiedObject : IQualifiedObject
    {
        private Element _outerElement;
        private QualifiedName _name;

        /// <summary>
        /// Class constructor.
        /// </summary>
        /// <param name="outerElement">The element on which this object is the name.</param>
        public EmbeddedQualifiedObject(Element outerElement)
        {
            _outerElement = outerElement;
            // Starts as QualifiedName.Empty rather than null, and the setter rejects null, so
            // _name is never null.
            _name = QualifiedName.Empty;
        }

        /// <inheritdoc/>
        public QualifiedName Name 
        {
            get
            {
                return _name;
            }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("value", "Cannot be null, use QualifiedName.Empty");

                // Setting an equal name is a no-op: no transaction item is enlisted and the parent
                // scope is not notified.
                if (!_name.Equals(value))
                {
                    var oldName = _name;
                    SetNameField(value);
                    // The change is applied first and then enlisted with the old and new names.
                    // The callback routes through SetNameField, so when the transaction replays
                    // the item, the parent scope is notified again.
                    this._outerElement.TransactionRecruiter.EnlistPropertyItem<QualifiedName>(
                        this._outerElement, "Name", oldName, _name, (n, _) => SetNameField(n), TransactionHints.None);                
                }             
            }
        }

        /// <inheritdoc/>
        public IQualifiedScope ParentScope 
        {
            get { return _outerElement.GetParentScope(); } 
        }

        private void SetNameField(QualifiedName newName)
        {
            var oldName = _name;
            _name = newName;
            
            // If the outer element has no parent scope, or that scope is not an
            // IElementQualifiedScope, only the field changes.
            var parentScope = _outerElement.GetParentScope() as IElementQualifiedScope;
            if (parentScope != null)
            {
                // The outer element, not this object, is passed as the renamed target. The cast
                // throws InvalidCastException if the element does not implement IQualifiedObject.
                parentScope.UpdateQualifiedObjectName((IQualifiedObject)this._outerElement, oldName);
            }                       
        }
    }
}
