namespace NationalInstruments.SourceModel
{
    // Written new (declared in no part of this generation): the base of the changes of a UI model's properties, which
    // 309's control definition rules tell apart from the changes of other elements.

    /// <summary>
    /// A change of a property of a <see cref="UIModel"/> (the base of <see cref="PropertyExpressionTransactionItem"/>).
    /// </summary>
    public abstract class UIModelTransactionItem : PropertyTransactionItem
    {
        /// <summary>Initializes a new instance of the <see cref="UIModelTransactionItem"/> class.</summary>
        /// <param name="targetModel">The model whose property changed.</param>
        /// <param name="propertyName">The name of the property.</param>
        /// <param name="hints">The hints of the change.</param>
        protected UIModelTransactionItem(UIModel targetModel, string propertyName, TransactionHints hints)
            : base(targetModel, propertyName, hints)
        {
        }

        /// <summary>Gets the model whose property changed.</summary>
        public UIModel TargetModel => (UIModel)TargetElement;
    }
}
