// Written new: the messages name the bus's JSON converters as JsonConverters.LabviewJsonConverter from namespaces
// outside NationalInstruments.Skyline.MessageBus, where that namespace is not in reach by its last part.
global using JsonConverters = NationalInstruments.Skyline.MessageBus.JsonConverters;
