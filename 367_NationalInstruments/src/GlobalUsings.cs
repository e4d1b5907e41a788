// ISynchronizeCallbacks stands in NationalInstruments.Common (356), a namespace the files here do not name.
global using NationalInstruments.Common;
