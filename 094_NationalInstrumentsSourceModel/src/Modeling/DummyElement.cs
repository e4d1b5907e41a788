/*
 * Subclasses Element and answers every overridden member with null, so the element reports no
 * source file, model, message scope, transaction manager, recruiter or rule registrar.
 */
using NationalInstruments.SourceModel;

namespace NationalInstruments.SourceModel.Modeling
{
    public class DummyElement : Element
    {
        public override SourceFile File
        {
            get { return null; }
        }
        public override IModel Model
        {
            get { return null; }
        }
        public override IMessageGroupScope MessageScope
        {
            get { return null; }
        }
        public override ITransactionManager TransactionManager
        {
            get { return null; }
        }
        public override ITransactionRecruiter TransactionRecruiter
        {
            get { return null; }
        }
        public override IRuleRegistrar RuleRegistrar
        {
            get { return null; }
        }

        /// <summary>
        /// Returns null like the properties, so there is never a recruiter to release.
        /// </summary>
        internal override ITransactionRecruiter ReleaseUnattachedRecruiter()
        {
            return null;
        }
    }
}
