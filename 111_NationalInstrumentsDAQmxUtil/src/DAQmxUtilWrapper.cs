/*
 * Static Initialize and Terminate each forward one Module call and return its integer result; if
 * that call throws, they print the exception message to the console and return 0 instead.
 */
namespace NationalInstruments.DAQmxUtil {
    public class DAQmxUtilWrapper {
        public static int Initialize() {
            // This 1 is always overwritten, either by the call's result or by 0 in the catch.
            int result = 1;
            try {
                result = Module.__crt_dll_initialize();
            } catch (System.Exception ex) {
                System.Console.WriteLine(ex.Message);
                result = 0;
            }
            return result;
        }
        public static int Terminate() {
            int result = 1;
            try {
                result = Module.__crt_dll_terminate();
            } catch (System.Exception ex) {
                System.Console.WriteLine(ex.Message);
                result = 0;
            }
            return result;
        }
        public DAQmxUtilWrapper() {
        }
    }
}
