/*
 * Opens the named serial port at 115200 baud, even parity, 7 data bits and one stop bit. Dispose
 * runs the base disposal once and writes any exception it throws to the console.
 */
using System;
using System.IO.Ports;

namespace QuasaRix.ZaldaDex.Device
{
    public class ComPort : SerialPort
    {
        public ComPort(String COMAddress)
            : base(COMAddress, 115200, Parity.Even, 7, StopBits.One)
        { }

        bool _disposed = false;

        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    // Release all resources held by this instance (and any owned components) here.
                    try { base.Dispose(disposing); }
                    catch (Exception ex) { Console.WriteLine(ex.Message); }
                    // The flag is set only on an explicit dispose. A call with disposing false
                    // neither disposes the base nor marks the instance disposed.
                    _disposed = true;
                }
            }
        }
    }
}
