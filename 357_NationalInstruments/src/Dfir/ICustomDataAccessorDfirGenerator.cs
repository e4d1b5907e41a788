namespace NationalInstruments.Dfir
{
    /// <summary>
    /// An interface for special properties/ library fonts that require custom data accessor.
    /// VIs by adding data items. Special requirements of this class, such as changing the diagram order of the
    /// data accessor code or not utilizing a standard data accessor code and supplying its own data accessor code
    /// can be accomplished through this interface.
    /// </summary>
    /// <remarks>Custom Data acessors are used by the DataItemLibrary and SystemItemLibrary item libraries as well as any
    /// other library that allows users to drag drop objects to get a get/set.</remarks>
    public interface ICustomDataAccessorDfirGenerator
    {
        /// <summary>
        /// Allows the data accessor to be marked as being on the connector pane.
        /// </summary>
        /// <param name="dataAccessorInformation"> DataAccessorInformation.</param>
        /// <returns>True if allowed, false for prohibited.</returns>
        bool IsBeingOnConnectorPaneAllowed(DataAccessorInformation dataAccessorInformation);

        /// <summary>
        /// Allows the data accessor direction to be changed at compile and diagram verify.
        /// </summary>
        /// <param name="dataAccessorInformation"> DataAccessorInformation.</param>
        /// <returns>True if allowed, false for prohibited.</returns>
        bool IsDataAccessorDirectionAllowed(DataAccessorInformation dataAccessorInformation);

        /// <summary>
        /// Gets the location in which the custom data accessor code should be inserted into the dfir diagram.
        /// </summary>
        /// <param name="dataAccessorInformation"> DataAccessorInformation.</param>
        /// <returns>CustomDataAccessorDfirGenerationLocation indicating where to generate dfir.</returns>
        CustomDataAccessorDfirGenerationLocation GetDfirGenerationLocation(DataAccessorInformation dataAccessorInformation);

        /// <summary>
        /// Method that generates the dfir and returns a terminal. If GetDataAccessorCodeInfo()
        /// returns BeforeDataAccessor, the IsMutatingTerminal must return false. A terminal must be returned from this
        /// method.  <seealso cref="CustomDataAccessorDfirGenerationLocation"/>
        /// </summary>
        /// <param name="dfirDiagram"> Diagram to generate all the code in.</param>
        /// <param name="dataAccessorInformation"> DataAccessorInformation.</param>
        /// <returns>Returns a terminal, which will be directly wired to the
        /// data accessor ip or op, depending on the data accessor direction. Typically this is the expansion node of
        /// loop that iterates through each data accessor. The count terminal then is the loopTunnel.
        /// For multiple data accessors expect to have behind this created op/ipin as the inner most u8 array, which
        /// this method will wrap with loops for each DFIR related to the custom datafetch type.</returns>
        Terminal GenerateCustomDfir(Diagram dfirDiagram, DataAccessorInformation dataAccessorInformation);
    }
}
