namespace NationalInstruments.VI.Design
{
    /// <summary>Models the various QuickDrop palette elements that we can find in the "New G-Type Definition Constructor" dialog.</summary>
    internal enum GTypeDefinitionPaletteElementKind
    {
        /// <summary>Properties/methods are allowed over control instances. This is a leaf in the palette and represents the Front Panel Control input terminal.</summary>
        FrontPanelControlLeaf,
        /// <summary>A new subdivision in the palette that allows the user to configure a G-Type Definition.</summary> 
        GTypePaletteCategory,
        /// <summary>G-Type Definition default value generation palette leaf.</summary>
        ConstantLeaf,
        /// <summary>G-Type Definition front panel terminal. Buffer wire an instance of this terminal to generate a type.</summary>
        TerminalLeaf,
        /// <summary>A new subdivision in the palette for an existing interface.</summary>
        PropertiesCategory,
        /// <summary>A property that is allowed for the G-Type in GET or SET operation.</summary>
        PropertyLeaf,
        /// <summary>A new subdivision in the palette for an existing interface.</summary>
        MethodsCategory,
        /// <summary>A method that is allowed for the G-Type.</summary>
        MethodLeaf
    }
}
