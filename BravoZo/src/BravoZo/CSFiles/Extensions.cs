/*
 * Adds an Error-level logging call to Serilog loggers that appends text
 * DebugUtils.GetExceptionInfo builds from an exception.
 */
using System;
using DALRETIX.CodeKit.Utils;
using Serilog;


namespace BravoZo.CSFiles {
    public static class Extensions {
        public static void ErrorWithStacktrace(this ILogger logger, string msg, Exception ex) {
            logger.Error("[" + msg + "] with stacktrace [" + DebugUtils.GetExceptionInfo(ex));
        }
    }
}
