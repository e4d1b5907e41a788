namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Where an id comes from: the terminal itself, its parent node, or nowhere.
    /// </summary>
    public enum SourceModelIdSource
    {
        NoSourceModelId = 0,
        SourceTerminal = 1,
        SourceParentNode = 2,
        // Named by 351's primitives, nodes and DFIR builders (the VI model's terminals, ids and tunnels).
        CurrentNode = 3,
        CustomId2 = 4,
        CustomId3 = 5,
        Diagram = 6,
        GenerateNextSourceModelId = 7,
        GraphicSource = 8,
        InheritSourceModelIds = 9,
        Neighbor = 10,
        NoId = 11,
        None = 12,
        PluginNode = 13,
        Primitive = 14,
        ProjectProvider = 15,
        Propagated = 16,
        ProxyNode = 17,
        SourceVI = 18,
        TakeFromSink = 19,
        TakeFromSource = 20,
        VisualModel = 21,
        // Named by 295's external library entry point plug-in: the ids of the right-hand (other) terminal of the pair, a plain value
        // (no declared value is known to mean it; WireTogether's ids switch gives it none, as the other plain values).
        Right = 22,
        // Named by 260's JS library entry point plug-in (the coercion node it inserts between a data accessor and the call's
        // terminal): a plain value as Right (no declared value is known to mean it; WireTogether's ids switch gives it none).
        NodeCopy = 23,
        // Named by 223's C code nodes and 258's tag nodes (Generated: the ids of what the compiler generated) and by 223's DFIR
        // helpers (Root: the root diagram's): plain values as Right (no declared value is known to mean them; WireTogether's ids
        // switch gives them none); not persisted.
        Generated = 24,
        Root = 25,
        // Named by 313's timed loop decomposition (the wires between the ear clusters' property nodes and the ears): a plain value as
        // Right (no declared value is known to mean it; WireTogether's ids switch gives it none); not persisted.
        Automatic = 26,
        // Named by 351's UDR property node decomposition (the wires of its error merges): a plain value as Right; not persisted.
        Wire = 27,
        // Named by 238's DSPD helpers and behavioral simulation (the ids of wires inside a multirate node's decomposition, the
        // implicit wire from an upstream terminal, and a wire that copies the source's ids or none): plain values as Right; not
        // persisted.
        Internal = 28,
        Implicit = 29,
        CopyOrEmpty = 30,
        // Named by 238's multirate diagram (next free value, number not in the tree)
        OutputTerminalWithSourceModelId = 31,
        DefaultSourceModelId = 32,
        CopyTarget = 33,
        // Named by 303's memory node DFIR (the wires from its FPGA memory to the memory's writer and reader): a plain value as Right
        // (next free value, number not in the tree).
        Local = 34,
    }
}
