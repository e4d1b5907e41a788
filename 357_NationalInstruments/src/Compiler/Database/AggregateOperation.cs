/*
 * Base for database operations that gather other operations of exactly one runtime type: Add
 * forwards an operation to AddCore only when its GetType() equals the type given to the
 * constructor, and drops anything else, subclasses included.
 */
using System;

namespace NationalInstruments.Compiler.Database
{
    internal abstract class AggregateOperation : DatabaseOperation
    {
        private readonly Type _supportedOperationType;

        protected AggregateOperation(Type supportedOperationType)
        {
            _supportedOperationType = supportedOperationType;
        }

        public bool SupportsOperation(IAggregableOperation operation)
        {
            return _supportedOperationType == operation.GetType();
        }

        public void Add(IAggregableOperation operation)
        {
            if (SupportsOperation(operation))
            {
                AddCore(operation);
            }
        }

        protected abstract void AddCore(IAggregableOperation operation);
    }
}
