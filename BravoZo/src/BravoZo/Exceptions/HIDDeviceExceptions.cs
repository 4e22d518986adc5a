/*
 * Defines exception types for failed connections, connection timeouts and device errors. Each
 * passes its message and optional inner exception to Exception unchanged. The device error type
 * also records the path of the device involved.
 */
namespace BravoZo.Exceptions {
    using System;
    using System.Diagnostics.CodeAnalysis;
    
    public class ConnectionFailedException : Exception {
        
        public ConnectionFailedException() { }

        public ConnectionFailedException(string message) : base(message) { }

        public ConnectionFailedException(string message, Exception ex) : base(message, ex) { }
    }

    public class ConnectionTimeoutException : Exception {

        public ConnectionTimeoutException() { }

        public ConnectionTimeoutException(string message) : base(message) { }

        public ConnectionTimeoutException(string message, Exception ex) : base(message, ex) { }
    }

    public class HIDDeviceException : Exception {
        private readonly string _devicePath;
        public string DevicePath => _devicePath;

        /// <summary>
        /// The constructors set DevicePath as given, including null, and nothing changes it
        /// afterwards.
        /// </summary>
        public HIDDeviceException(string devicePath, string message) : base(message) {
            _devicePath = devicePath;
        }

        public HIDDeviceException(string devicePath, string message, Exception innerException) : base(message, innerException) {
            _devicePath = devicePath;
        }
    }
}
