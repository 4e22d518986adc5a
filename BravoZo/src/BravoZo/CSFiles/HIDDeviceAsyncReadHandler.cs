/*
 * Holds what an asynchronous device read needs: a byte sequence paired with a handler taking
 * bytes, separate callbacks for new data and exceptions, and a stop flag.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Microsoft.Win32.SafeHandles;
using BravoZo.Exceptions;
using DALRETIX.CodeKit.Utils;


namespace BravoZo.CSFiles {
    public class HIDDeviceAsyncReadHandler {
        private readonly IEnumerable<byte> _matchBytes;
        public IEnumerable<byte> MatchBytes => _matchBytes;

        private readonly Action<IEnumerable<byte>> _handler;
        public Action<IEnumerable<byte>> Handler => _handler;

        /// <summary>
        /// Callbacks of a read started with HIDDevice.ReadStart; Stop ends that read.
        /// </summary>
        public Action<object> NewDataReceivedHandler;
        public Action<Exception> ExceptionHandler;
        public bool Stopped { get; private set; }

        /// <summary>
        /// Leaves MatchBytes and Handler null, so code reading them must allow for that.
        /// </summary>
        public HIDDeviceAsyncReadHandler() {
        }

        /// <summary>
        /// Only sets the flag and ends nothing itself, so the code running the read has to poll
        /// Stopped.
        /// </summary>
        public void Stop() {
            Stopped = true;
        }

        public HIDDeviceAsyncReadHandler(IEnumerable<byte> matchBytes, Action<IEnumerable<byte>> handler) {
            _matchBytes = matchBytes;
            _handler = handler;
        }
    }
}
