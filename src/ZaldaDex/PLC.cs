/*
 * Talks to a PLC over a serial port using ASCII-hex framed messages. Every frame starts with
 * StartCode and carries the two station characters and a two-character command code, then a
 * payload, a two-character checksum and EndCode. connect opens a ComPort, flushes stale input and
 * runs readPLCStatus, which sends the status request and then the details request, filling the
 * shared _fStatus that printPLCStatusInfo later formats. The public prepare_* methods build a
 * Message holding the request bytes and a response buffer sized to the exact reply length, and
 * each matching process_* method validates that reply. readPLCStatus shows the sequence: write
 * msg.msg, call waitForAMessage for msg.respLength bytes, then pass the buffer to the process_*
 * method.
 */
using System;
using System.Collections.Generic;
using QuasaRix.ZaldaDex.Device;
using System.Threading;

namespace QuasaRix.ZaldaDex
{
    public class PLC
    {
        #region Private attributes
        /// <summary>
        /// Serial port for the session; null until connect creates it and again after closePort.
        /// writeMessage, waitForAMessage and readPLCStatus use it without a null check, so they
        /// need a successful connect first.
        /// </summary>
        private ComPort _sPort;
        /// <summary>
        /// Set to true only after connect sees the port open; setError uses it to decide whether
        /// flushing the input is possible.
        /// </summary>
        bool _isConnected = false;
        /// <summary>
        /// Result of the status and details exchange run by connect; it becomes true only when both
        /// replies pass validation.
        /// </summary>
        bool _isOK = false;
        /// <summary>
        /// Status record that each readPLCStatus call replaces, filled by the two parse paths;
        /// printPLCStatusInfo reads it and needs it to be non-null.
        /// </summary>
        private FatekStatus _fStatus;
        #endregion

        public bool IsConnected { get { return _isConnected; } }
        public bool IsOK { get { return _isOK; } }

        #region Construction and destruction.
        /// <summary>
        /// Starts closed with no status; connect must run before any exchange.
        /// </summary>
        public PLC()
        {
            _isOK = false;
            _isConnected = false;
            _sPort = null;
            _fStatus = null;
        }

        /// <summary>
        /// The finalizer releases the port through closePort if the object is collected while still
        /// open.
        /// </summary>
        ~PLC()
        {
            closePort();
        }


        /// <summary>
        /// Resets both flags first, so the object reports disconnected even if Close or Dispose
        /// throws. Close and Dispose sit in separate try blocks, and the finally path sets _sPort
        /// to null whether or not Dispose fails, so a later connect starts from a new ComPort.
        /// Errors are logged, not rethrown. With no port present it only logs and clears the flags.
        /// </summary>
        public void closePort()
        {
            AppConfiguration.Instance.storeFatekMsg("PLC.ClosePort");
            _isConnected = false;
            _isOK = false;
            try
            {
                if (_sPort != null)
                {
                    AppConfiguration.Instance.storeFatekMsg("PLC.ClosePort::START");
                    _sPort.Close();
                }
            }
            catch (Exception exc)
            {
                AppConfiguration.Instance.storeFatekMsg(string.Format("Error PLC.ClosePOrt {0}", exc.Message));
            }
            finally
            {

                try
                {
                    if (_sPort != null)
                    {
                        _sPort.Dispose();
                        _sPort = null;
                    }
                }
                catch (Exception exc)
                {
                    _sPort = null;
                    AppConfiguration.Instance.storeFatekMsg(string.Format("Error PLC.ClosePOrt::DisposePort {0}", exc.Message));
                }
            }
        }


        /// <summary>
        /// Any existing port is closed first, so calling connect again replaces the session instead
        /// of opening a second port. A null or empty address does nothing beyond that close. After
        /// the port opens, stale input is flushed so the first reply starts on a frame boundary,
        /// and readPLCStatus then decides IsOK. A failure creating or opening the port is logged
        /// and leaves IsConnected false.
        /// </summary>
        public void connect(string COMAddress)
        {
            AppConfiguration.Instance.storeFatekMsg("PLC.Connect");
            if (_sPort != null)
                closePort();
            if (!string.IsNullOrEmpty(COMAddress))
            {
                _isConnected = false;
                try
                {
                    _sPort = new ComPort(COMAddress);
                    // Opens only if the new port is not already open.
                    if (!_sPort.IsOpen)
                    {
                        AppConfiguration.Instance.storeFatekMsg("PLC.Connect:OpenPort");
                        _sPort.Open();
                    }
                    // Checked again after Open, because only a port that reports open counts as
                    // connected.
                    if (_sPort.IsOpen)
                    {
                        _isConnected = true;
                        // Discards any bytes left in the driver buffer before the first request is
                        // sent.
                        clearPortInDataBuffor();
                        try
                        {
                            // readPLCStatus can throw from waitForAMessage; this catch logs the
                            // failure, leaves IsConnected true and does not set IsOK.
                            _isOK = readPLCStatus();
                        }
                        catch (Exception e)
                        {
                            setError("PLC.ReadPLCStatus", e);
                        }
                    }
                    else
                    {
                        setError("PLC.Connect:OpenPort", null);
                    }
                }
                catch (Exception exc)
                {
                    setError("PLC.Connect", exc);
                }
            }
        }

        /// <summary>
        /// Logs the message followed by the exception text, or by nothing when exc is null. While
        /// connected it also flushes unread input, so a half-received reply cannot be read as the
        /// start of the next one. It changes neither IsConnected nor IsOK.
        /// </summary>
        public void setError(string message, Exception exc)
        {
            AppConfiguration.Instance.storeFatekMsg(string.Format("Error {0} {1}", message, exc != null ? exc.Message : ""));
            if (_isConnected)
            {
                clearPortInDataBuffor();
            }
        }
        #endregion

