// The compiler's files name the source model's message types (NationalInstruments.SourceModel) as the names of their
// own namespaces (they reach them through NationalInstruments.CommonModel): these aliases give every file of the
// compiler the source model's types under those names.
global using MessageSeverity = NationalInstruments.SourceModel.MessageSeverity;
global using MessageDescriptor = NationalInstruments.SourceModel.MessageDescriptor;
global using IMessageAttribute = NationalInstruments.SourceModel.IMessageAttribute;
