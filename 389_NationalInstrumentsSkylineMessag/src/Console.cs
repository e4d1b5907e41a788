namespace NationalInstruments.Skyline.MessageBus
{
    /// <summary>
    /// Wrapper around <see cref="System.Console"/> to enable safe console logging in background application contexts.
    /// </summary>
    public static class Console
    {
        /// <summary>
        /// Writes a line to console if the executable assembly is running in user interactive mode, otherwise no-op.
        /// </summary>
        public static void WriteLine()
        {
            // Non-interactive processes such as services never touch System.Console here, so these
            // calls are silent no-ops there.
            if (System.Environment.UserInteractive)
            {
                try
                {
                    System.Console.WriteLine();
                }
                catch (System.IO.IOException)
                {
                    // Some Yocto platform or infrastructure conditions will cause an IOExceptions when writing to the console
                    // The System.Console class is inappropriate use case for us, especially for .Net Core PLATEAU
                }
            }
        }

        /// <summary>
        /// Writes a line to console if the executable assembly is running in user interactive mode, otherwise no-op.
        /// </summary>
        /// <param name="value">The value to log.</param>
        public static void WriteLine(string value)
        {
            if (System.Environment.UserInteractive)
            {
                try
                {
                    System.Console.WriteLine(value);
                }
                catch (System.IO.IOException)
                {
                    // Some Yocto platform or infrastructure conditions will cause an IOExceptions when writing to the console
                    // The System.Console class is inappropriate use case for us, especially for .Net Core PLATEAU
                }
            }
        }

        /// <summary>
        /// Writes a line to console if the executable assembly is running in user interactive mode, otherwise no-op.
        /// </summary>
        /// <param name="value">The value to log.</param>
        public static void WriteLine(long value)
        {
            if (System.Environment.UserInteractive)
            {
                try
                {
                    System.Console.WriteLine(value);
                }
                catch (System.IO.IOException)
                {
                    // Some Yocto platform or infrastructure conditions will cause an IOExceptions when writing to the console
                    // The System.Console class is inappropriate use case for us, especially for .Net Core PLATEAU
                }
            }
        }

        /// <summary>
        /// Writes a line to console if the executable assembly is running in user interactive mode, otherwise no-op.
        /// </summary>
        /// <param name="format">The format string</param>
        /// <param name="arg">The parameters.</param>
        public static void WriteLine(string format, params object[] arg)
        {
            if (System.Environment.UserInteractive)
            {
                try
                {
                    System.Console.WriteLine(format, arg);
                }
                catch (System.IO.IOException)
                {
                    // Some Yocto platform or infrastructure conditions will cause an IOExceptions when writing to the console
                    // The System.Console class is inappropriate use case for us, especially for .Net Core PLATEAU
                }
            }
        }

        /// <summary>
        /// Writes a line to console if the executable assembly is running in user interactive mode, otherwise no-op.
        /// </summary>
        /// <param name="format">The format string</param>
        /// <param name="arg">The parameters.</param>
        public static void Write(string format, params object[] arg)
        {
            // Unlike the other members, this writes without a trailing newline.
            if (System.Environment.UserInteractive)
            {
                try
                {
                    System.Console.Write(format, arg);
                }
                catch (System.IO.IOException)
                {
                    // Some Yocto platform or infrastructure conditions will cause an IOExceptions when writing to the console
                    // The System.Console class is inappropriate use case for us, especially for .Net Core PLATEAU
                }
            }
        }
    }
}