        #region Data ports handling
        /// <summary>
        /// Drains the receive buffer by reading into a 64-byte scratch array until BytesToRead
        /// reaches zero; for example, 150 pending bytes are read as 64, 64 and 22. It does nothing
        /// when the port is null, closed or empty, and it logs errors instead of throwing, so error
        /// paths can call it.
        /// </summary>
        private void clearPortInDataBuffor()
        {
            try
            {
                if (_sPort != null)
                {
                    AppConfiguration.Instance.storeFatekMsg("PLC.Port.ClearInBuffor");

                    if (_sPort.IsOpen)
                    {
                        if (_sPort.BytesToRead > 0)
                        {
                            AppConfiguration.Instance.storeFatekMsg(string.Format("PLC.Port.ClearInBuffor:Port.BytesToRead {0}", _sPort.BytesToRead));
                            byte[] helpBuffer = new byte[64];
                            do
                            {
                                // Each read asks for at most 64 bytes, so the scratch array is
                                // never overrun.
                                _sPort.Read(helpBuffer, 0, (_sPort.BytesToRead > helpBuffer.Length) ? helpBuffer.Length : _sPort.BytesToRead);
                            } while (_sPort.BytesToRead > 0);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                AppConfiguration.Instance.storeFatekMsg(string.Format("Error PLC.Port.ClearInBuffor {0}", exc.Message));
            }
        }

        /// <summary>
        /// Sends count bytes of buffer from offset unchanged; one of the prepare_* methods must
        /// already have built the frame.
        /// </summary>
        public void writeMessage(byte[] buffer, int offset, int count)
        {
            _sPort.Write(buffer, offset, count);
        }
        /// <summary>
        /// Polls BytesToRead every 10 ms until at least length bytes are waiting or the counter
        /// reaches Fatek.PLCRespWaitCnt, so the wait is roughly that count times 10 ms. The byte
        /// count must then equal length exactly. On a match the bytes go into buffer, which must
        /// already hold at least length bytes. The method returns true only when nothing more
        /// arrived after the read.
        /// </summary>
        public bool waitForAMessage(ref byte[] buffer, int length)
        {
            long counter = 0;
            while (_sPort.BytesToRead < length && counter < Fatek.PLCRespWaitCnt)
            {
                try
                {
                    // The counter bounds the loop, so a silent PLC ends in a timeout instead of a
                    // hang.
                    counter++;
                    System.Threading.Thread.Sleep(10);
                }
                catch (Exception)
                { }
            }

            // Uses != so that a reply longer than expected is rejected as well as a short one.
            if (_sPort.BytesToRead != length)
            {
                AppConfiguration.Instance.storeFatekMsg(string.Format("Error PLC.WaitForAMessage: timeout"));
                // Flushing before the throw keeps late or excess bytes from being read as the next
                // reply.
                clearPortInDataBuffor();
                throw new Exception(string.Format("PLC Response Error - invalid response size ({0})[{1}]!", _sPort.BytesToRead, length));
            }
            // Reads exactly length bytes into the caller's preallocated buffer.
            _sPort.Read(buffer, 0, length);
            // Returns true only when no further bytes followed; extra bytes make it return false
            // and stay in the port buffer.
            if (_sPort.BytesToRead == 0)
                return true;
            return false;
        }
        #endregion

        #region Read PLC status
        /// <summary>
        /// Runs two request/response exchanges in order: the short status request first, then the
        /// details request, which is sent only if the status reply passes process_PlcStatusMsg.
        /// _fStatus is replaced at the start, so a failed run leaves a new or partly filled record.
        /// Message.store is called before each write with (true, false) and after each step with
        /// (false, result).
        /// </summary>
        bool readPLCStatus()
        {
            AppConfiguration.Instance.storeFatekMsg("PLC.ReadPLCStatus");
            _fStatus = new FatekStatus();
            bool plcMsgOK;
            Message msg = prepare_PlcStatusMsg();
            msg.store(true, false);
            _sPort.Write(msg.msg, 0, msg.length);
            // Waits for the 15-byte status reply whose size prepare_PlcStatusMsg set.
            plcMsgOK = waitForAMessage(ref msg.response, msg.respLength);
            msg.store(false, plcMsgOK);
            if (plcMsgOK)
            {
                // respLength is passed as the length too, because waitForAMessage only returns
                // after exactly that many bytes arrived.
                plcMsgOK = process_PlcStatusMsg(ref msg.response, msg.respLength, msg.respLength);
                msg.store(false, plcMsgOK);
                if (plcMsgOK)
                {
                    // The second exchange fills the remaining fields; its reply also carries the
                    // base status bits, which are parsed again.
                    Message msgDetails = prepare_ReadPLCDetailsMessage();
                    msgDetails.store(true, false);
                    _sPort.Write(msgDetails.msg, 0, msgDetails.length);
                    plcMsgOK = waitForAMessage(ref msgDetails.response, msgDetails.respLength);
                    msgDetails.store(false, plcMsgOK);
                    if (plcMsgOK)
                    {
                        plcMsgOK = process_ReadPLCDetailsResponse(ref msgDetails.response, msgDetails.respLength, msgDetails.respLength);
                        msgDetails.store(false, plcMsgOK);
                    }
                }
            }
            // A size mismatch never reaches this line, because waitForAMessage throws for it. This
            // branch handles replies of the right length with bad content, and the case where
            // extra bytes made waitForAMessage return false.
            if (!plcMsgOK)
                setError("PLC.ReadPLCStatus", null);
            return plcMsgOK;
        }

        /// <summary>
        /// Splits one status byte into eight flags, bit 0 through bit 7 in turn; for example, 0x05
        /// sets runStop and ladderCheckSumStatus and clears the other six.
        /// </summary>
        void parseBasePlcStatus(byte status)
        {
            _fStatus.runStop = (status & 0x01) == 0x01;
            _fStatus.batteryStatus = (status & 0x02) == 0x02;
            _fStatus.ladderCheckSumStatus = (status & 0x04) == 0x04;
            _fStatus.romPackUsage = (status & 0x08) == 0x08;
            _fStatus.wdtStatus = (status & 0x10) == 0x10;
            _fStatus.idStatus = (status & 0x20) == 0x20;
            _fStatus.emergencyStopStatus = (status & 0x40) == 0x40;
            _fStatus.reserveFlag = (status & 0x80) == 0x80;
        }

        /// <summary>
        /// Stores the three decoded bytes of the short status reply: the first through
        /// parseBasePlcStatus, the other two as raw values.
        /// </summary>
        void parsePlcStatus(byte status1, byte status2, byte status3)
        {
            this.parseBasePlcStatus(status1);
            _fStatus.ladderProgramCapacity = status2;
            _fStatus.reserveStatus = status3;
        }

        /// <summary>
        /// Appends a fixed block of readable lines to outList from _fStatus, so readPLCStatus must
        /// have run first; before any connect _fStatus is null. Flags print as words, and the OS
        /// version byte prints as its two hex digits, so 0x12 gives v.1.2. typeOfMainUnit and
        /// ioUnitPoints each match one value, and every other value takes the second label.
        /// </summary>
        public void printPLCStatusInfo(List<string> outList)
        {
            outList.Add("Dane Techniczne:");
            outList.Add("--------------------------------------------------------------------------");
            outList.Add(string.Format(".    Status: {0}, Battery status: {1}", (_fStatus.runStop) ? "RUN" : "STOP", (_fStatus.batteryStatus) ? "LOW ENERGY" : "NORMAL"));
            outList.Add(string.Format(".    Ladder checksum status: {0}", (_fStatus.ladderCheckSumStatus) ? "ERROR" : "NORMAL"));
            outList.Add(string.Format(".    ROM pack usage status: {0}", (_fStatus.romPackUsage) ? "USE" : "NOT USE"));
            outList.Add(string.Format(".    WDT status: {0}, ID status: {1}", (_fStatus.wdtStatus) ? "OUT" : "NORMAL", (_fStatus.idStatus) ? "SET" : "NOT SET"));
            outList.Add(string.Format(".    Emergency status: {0}", (_fStatus.emergencyStopStatus) ? "EMERGENCY STOP" : "OK"));
            outList.Add(string.Format(".    Ladder program capacity: {0}", _fStatus.ladderProgramCapacity));
            outList.Add(string.Format(".    Reserved flag: {0}, Reserved status: {1}", (_fStatus.reserveFlag) ? "1" : "0", _fStatus.reserveStatus));
            outList.Add("");
            outList.Add(string.Format(".    Type of main unit: {0}, I/O points: {1}", (_fStatus.typeOfMainUnit == 1) ? "MC FBSeries" : "MA//MU//other", (_fStatus.ioUnitPoints == 3) ? "24 Points" : "XX Points"));
            outList.Add(string.Format(".    OS Version: v.{0}.{1}, Ladder program size: {2}", getGHCharCode(_fStatus.osPLCVersion), getGLCharCode(_fStatus.osPLCVersion), _fStatus.ladderProgramSize));
            outList.Add(string.Format(".    Discrete inputs: {0}, Discrete outputs: {1}", _fStatus.discreteInputs, _fStatus.discreteOutputs));
            outList.Add(string.Format(".    Analog inputs: {0}, Analog outputs: {1}", _fStatus.analogInputs, _fStatus.analogOutputs));
            outList.Add(string.Format(".    M Relays: {0}, S Relays: {1}, L Relays: {2}", _fStatus.mRelays, _fStatus.sRelays, _fStatus.lRelays));
            outList.Add(string.Format(".    R Registers: {0}, D Registers: {1}", _fStatus.rRegisters, _fStatus.dRegisters));
            outList.Add(string.Format(".    Timers: {0}, Counters: {1}", _fStatus.timers, _fStatus.counters));
        }

        /// <summary>
        /// Adds data[0] through data[range-1] into a byte, so the sum wraps at 256; bytes summing
        /// to 0x1A3 give 0xA3. Callers pass the index where the checksum characters begin, so the
        /// start code, station, command and payload are all covered.
        /// </summary>
        byte getCheckSum(ref byte[] data, int range)
        {
            byte sum = 0;
            for (int idx = 0; idx < range; idx++)
                sum += data[idx];
            return sum;
        }

        /// <summary>
        /// Checks the six-byte head that every reply shares: exact length, StartCode at 0, the
        /// HSlaveStationNo and LSlaveStationNo characters at 1 and 2, the echoed command as two hex
        /// characters at 3 and 4, and ComErrSuccess at 5. The checksum and EndCode checks are left
        /// to the caller, because their positions depend on the reply length.
        /// </summary>
        bool isOKResponse(ref byte[] response, int length, byte functionCode, int respLength)
        {
            if (length != respLength)
                return false;
            if (response[0] != Fatek.StartCode)
                return false;
            if ((response[1] != Fatek.HSlaveStationNo) || (response[2] != Fatek.LSlaveStationNo))
                return false;
            if ((response[3] != getHCharCode(functionCode)) || (response[4] != getLCharCode(functionCode)))
                return false;
            if (response[5] != Fatek.ComErrSuccess)
                return false;
            return true;
        }

        /// <summary>
        /// Builds the 8-byte status request: StartCode, station, the ComCIGetPlcStatus command as
        /// two hex characters, a checksum over those first five bytes, and EndCode. The expected
        /// reply is 2+3+3+2+3+2 = 15 bytes: the six head bytes, three status bytes as six hex
        /// characters, two checksum characters and EndCode, which are the offsets
        /// process_PlcStatusMsg reads.
        /// </summary>
        protected Message prepare_PlcStatusMsg()
        {
            Message msg = new Message();
            msg.type = MSGS.Msg_ReadPlcStatus;
            msg.msg = new byte[2 + 3 + 3];
            msg.msg[0] = Fatek.StartCode;
            msg.msg[1] = Fatek.HSlaveStationNo;
            msg.msg[2] = Fatek.LSlaveStationNo;
            msg.msg[3] = this.getHCharCode(Fatek.ComCIGetPlcStatus);
            msg.msg[4] = this.getLCharCode(Fatek.ComCIGetPlcStatus);
            // The sum of bytes 0 to 4 is written as two hex characters, high nibble first; a sum
            // of 0x3C becomes '3' then 'C'.
            byte checkSum = getCheckSum(ref msg.msg, 5);
            msg.msg[5] = this.getHCharCode(checkSum);
            msg.msg[6] = this.getLCharCode(checkSum);
            msg.msg[7] = Fatek.EndCode;
            msg.length = 8;
            msg.respLength = 2 + 3 + 3 + 2 + 3 + 2;
            msg.response = new byte[msg.respLength];
            msg.outInt16 = 0;
            msg.outInt32 = 0;
            msg.outDiscrete = false;
            return msg;
        }
        /// <summary>
        /// After the head check, compares the checksum over bytes 0 to 11 with the characters at 12
        /// and 13 and checks EndCode at 14. Only then does it decode the hex pairs at 6-7, 8-9 and
        /// 10-11 into the three status bytes, so _fStatus is changed only when every check passes.
        /// </summary>
        protected bool process_PlcStatusMsg(ref byte[] response, int length, int respLength)
        {
            bool msgOK = isOKResponse(ref response, length, Fatek.ComCIGetPlcStatus, respLength);
            // Computed before the test whatever its outcome; it reads only inside the first 12
            // bytes of the buffer.
            byte checkSum = getCheckSum(ref response, 12);
            if (msgOK)
            {
                if ((response[12] != getHCharCode(checkSum)) || (response[13] != getLCharCode(checkSum)))
                    msgOK = false;
            }
            if (msgOK)
            {
                if (response[14] != Fatek.EndCode)
                    msgOK = false;
            }
            if (msgOK)
            {
                byte status1 = getByteCodeFromCharsCodes(response[6], response[7]);
                byte status2 = getByteCodeFromCharsCodes(response[8], response[9]);
                byte status3 = getByteCodeFromCharsCodes(response[10], response[11]);
                parsePlcStatus(status1, status2, status3);
            }
            return msgOK;
        }
        #endregion

        #region Read PLC details
        /// <summary>
        /// Uses the same 8-byte layout as the status request, with ComCIGetPlcDetails as the
        /// command. The reply must be exactly 137 bytes, with the checksum characters at 134 and
        /// 135 and EndCode at 136.
        /// </summary>
        protected Message prepare_ReadPLCDetailsMessage()
        {
            Message msg = new Message();
            msg.type = MSGS.Msg_ReadPlcDetails;
            msg.msg = new byte[2 + 3 + 3];
            msg.msg[0] = Fatek.StartCode;
            msg.msg[1] = Fatek.HSlaveStationNo;
            msg.msg[2] = Fatek.LSlaveStationNo;
            msg.msg[3] = this.getHCharCode(Fatek.ComCIGetPlcDetails);
            msg.msg[4] = this.getLCharCode(Fatek.ComCIGetPlcDetails);
            byte checkSum = getCheckSum(ref msg.msg, 5);
            msg.msg[5] = this.getHCharCode(checkSum);
            msg.msg[6] = this.getLCharCode(checkSum);
            msg.msg[7] = Fatek.EndCode;
            msg.length = 8;

            msg.respLength = 137;
            msg.response = new byte[msg.respLength];
            msg.outInt16 = 0;
            msg.outInt32 = 0;
            msg.outDiscrete = false;
            return msg;
        }
        /// <summary>
        /// Decodes fixed offsets from the 137-byte reply: two-character bytes at 6, 8, 10 and 12,
        /// then twelve four-character values from 14 to 61 read with getLongVal. Only the head
        /// check guards the decoding. The fields are written into _fStatus first, and the checksum
        /// over bytes 0 to 133 and the EndCode at 136 decide only the return value.
        /// </summary>
        protected bool process_ReadPLCDetailsResponse(ref byte[] response, int length, int respLength)
        {
            bool msgOK = isOKResponse(ref response, length, Fatek.ComCIGetPlcDetails, respLength);
            if (msgOK)
            {
                // The byte at 6-7 has the same flag layout as status1 of the short reply and
                // overwrites those flags.
                this.parseBasePlcStatus(this.getByteVal(ref response, 6));
                _fStatus.typeOfMainUnit = this.getByteVal(ref response, 8);
                _fStatus.ioUnitPoints = this.getByteVal(ref response, 10);
                _fStatus.osPLCVersion = this.getByteVal(ref response, 12);
                _fStatus.ladderProgramSize = this.getLongVal(ref response, 14);
                _fStatus.discreteInputs = this.getLongVal(ref response, 18);
                _fStatus.discreteOutputs = this.getLongVal(ref response, 22);
                _fStatus.analogInputs = this.getLongVal(ref response, 26);
                _fStatus.analogOutputs = this.getLongVal(ref response, 30);
                _fStatus.mRelays = this.getLongVal(ref response, 34);
                _fStatus.sRelays = this.getLongVal(ref response, 38);
                _fStatus.lRelays = this.getLongVal(ref response, 42);
                _fStatus.rRegisters = this.getLongVal(ref response, 46);
                _fStatus.dRegisters = this.getLongVal(ref response, 50);
                _fStatus.timers = this.getLongVal(ref response, 54);
                _fStatus.counters = this.getLongVal(ref response, 58);
                byte checkSum = getCheckSum(ref response, 134);
                if (msgOK)
                {
                    if ((response[134] != getHCharCode(checkSum)) || (response[135] != getLCharCode(checkSum)))
                        msgOK = false;
                }
                if (msgOK)
                {
                    if (response[136] != Fatek.EndCode)
                        msgOK = false;
                }
            }
            return msgOK;
        }
        #endregion

        #region Read registers
        /// <summary>
        /// Builds a 16-byte read request for registerNo consecutive registers of one type, starting
        /// at registerStartNo. The count is sent as two hex characters (16 becomes '1','0'), the
        /// type as one raw character, and the start address as five decimal digits. The reply
        /// length is 9 plus four hex characters per register: 3 registers give 21 bytes, with the
        /// checksum at 18-19 and EndCode at 20.
        /// </summary>
        public Message prepare_ReadRegistersMessage(MSGS type, long registerStartNo, byte registerNo, char registerType)
        {
            Message msg = new Message();
            msg.type = type;
            msg.msg = new byte[16];
            msg.msg[0] = Fatek.StartCode;
            msg.msg[1] = Fatek.HSlaveStationNo;
            msg.msg[2] = Fatek.LSlaveStationNo;
            msg.msg[3] = this.getHCharCode(Fatek.ComCIReadRegistersData);
            msg.msg[4] = this.getLCharCode(Fatek.ComCIReadRegistersData);
            msg.msg[5] = this.getHCharCode(registerNo);
            msg.msg[6] = this.getLCharCode(registerNo);
            msg.msg[7] = (byte)registerType;
            // Each digit is taken modulo 10, so only the lowest five decimal digits are sent; 345
            // goes out as '00345'.
            msg.msg[8] = this.getLCharCode((byte)((registerStartNo / 10000) % 10));
            msg.msg[9] = this.getLCharCode((byte)((registerStartNo / 1000) % 10));
            msg.msg[10] = this.getLCharCode((byte)((registerStartNo / 100) % 10));
            msg.msg[11] = this.getLCharCode((byte)((registerStartNo / 10) % 10));
            msg.msg[12] = this.getLCharCode((byte)((registerStartNo / 1) % 10));

            byte checkSum = getCheckSum(ref msg.msg, 13);
            msg.msg[13] = this.getHCharCode(checkSum);
            msg.msg[14] = this.getLCharCode(checkSum);
            msg.msg[15] = Fatek.EndCode;
            msg.length = 16;

            msg.respLength = 9 + registerNo * 4;
            msg.response = new byte[msg.respLength];
            msg.outInt16 = 0;
            msg.outInt32 = 0;
            msg.outDiscrete = false;
            return msg;
        }
        /// <summary>
        /// Validates a register read reply of any size. The checksum covers everything before the
        /// last three bytes and must match the two characters there, and the final byte must be
        /// EndCode. The values are not decoded here; the four-character groups from index 6 can be
        /// decoded with getUnsignedInt16CodeFromCharsCodes or getSignedInt16CodeFromCharsCodes.
        /// </summary>
        public bool process_ReadRegistersMessage(ref byte[] response, int length, int respLength)
        {
            bool msgOK = isOKResponse(ref response, length, Fatek.ComCIReadRegistersData, respLength);
            if (msgOK)
            {
                // respLength - 3 is the index of the first checksum character, so a 21-byte reply
                // sums bytes 0 to 17.
                byte checkSum = getCheckSum(ref response, respLength - 3);
                if (msgOK)
                {
                    if ((response[respLength - 3] != getHCharCode(checkSum)) || (response[respLength - 2] != getLCharCode(checkSum)))
                        msgOK = false;
                }
                if (msgOK)
                {
                    if (response[respLength - 1] != Fatek.EndCode)
                        msgOK = false;
                }
            }
            return msgOK;
        }
        #endregion

        #region Write registers
        /// <summary>
        /// Builds a 20-byte request that writes one value to an 'R' register: count '01', 'R', five
        /// address digits, four hex characters for the value, then the checksum over the first 17
        /// bytes and EndCode. The reply carries no data, only the six head bytes, the checksum and
        /// EndCode, which makes 9 bytes.
        /// </summary>
        public Message prepare_WriteTo16BitUnsignedRegisterMessage(MSGS type, int registerNo, ushort value)
        {
            if ((value < 0) || (value > UInt16.MaxValue))
                throw new Exception("#A07# PrepareWriteTo16BitUnsignedRegisterMessage exception !");
            Message msg = new Message();
            msg.type = type;
            msg.msg = new byte[20];

            msg.msg[0] = Fatek.StartCode;
            msg.msg[1] = Fatek.HSlaveStationNo;
            msg.msg[2] = Fatek.LSlaveStationNo;
            msg.msg[3] = this.getHCharCode(Fatek.ComCIWriteRegistersData);
            msg.msg[4] = this.getLCharCode(Fatek.ComCIWriteRegistersData);
            msg.msg[5] = this.getHCharCode(1);
            msg.msg[6] = this.getLCharCode(1);  //one location
            // Splits registerNo into decimal digits by repeated division and subtraction: 12345
            // gives D=1, C=2, B=3, A=4 and units 5, sent as '12345'.
            int tmpRegNo = registerNo;
            byte registerNoD = (byte)(tmpRegNo / 10000);
            tmpRegNo -= (tmpRegNo / 10000) * 10000;

            byte registerNoC = (byte)(tmpRegNo / 1000);
            tmpRegNo -= (tmpRegNo / 1000) * 1000;

            byte registerNoB = (byte)(tmpRegNo / 100);
            tmpRegNo -= (tmpRegNo / 100) * 100;

            byte registerNoA = (byte)(tmpRegNo / 10);
            tmpRegNo -= (tmpRegNo / 10) * 10;

            byte registerNo0 = (byte)tmpRegNo;

            msg.msg[7] = (byte)'R';
            msg.msg[8] = this.getLCharCode(registerNoD);
            msg.msg[9] = this.getLCharCode(registerNoC);
            msg.msg[10] = this.getLCharCode(registerNoB);
            msg.msg[11] = this.getLCharCode(registerNoA);
            msg.msg[12] = this.getLCharCode(registerNo0);

            // The value goes high byte first as four hex characters; 0x1234 is sent as
            // '1','2','3','4'.
            msg.msg[13] = this.getHCharCode((byte)((value & 0xFF00) >> 8));
            msg.msg[14] = this.getLCharCode((byte)((value & 0xFF00) >> 8));
            msg.msg[15] = this.getHCharCode((byte)(value & 0x00FF));
            msg.msg[16] = this.getLCharCode((byte)(value & 0x00FF));

            // The sum covers indices 0 to 16; the two checksum characters go at 17 and 18.
            byte checkSum = getCheckSum(ref msg.msg, 2 + 3 + 3 + 5 + 4);
            msg.msg[17] = this.getHCharCode(checkSum);
            msg.msg[18] = this.getLCharCode(checkSum);

            msg.msg[19] = Fatek.EndCode;
            msg.length = 20;

            msg.respLength = 9;
            msg.response = new byte[msg.respLength];
            msg.outInt16 = 0;
            msg.outInt32 = 0;
            msg.outDiscrete = false;
            return msg;
        }
        /// <summary>
        /// Writes values.Count consecutive registers of the given type, starting at registerNo, in
        /// one frame of 16 + 4×Count bytes. The count is sent as two hex characters of
        /// (byte)values.Count, and each value as four hex characters in two's complement. With two
        /// values the frame is 24 bytes, with the checksum over bytes 0 to 20 at 21-22 and EndCode
        /// at 23. The reply is the same 9-byte acknowledgement as for a single write.
        /// </summary>
        public Message prepare_BlockWriteTo16BitSignedRegisterMessage(MSGS type, char register, int registerNo, List<short> values)
        {
            Message msg = new Message();
            msg.type = type;
            msg.msg = new byte[16 + values.Count * 4];
            msg.msg[0] = Fatek.StartCode;
            msg.msg[1] = Fatek.HSlaveStationNo;
            msg.msg[2] = Fatek.LSlaveStationNo;
            msg.msg[3] = this.getHCharCode(Fatek.ComCIWriteRegistersData);
            msg.msg[4] = this.getLCharCode(Fatek.ComCIWriteRegistersData);
            msg.msg[5] = this.getHCharCode((byte)values.Count);
            msg.msg[6] = this.getLCharCode((byte)values.Count);
            int tmpRegNo = registerNo;
            byte registerNoD = (byte)(tmpRegNo / 10000);
            tmpRegNo -= (tmpRegNo / 10000) * 10000;

            byte registerNoC = (byte)(tmpRegNo / 1000);
            tmpRegNo -= (tmpRegNo / 1000) * 1000;

            byte registerNoB = (byte)(tmpRegNo / 100);
            tmpRegNo -= (tmpRegNo / 100) * 100;

            byte registerNoA = (byte)(tmpRegNo / 10);
            tmpRegNo -= (tmpRegNo / 10) * 10;

            byte registerNo0 = (byte)tmpRegNo;

            msg.msg[7] = (byte)register;
            msg.msg[8] = this.getLCharCode(registerNoD);
            msg.msg[9] = this.getLCharCode(registerNoC);
            msg.msg[10] = this.getLCharCode(registerNoB);
            msg.msg[11] = this.getLCharCode(registerNoA);
            msg.msg[12] = this.getLCharCode(registerNo0);
            for (int i = 0; i < values.Count; i++)
            {
                // Each value takes four slots starting at 13 + 4i; -2 is 0xFFFE and goes out as
                // 'F','F','F','E'.
                msg.msg[13 + 0 + i * 4] = getHCharCode((byte)((values[i] & 0xFF00) >> 8));
                msg.msg[14 + 0 + i * 4] = getLCharCode((byte)((values[i] & 0xFF00) >> 8));
                msg.msg[15 + 0 + i * 4] = getHCharCode((byte)(values[i] & 0x00FF));
                msg.msg[16 + 0 + i * 4] = getLCharCode((byte)(values[i] & 0x00FF));
            }

            byte checkSum = getCheckSum(ref msg.msg, 2 + 3 + 3 + 5 + values.Count * 4);
            msg.msg[13 + values.Count * 4] = this.getHCharCode(checkSum);
            msg.msg[14 + values.Count * 4] = this.getLCharCode(checkSum);

            msg.msg[15 + values.Count * 4] = Fatek.EndCode;
            msg.length = 16 + values.Count * 4;

            msg.respLength = 9;
            msg.response = new byte[msg.respLength];
            msg.outInt16 = 0;
            msg.outInt32 = 0;
            msg.outDiscrete = false;
            return msg;
        }
        /// <summary>
        /// Uses the same 20-byte layout as the unsigned single write, but the caller chooses the
        /// register type character and the value is a short sent in two's complement, so -1 goes
        /// out as 'FFFF'. Its 9-byte reply has the layout that process_Ins16RegDataResponse checks.
        /// </summary>
        public Message prepare_WriteTo16BitSignedRegisterMessage(MSGS type, char register, int registerNo, short value)
        {
            if ((value < Int16.MinValue) || (value > Int16.MaxValue))
                throw new Exception("#A08# PrepareWriteTo16BitSignedRegisterMessage exception !");
            Message msg = new Message();
            msg.type = type;
            msg.msg = new byte[20];

            msg.msg[0] = Fatek.StartCode;
            msg.msg[1] = Fatek.HSlaveStationNo;
            msg.msg[2] = Fatek.LSlaveStationNo;
            msg.msg[3] = this.getHCharCode(Fatek.ComCIWriteRegistersData);
            msg.msg[4] = this.getLCharCode(Fatek.ComCIWriteRegistersData);
            msg.msg[5] = this.getHCharCode(1);
            msg.msg[6] = this.getLCharCode(1);  //one location

            int tmpRegNo = registerNo;
            byte registerNoD = (byte)(tmpRegNo / 10000);
            tmpRegNo -= (tmpRegNo / 10000) * 10000;

            byte registerNoC = (byte)(tmpRegNo / 1000);
            tmpRegNo -= (tmpRegNo / 1000) * 1000;

            byte registerNoB = (byte)(tmpRegNo / 100);
            tmpRegNo -= (tmpRegNo / 100) * 100;

            byte registerNoA = (byte)(tmpRegNo / 10);
            tmpRegNo -= (tmpRegNo / 10) * 10;

            byte registerNo0 = (byte)tmpRegNo;
            msg.msg[7] = (byte)register;
            msg.msg[8] = this.getLCharCode(registerNoD);
            msg.msg[9] = this.getLCharCode(registerNoC);
            msg.msg[10] = this.getLCharCode(registerNoB);
            msg.msg[11] = this.getLCharCode(registerNoA);
            msg.msg[12] = this.getLCharCode(registerNo0);

            msg.msg[13] = this.getHCharCode((byte)((value & 0xFF00) >> 8));
            msg.msg[14] = this.getLCharCode((byte)((value & 0xFF00) >> 8));
            msg.msg[15] = this.getHCharCode((byte)(value & 0x00FF));
            msg.msg[16] = this.getLCharCode((byte)(value & 0x00FF));

            byte checkSum = getCheckSum(ref msg.msg, 2 + 3 + 3 + 5 + 4);
            msg.msg[17] = this.getHCharCode(checkSum);
            msg.msg[18] = this.getLCharCode(checkSum);

            msg.msg[19] = Fatek.EndCode;
            msg.length = 20;

            msg.respLength = 9;
            msg.response = new byte[msg.respLength];
            msg.outInt16 = 0;
            msg.outInt32 = 0;
            msg.outDiscrete = false;

            return msg;
        }

        /// <summary>
        /// Checks a write acknowledgement: the head, the checksum over bytes 0 to 5 at 6-7, and
        /// EndCode at 8. It fits any 9-byte reply to ComCIWriteRegistersData.
        /// </summary>
        public bool process_Ins16RegDataResponse(ref byte[] response, int length, int respLength)
        {
            bool msgOK = isOKResponse(ref response, length, Fatek.ComCIWriteRegistersData, respLength);
            if (msgOK)
            {
                byte checkSum = getCheckSum(ref response, 6);
                if ((response[6] != getHCharCode(checkSum)) || (response[7] != getLCharCode(checkSum)))
                    msgOK = false;
                if (msgOK)
                {
                    if (response[8] != Fatek.EndCode)
                        msgOK = false;
                }
            }
            return msgOK;
        }

        /// <summary>
        /// Builds a 25-byte single write of a 32-bit value: a 'D' byte, then the caller's register
        /// type at 8, five address digits at 9 to 13, and eight hex characters of the value at 14
        /// to 21. The checksum over bytes 0 to 21 and EndCode follow. Values go high byte first in
        /// two's complement, so 100000 is '000186A0' and -1 is 'FFFFFFFF'. The reply is the usual
        /// 9-byte acknowledgement.
        /// </summary>
        public Message prepare_WriteTo32BitSignedRegisterMessage(MSGS type, char register, int registerNo, int value)
        {
            if ((value < Int32.MinValue) || (value > Int32.MaxValue))
                throw new Exception("PrepareWriteTo32BitSignedRegisterMessage exception !");

            Message msg = new Message();
            msg.type = type;
            msg.msg = new byte[25];
            msg.msg[0] = Fatek.StartCode;
            msg.msg[1] = Fatek.HSlaveStationNo;
            msg.msg[2] = Fatek.LSlaveStationNo;
            msg.msg[3] = this.getHCharCode(Fatek.ComCIWriteRegistersData);
            msg.msg[4] = this.getLCharCode(Fatek.ComCIWriteRegistersData);
            msg.msg[5] = this.getHCharCode(1);
            msg.msg[6] = this.getLCharCode(1);  //one location

            int tmpRegNo = registerNo;
            byte registerNoD = (byte)(tmpRegNo / 10000);
            tmpRegNo -= (tmpRegNo / 10000) * 10000;

            byte registerNoC = (byte)(tmpRegNo / 1000);
            tmpRegNo -= (tmpRegNo / 1000) * 1000;

            byte registerNoB = (byte)(tmpRegNo / 100);
            tmpRegNo -= (tmpRegNo / 100) * 100;

            byte registerNoA = (byte)(tmpRegNo / 10);
            tmpRegNo -= (tmpRegNo / 10) * 10;

            byte registerNo0 = (byte)tmpRegNo;
            msg.msg[7] = (byte)'D';
            msg.msg[8] = (byte)register;
            msg.msg[9] = this.getLCharCode(registerNoD);
            msg.msg[10] = this.getLCharCode(registerNoC);
            msg.msg[11] = this.getLCharCode(registerNoB);
            msg.msg[12] = this.getLCharCode(registerNoA);
            msg.msg[13] = this.getLCharCode(registerNo0);

            msg.msg[14] = this.getHCharCode((byte)((value & 0xFF000000) >> 24));
            msg.msg[15] = this.getLCharCode((byte)((value & 0xFF000000) >> 24));
            msg.msg[16] = this.getHCharCode((byte)((value & 0x00FF0000) >> 16));
            msg.msg[17] = this.getLCharCode((byte)((value & 0x00FF0000) >> 16));
            msg.msg[18] = this.getHCharCode((byte)((value & 0x0000FF00) >> 8));
            msg.msg[19] = this.getLCharCode((byte)((value & 0x0000FF00) >> 8));
            msg.msg[20] = this.getHCharCode((byte)(value & 0x000000FF));
            msg.msg[21] = this.getLCharCode((byte)(value & 0x000000FF));

            byte checkSum = getCheckSum(ref msg.msg, 22);
            msg.msg[22] = this.getHCharCode(checkSum);
            msg.msg[23] = this.getLCharCode(checkSum);

            msg.msg[24] = Fatek.EndCode;
            msg.length = 25;

            msg.respLength = 9;
            msg.response = new byte[msg.respLength];
            msg.outInt16 = 0;
            msg.outInt32 = 0;
            msg.outDiscrete = false;
            return msg;
        }

        /// <summary>
        /// Runs the same checks as process_Ins16RegDataResponse, on the reply to the 32-bit write.
        /// </summary>
        public bool process_Ins32RegDataResponse(ref byte[] response, int length, int respLength)
        {
            bool msgOK = isOKResponse(ref response, length, Fatek.ComCIWriteRegistersData, respLength);
            if (msgOK)
            {
                byte checkSum = getCheckSum(ref response, 6);
                if ((response[6] != getHCharCode(checkSum)) || (response[7] != getLCharCode(checkSum)))
                    msgOK = false;
                if (msgOK)
                {
                    if (response[8] != Fatek.EndCode)
                        msgOK = false;
                }
            }
            return msgOK;
        }

        /// <summary>
        /// Works like prepare_ReadRegistersMessage but puts a 'D' byte before the type character.
        /// That moves the address to 9-13 and makes the checksum cover 14 bytes, giving a 17-byte
        /// frame. Each register comes back as eight hex characters, so the reply is 9 +
        /// 8×registerNo bytes: 2 registers give 25 bytes.
        /// </summary>
        public Message prepare_Read32RegistersMessage(MSGS type, long registerStartNo, byte registerNo, char registerType)
        {
            Message msg = new Message();
            msg.type = type;
            msg.msg = new byte[17];
            msg.msg[0] = Fatek.StartCode;
            msg.msg[1] = Fatek.HSlaveStationNo;
            msg.msg[2] = Fatek.LSlaveStationNo;
            msg.msg[3] = this.getHCharCode(Fatek.ComCIReadRegistersData);
            msg.msg[4] = this.getLCharCode(Fatek.ComCIReadRegistersData);
            msg.msg[5] = this.getHCharCode(registerNo);
            msg.msg[6] = this.getLCharCode(registerNo);
            msg.msg[7] = (byte)'D';
            msg.msg[8] = (byte)registerType;
            msg.msg[9] = this.getLCharCode((byte)((registerStartNo / 10000) % 10));
            msg.msg[10] = this.getLCharCode((byte)((registerStartNo / 1000) % 10));
            msg.msg[11] = this.getLCharCode((byte)((registerStartNo / 100) % 10));
            msg.msg[12] = this.getLCharCode((byte)((registerStartNo / 10) % 10));
            msg.msg[13] = this.getLCharCode((byte)((registerStartNo / 1) % 10));

            byte checkSum = getCheckSum(ref msg.msg, 2 + 3 + 3 + 6);
            msg.msg[14] = this.getHCharCode(checkSum);
            msg.msg[15] = this.getLCharCode(checkSum);
            msg.msg[16] = Fatek.EndCode;
            msg.length = 17;

            msg.respLength = 9 + registerNo * 8;
            msg.response = new byte[msg.respLength];
            msg.outInt16 = 0;
            msg.outInt32 = 0;
            msg.outDiscrete = false;
            return msg;
        }

        /// <summary>
        /// Applies the same tail checks as process_ReadRegistersMessage, which suit the longer
        /// replies of prepare_Read32RegistersMessage. Each eight-character group from index 6 can
        /// be decoded with getSignedInt32CodeFromCharsCodes.
        /// </summary>
        public bool process_ReadDRegistersMessage(ref byte[] response, int length, int respLength)
        {
            bool msgOK = isOKResponse(ref response, length, Fatek.ComCIReadRegistersData, respLength);
            if (msgOK)
            {
                byte checkSum = getCheckSum(ref response, respLength - 3);
                if (msgOK)
                {
                    if ((response[respLength - 3] != getHCharCode(checkSum)) || (response[respLength - 2] != getLCharCode(checkSum)))
                        msgOK = false;
                }
                if (msgOK)
                {
                    if (response[respLength - 1] != Fatek.EndCode)
                        msgOK = false;
                }
            }
            return msgOK;
        }
        #endregion

        #region Set/reset discrete elements
        /// <summary>
        /// Builds a 14-byte discrete control request for one 'M' element. It holds a single action
        /// character at 5 ('3' when setReset is true, '4' otherwise), then 'M' and four address
        /// digits, the checksum over bytes 0 to 10, and EndCode. The reply is 9 bytes.
        /// </summary>
        public Message prepare_SetResetMessage(MSGS type, bool setReset, int discreteNo)
        {
            Message msg = new Message();
            msg.type = type;
            msg.msg = new byte[14];

            msg.msg[0] = Fatek.StartCode;
            msg.msg[1] = Fatek.HSlaveStationNo;
            msg.msg[2] = Fatek.LSlaveStationNo;
            msg.msg[3] = this.getHCharCode(Fatek.ComCIControlPlcDiscreteElement);
            msg.msg[4] = this.getLCharCode(Fatek.ComCIControlPlcDiscreteElement);
            if (setReset)
                msg.msg[5] = this.getLCharCode(3);
            else
                msg.msg[5] = this.getLCharCode(4);

            // Only the thousands to units digits go into the frame, so 123 is sent as '0123'.
            int tmpRegNo = discreteNo;
            byte registerNoD = (byte)(tmpRegNo / 10000);
            tmpRegNo -= (tmpRegNo / 10000) * 10000;

            byte registerNoC = (byte)(tmpRegNo / 1000);
            tmpRegNo -= (tmpRegNo / 1000) * 1000;

            byte registerNoB = (byte)(tmpRegNo / 100);
            tmpRegNo -= (tmpRegNo / 100) * 100;

            byte registerNoA = (byte)(tmpRegNo / 10);
            tmpRegNo -= (tmpRegNo / 10) * 10;

            byte registerNo0 = (byte)tmpRegNo;
            msg.msg[6] = (byte)'M';
            msg.msg[7] = this.getLCharCode(registerNoC);
            msg.msg[8] = this.getLCharCode(registerNoB);
            msg.msg[9] = this.getLCharCode(registerNoA);
            msg.msg[10] = this.getLCharCode(registerNo0);

            byte checkSum = getCheckSum(ref msg.msg, 11);
            msg.msg[11] = this.getHCharCode(checkSum);
            msg.msg[12] = this.getLCharCode(checkSum);

            msg.msg[13] = Fatek.EndCode;
            msg.length = 14;

            msg.respLength = 9;
            msg.response = new byte[msg.respLength];
            msg.outInt16 = 0;
            msg.outInt32 = 0;
            msg.outDiscrete = false;
            return msg;
        }

        /// <summary>
        /// Checks the 9-byte acknowledgement: the head with the echoed control command, the
        /// checksum over bytes 0 to 5 at 6-7, and EndCode at 8.
        /// </summary>
        public bool process_SetResetResponse(ref byte[] response, int length, int respLength)
        {
            bool msgOK = isOKResponse(ref response, length, Fatek.ComCIControlPlcDiscreteElement, respLength);
            if (msgOK)
            {
                byte checkSum = getCheckSum(ref response, 6);
                if ((response[6] != getHCharCode(checkSum)) || (response[7] != getLCharCode(checkSum)))
                    msgOK = false;
                if (msgOK)
                {
                    if (response[8] != Fatek.EndCode)
                        msgOK = false;
                }
            }
            return msgOK;
        }

        /// <summary>
        /// Builds a 15-byte status read of one 'M' element: count '01', 'M' with four address
        /// digits, the checksum over bytes 0 to 11, and EndCode. The 10-byte reply holds one status
        /// character at index 6, between the head and the checksum.
        /// </summary>
        public Message prepare_CheckDiscreteElemMessage(MSGS type, int discreteNo)
        {
            Message msg = new Message();
            msg.type = type;
            msg.msg = new byte[15];

            msg.msg[0] = Fatek.StartCode;
            msg.msg[1] = Fatek.HSlaveStationNo;
            msg.msg[2] = Fatek.LSlaveStationNo;
            msg.msg[3] = this.getHCharCode(Fatek.ComCIGetPlcDiscreteStatus);
            msg.msg[4] = this.getLCharCode(Fatek.ComCIGetPlcDiscreteStatus);
            msg.msg[5] = this.getHCharCode(1);
            msg.msg[6] = this.getLCharCode(1);

            int tmpRegNo = discreteNo;
            byte registerNoD = (byte)(tmpRegNo / 10000);
            tmpRegNo -= (tmpRegNo / 10000) * 10000;

            byte registerNoC = (byte)(tmpRegNo / 1000);
            tmpRegNo -= (tmpRegNo / 1000) * 1000;

            byte registerNoB = (byte)(tmpRegNo / 100);
            tmpRegNo -= (tmpRegNo / 100) * 100;

            byte registerNoA = (byte)(tmpRegNo / 10);
            tmpRegNo -= (tmpRegNo / 10) * 10;

            byte registerNo0 = (byte)tmpRegNo;
            msg.msg[7] = (byte)'M';
            msg.msg[8] = this.getLCharCode(registerNoC);
            msg.msg[9] = this.getLCharCode(registerNoB);
            msg.msg[10] = this.getLCharCode(registerNoA);
            msg.msg[11] = this.getLCharCode(registerNo0);

            byte checkSum = getCheckSum(ref msg.msg, 12);
            msg.msg[12] = this.getHCharCode(checkSum);
            msg.msg[13] = this.getLCharCode(checkSum);

            msg.msg[14] = Fatek.EndCode;
            msg.length = 15;

            msg.respLength = 10;
            msg.response = new byte[msg.respLength];
            msg.outInt16 = 0;
            msg.outInt32 = 0;
            msg.outDiscrete = false;
            return msg;
        }

        /// <summary>
        /// Validates that 10-byte reply: the checksum over bytes 0 to 6 at 7-8, and EndCode at 9.
        /// The status character at 6 is not read here.
        /// </summary>
        public bool process_CheckDiscreteElemResponse(ref byte[] response, int length, int respLength)
        {
            bool msgOK = isOKResponse(ref response, length, Fatek.ComCIGetPlcDiscreteStatus, respLength);
            if (msgOK)
            {
                byte checkSum = getCheckSum(ref response, 7);
                if ((response[7] != getHCharCode(checkSum)) || (response[8] != getLCharCode(checkSum)))
                    msgOK = false;
                if (msgOK)
                {
                    if (response[9] != Fatek.EndCode)
                        msgOK = false;
                }
            }
            return msgOK;
        }

        /// <summary>
        /// Uses the same frame as the single-element read, but with a count of 13, written as
        /// '0','D', starting at startDiscreteNo. The reply is 22 bytes: six head bytes, thirteen
        /// status characters at 6 to 18, the checksum at 19-20 and EndCode at 21.
        /// </summary>
        public Message prepare_Check13DiscreteElemMessage(MSGS type, int startDiscreteNo)
        {
            Message msg = new Message();
            msg.type = type;
            msg.msg = new byte[15];

            msg.msg[0] = Fatek.StartCode;
            msg.msg[1] = Fatek.HSlaveStationNo;
            msg.msg[2] = Fatek.LSlaveStationNo;
            msg.msg[3] = this.getHCharCode(Fatek.ComCIGetPlcDiscreteStatus);
            msg.msg[4] = this.getLCharCode(Fatek.ComCIGetPlcDiscreteStatus);
            msg.msg[5] = this.getHCharCode(13);
            msg.msg[6] = this.getLCharCode(13);

            int tmpRegNo = startDiscreteNo;
            byte registerNoD = (byte)(tmpRegNo / 10000);
            tmpRegNo -= (tmpRegNo / 10000) * 10000;

            byte registerNoC = (byte)(tmpRegNo / 1000);
            tmpRegNo -= (tmpRegNo / 1000) * 1000;

            byte registerNoB = (byte)(tmpRegNo / 100);
            tmpRegNo -= (tmpRegNo / 100) * 100;

            byte registerNoA = (byte)(tmpRegNo / 10);
            tmpRegNo -= (tmpRegNo / 10) * 10;

            byte registerNo0 = (byte)tmpRegNo;
            msg.msg[7] = (byte)'M';
            msg.msg[8] = this.getLCharCode(registerNoC);
            msg.msg[9] = this.getLCharCode(registerNoB);
            msg.msg[10] = this.getLCharCode(registerNoA);
            msg.msg[11] = this.getLCharCode(registerNo0);

            byte checkSum = getCheckSum(ref msg.msg, 12);
            msg.msg[12] = this.getHCharCode(checkSum);
            msg.msg[13] = this.getLCharCode(checkSum);

            msg.msg[14] = Fatek.EndCode;
            msg.length = 15;

            msg.respLength = 22;
            msg.response = new byte[msg.respLength];
            msg.outInt16 = 0;
            msg.outInt32 = 0;
            msg.outDiscrete = false;
            return msg;
        }

        /// <summary>
        /// The checksum over bytes 0 to 18 must match the characters at 19-20, and EndCode must be
        /// at 21; the thirteen status characters are not interpreted here.
        /// </summary>
        public bool process_Check13DiscreteElemResponse(ref byte[] response, int length, int respLength)
        {
            bool msgOK = isOKResponse(ref response, length, Fatek.ComCIGetPlcDiscreteStatus, respLength);
            if (msgOK)
            {
                byte checkSum = getCheckSum(ref response, 19);
                if ((response[19] != getHCharCode(checkSum)) || (response[20] != getLCharCode(checkSum)))
                    msgOK = false;
                if (msgOK)
                {
                    if (response[21] != Fatek.EndCode)
                        msgOK = false;
                }
            }
            return msgOK;
        }
        #endregion

        #region Conversion helpers
        /// <summary>
        /// Maps a flag to the character '1' or '0'.
        /// </summary>
        protected char getText(bool flag)
        {
            if (!flag)
                return '0';
            return '1';
        }
        /// <summary>
        /// Returns the low nibble as an uppercase hex char and pairs with getGHCharCode to print a
        /// byte, so 0x2B gives '2' and 'B'. All sixteen nibble values have a case.
        /// </summary>
        protected char getGLCharCode(byte code)
        {
            char result = '0';
            switch (code & 0x0F)
            {
                case 0x00: result = '0'; break;
                case 0x01: result = '1'; break;
                case 0x02: result = '2'; break;
                case 0x03: result = '3'; break;
                case 0x04: result = '4'; break;
                case 0x05: result = '5'; break;
                case 0x06: result = '6';
                    break;
                case 0x07: result = '7';
                    break;
                case 0x08: result = '8';
                    break;
                case 0x09: result = '9';
                    break;
                case 0x0A: result = 'A';
                    break;
                case 0x0B: result = 'B';
                    break;
                case 0x0C: result = 'C';
                    break;
                case 0x0D: result = 'D';
                    break;
                case 0x0E: result = 'E';
                    break;
                case 0x0F: result = 'F';
                    break;
            }
            return result;
        }

        /// <summary>
        /// High-nibble counterpart of getGLCharCode: it shifts bits 4-7 down and maps them to
        /// '0'-'9' or 'A'-'F'.
        /// </summary>
        protected char getGHCharCode(byte code)
        {
            char result = '0';
            switch ((code & 0xF0) >> 4)
            {
                case 0x00: result = '0'; break;
                case 0x01: result = '1'; break;
                case 0x02: result = '2'; break;
                case 0x03: result = '3'; break;
                case 0x04: result = '4'; break;
                case 0x05: result = '5'; break;
                case 0x06: result = '6';
                    break;
                case 0x07: result = '7';
                    break;
                case 0x08: result = '8';
                    break;
                case 0x09: result = '9';
                    break;
                case 0x0A: result = 'A';
                    break;
                case 0x0B: result = 'B';
                    break;
                case 0x0C: result = 'C';
                    break;
                case 0x0D: result = 'D';
                    break;
                case 0x0E: result = 'E';
                    break;
                case 0x0F: result = 'F';
                    break;
            }
            return result;
        }

        /// <summary>
        /// Encodes the low nibble as the ASCII byte of an uppercase hex digit. It serves for the
        /// second checksum character and for decimal address digits, where 0 to 9 give '0' to '9'.
        /// Higher bits are ignored, so 0x1F and 0x0F both give 'F'.
        /// </summary>
        protected byte getLCharCode(byte code)
        {
            byte result = (byte)'0';
            switch (code & 0x0F)
            {
                case 0x00: result = (byte)'0'; break;
                case 0x01: result = (byte)'1'; break;
                case 0x02: result = (byte)'2'; break;
                case 0x03: result = (byte)'3'; break;
                case 0x04: result = (byte)'4'; break;
                case 0x05: result = (byte)'5'; break;
                case 0x06: result = (byte)'6';
                    break;
                case 0x07: result = (byte)'7';
                    break;
                case 0x08: result = (byte)'8';
                    break;
                case 0x09: result = (byte)'9';
                    break;
                case 0x0A: result = (byte)'A';
                    break;
                case 0x0B: result = (byte)'B';
                    break;
                case 0x0C: result = (byte)'C';
                    break;
                case 0x0D: result = (byte)'D';
                    break;
                case 0x0E: result = (byte)'E';
                    break;
                case 0x0F: result = (byte)'F';
                    break;
            }
            return result;
        }

        /// <summary>
        /// Encodes the high nibble as an ASCII hex byte; together with getLCharCode it writes any
        /// byte as two characters, so 0xA3 becomes 'A' then '3'.
        /// </summary>
        protected byte getHCharCode(byte code)
        {
            byte result = (byte)'0';
            switch ((code & 0xF0) >> 4)
            {
                case 0x00: result = (byte)'0'; break;
                case 0x01: result = (byte)'1'; break;
                case 0x02: result = (byte)'2'; break;
                case 0x03: result = (byte)'3'; break;
                case 0x04: result = (byte)'4'; break;
                case 0x05: result = (byte)'5'; break;
                case 0x06: result = (byte)'6';
                    break;
                case 0x07: result = (byte)'7';
                    break;
                case 0x08: result = (byte)'8';
                    break;
                case 0x09: result = (byte)'9';
                    break;
                case 0x0A: result = (byte)'A';
                    break;
                case 0x0B: result = (byte)'B';
                    break;
                case 0x0C: result = (byte)'C';
                    break;
                case 0x0D: result = (byte)'D';
                    break;
                case 0x0E: result = (byte)'E';
                    break;
                case 0x0F: result = (byte)'F';
                    break;
            }
            return result;
        }

        /// <summary>
        /// Inverse of getLCharCode for '0'-'9' and uppercase 'A'-'F'. Any other byte, lowercase
        /// letters included, decodes to 0 without error, so only the checksum catches a bad
        /// character.
        /// </summary>
        public byte getByteCodeFromCharCode(byte charCode)
        {
            byte result = 0x0;
            switch ((char)charCode)
            {
                case '0': result = 0x0;
                    break;
                case '1': result = 0x1;
                    break;
                case '2': result = 0x2;
                    break;
                case '3': result = 0x3;
                    break;
                case '4': result = 0x4;
                    break;
                case '5': result = 0x5;
                    break;
                case '6': result = 0x6;
                    break;
                case '7': result = 0x7;
                    break;
                case '8': result = 0x8;
                    break;
                case '9': result = 0x9;
                    break;
                case 'A': result = 0xA;
                    break;
                case 'B': result = 0xB;
                    break;
                case 'C': result = 0xC;
                    break;
                case 'D': result = 0xD;
                    break;
                case 'E': result = 0xE;
                    break;
                case 'F': result = 0xF;
                    break;
            }
            return result;
        }
        /// <summary>
        /// Reads four hex characters from baseIdx, most significant first, so 'FFFE' gives 65534;
        /// data must reach at least index baseIdx+3.
        /// </summary>
        public UInt16 getUnsignedInt16CodeFromCharsCodes(ref byte[] data, int baseIdx)
        {
            long result = getByteCodeFromCharCode(data[baseIdx + 0]) * 0x1000;
            result += getByteCodeFromCharCode(data[baseIdx + 1]) * 0x0100;
            result += getByteCodeFromCharCode(data[baseIdx + 2]) * 0x0010;
            result += getByteCodeFromCharCode(data[baseIdx + 3]);
            return (UInt16)result;
        }
        /// <summary>
        /// Computes the same sum as the unsigned version, then narrows it to Int16 so values above
        /// 0x7FFF come out negative: 'FFFE' sums to 65534 and becomes -2.
        /// </summary>
        public Int16 getSignedInt16CodeFromCharsCodes(ref byte[] data, int baseIdx)
        {
            long result = getByteCodeFromCharCode(data[baseIdx + 0]) * 0x1000;
            result += getByteCodeFromCharCode(data[baseIdx + 1]) * 0x0100;
            result += getByteCodeFromCharCode(data[baseIdx + 2]) * 0x0010;
            result += getByteCodeFromCharCode(data[baseIdx + 3]);
            return (Int16)result;
        }

        /// <summary>
        /// Sums eight hex characters, most significant first, in a long and narrows the result to
        /// Int32, so 'FFFFFFFF' becomes -1 and '000186A0' gives 100000.
        /// </summary>
        public Int32 getSignedInt32CodeFromCharsCodes(ref byte[] data, int baseIdx)
        {
            long result = getByteCodeFromCharCode(data[baseIdx + 0]) * 0x10000000L;
            result += getByteCodeFromCharCode(data[baseIdx + 1]) * 0x01000000L;
            result += getByteCodeFromCharCode(data[baseIdx + 2]) * 0x00100000L;
            result += getByteCodeFromCharCode(data[baseIdx + 3]) * 0x00010000L;
            result += getByteCodeFromCharCode(data[baseIdx + 4]) * 0x00001000L;
            result += getByteCodeFromCharCode(data[baseIdx + 5]) * 0x00000100L;
            result += getByteCodeFromCharCode(data[baseIdx + 6]) * 0x00000010L;
            result += getByteCodeFromCharCode(data[baseIdx + 7]);
            return (Int32)result;
        }

        /// <summary>
        /// Joins a high and a low hex character into one byte: '3' and 'C' give 0x3C.
        /// </summary>
        protected byte getByteCodeFromCharsCodes(byte hCharCode, byte lCharCode)
        {
            return (byte)(getByteCodeFromCharCode(hCharCode) * 0x10 + getByteCodeFromCharCode(lCharCode));
        }
        /// <summary>
        /// Decodes the two characters at baseIdx and baseIdx+1 into one byte.
        /// </summary>
        protected byte getByteVal(ref byte[] data, int baseIdx)
        {
            return getByteCodeFromCharsCodes(data[baseIdx + 0], data[baseIdx + 1]);
        }
        /// <summary>
        /// Reads four characters from baseIdx as two bytes, high byte first: '1F40' gives
        /// 0x1F×0x100 + 0x40 = 8000. The result is at most 0xFFFF.
        /// </summary>
        protected long getLongVal(ref byte[] data, int baseIdx)
        {

            return getByteVal(ref data, baseIdx + 0) * 0x100 + getByteVal(ref data, baseIdx + 2);
        }
        #endregion


    }
}
