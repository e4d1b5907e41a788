// A status code is the int that every native VISA call returns (negative: an error); the
// register-based implementation keeps it under this name.
global using StatusCode = System.Int32;
