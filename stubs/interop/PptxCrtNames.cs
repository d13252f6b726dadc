// The names the .pptx filter's start-up code gives the C++ runtime's start-up types (see Crt.cs):
// e is the CrtImplementationDetails namespace and az its gcroot string. Compiled into PptxFilter only.
global using e = CrtImplementationDetails;
global using az = GcRootString;
