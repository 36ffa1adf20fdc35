/*
 * Holds one shared link to a PLC on a COM address and turns caller requests into batches of PLC
 * messages, keeping the latest machine status in an MState guarded by a single lock. Callers reach
 * it through Instance and must call connectPLC first; until a PLC object exists and reports IsOK,
 * every sendMsg_ method returns false without sending anything. Each sendMsg_ method builds a list
 * of Message objects with the PLC prepare methods and hands it to writeMsgs, which sends them one
 * at a time through processMsg and may pause and reconnect when one fails. processMsg writes a
 * request, waits for the reply, validates it and decodes register or discrete values into the
 * state or into the message's out fields, clearing the correctness flag on any failure.
 * blockingAllActions closes the link and stops later connectPLC calls from opening a new one.
 */
using System;
using System.Collections.Generic;
using QuasaRix.ZaldaDex.Device;
using System.Threading;
using System.Diagnostics;

namespace QuasaRix.ZaldaDex
{
    //Class represents service layer between plc/machine and bussiness layer
    public class MService
    {
        /// <summary>
        /// Set by blockingAllActions and never set back to false in this class, so every later
        /// connectPLC call still stores the address and closes the old port but skips creating a
        /// PLC.
        /// </summary>
        private bool _blockingAllActions;
        /// <summary>
        /// Set by connectPLC and cleared to null by disconnectPLC; writeMsgs reconnects to whatever
        /// address is held here, and getConnInfo shows it when it is not empty.
        /// </summary>
        private string _COMAddress;
        public string COMAddress
        {
            get { return _COMAddress; }
        }

        /// <summary>
        /// Null until the first connectPLC that runs while actions are not blocked; each such call
        /// replaces it with a new PLC after closing the previous port. disconnectPLC closes the
        /// port but keeps the reference, so IsOKConnection then reports that object's IsOK.
        /// </summary>
        private PLC _plc = null;

        /// <summary>
        /// Created on the first read of Instance and reused after that; the constructor is private,
        /// so Instance is the only way to obtain an MService.
        /// </summary>
        private static MService _instance = null;
        
        public static MService Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new MService();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Guards _plc, _mState and _COMAddress. Every public member takes it, and because C# locks
        /// are re-entrant for the owning thread, nested calls such as writeMsgs calling connectPLC
        /// or getConnInfo reading IsOKConnection do not deadlock.
        /// </summary>
        private Object _lock = new object();

        /// <summary>
        /// Latest decoded machine status. It is cleared on connect and disconnect, filled by
        /// processMsg from PLC replies, and its IsCorrectly flag decides whether writeMsgs sends
        /// anything at all.
        /// </summary>
        private State.MState _mState = new State.MState();

        private MService()
        {
        }

        /// <summary>
        /// Builds a new MState from the current one while the lock is held, so the caller gets
        /// values taken at one moment instead of reading the live object field by field.
        /// </summary>
        public State.IMState GetMStateCopy()
        {
            lock (_lock)
            {
                return new ZaldaDex.State.MState(_mState);
            }            
        }
        
        /// <summary>
        /// This and the following read-only properties each take the lock for a single read of
        /// _mState, so the read cannot interleave with a locked update such as processMsg decoding
        /// a reply.
        /// </summary>
        public bool IsCorrectly
        {
            get 
            {
                lock (_lock)
                {
                    return _mState.IsCorrectly;
                }
            }
        }
     
        public bool IsReseted
        {
            get 
            {
                lock (_lock)
                {
                    return _mState.IsReseted;
                }
            }
        }

        public bool IsEndExecution
        {
            get
            {
                lock (_lock)
                {
                    return _mState.IsEndExecution;
                }
            }
        }
        
        public long Movement
        {
            get 
            {
                lock (_lock)
                {
                    return _mState.Movement;
                }
            }
        }
        
        public long AfterOffMovement
        {
            get 
            {
                lock (_lock)
                {
                    return _mState.AfterOffMovement;
                }
            }
        }

        public int NextDataBlock
        {
            get
            {
                lock (_lock)
                {
                    return _mState.NextDataBlock;
                }
            }

        }

        private void clearDeviceStatus()
        {
            lock (_lock)
            {
                _mState.clearData();

            }
        }

        /// <summary>
        /// Sets the block flag before disconnecting, with a log line before and after both steps.
        /// From then on connectPLC never creates a PLC, so the reconnect attempts inside writeMsgs
        /// cannot open a new one.
        /// </summary>
        public void blockingAllActions()
        {
            lock (_lock)
            {
                AppConfiguration.Instance.storeFatekMsg("BlockingAllActions start");
                _blockingAllActions = true;
                disconnectPLC();
                AppConfiguration.Instance.storeFatekMsg("BlockingAllActions end");
            }
        }

        /// <summary>
        /// Composes a status line: the connected or disconnected wording from IsOKConnection, then
        /// ", OK" or ", Błąd !" from IsCorrectly only while connected, then the address in
        /// parentheses when one is stored. For example a working link on COM3 gives "Maszyna
        /// podłączona, OK (COM3)".
        /// </summary>
        public String getConnInfo()
        {
            lock (_lock)
            {
                string retValue = string.Format("Maszyna {0}", (IsOKConnection ? "podłączona" : "rozłączona"));
                if (IsOKConnection)
                {
                    retValue += (IsCorrectly ? ", OK" : ", Błąd !");
                }
                if (!string.IsNullOrEmpty(COMAddress))
                {
                    retValue = retValue + " (" + COMAddress + ")";
                }
                return retValue;
            }
        }

        public bool IsOKConnection
        {
            get
            {
                lock (_lock)
                {
                    // False while no PLC has been created; otherwise whatever the current PLC
                    // reports.
                    return _plc != null ? _plc.IsOK : false;
                }
            }
           
        }

        /// <summary>
        /// Replaces any existing link with a new one to the given address and primes the state with
        /// up to two reads; returns the resulting link state.
        /// </summary>
        public bool connectPLC(string COMAddress)
        {
            lock (_lock)
            {

                // The address is stored and the state cleared even when actions are blocked, so a
                // blocked call still leaves the state empty.
                _COMAddress = COMAddress;
                _mState.clearData();

                if (_plc != null)
                {
                    // The old port is closed before any new PLC is created, blocked or not.
                    _plc.closePort();
                }

                if (!_blockingAllActions)
                {
                    _plc = new PLC();
                    // A new PLC object is made on every unblocked call rather than reconnecting
                    // the old one.
                    _plc.connect(_COMAddress);
                    if (_plc.IsOK)
                    {
                        // The flag must be true before the reads because writeMsgs refuses to send
                        // while IsCorrectly is false.
                        _mState.setIsCorrectlyFlag(true);
                        // Both reads pass noReconnect true so a failure here does not make
                        // writeMsgs call connectPLC again and recurse; the manual-flag read is
                        // only tried after the status read succeeds.
                        if (sendMsg_ReadExecInfo(true))
                        {
                            sendMsg_ReadManual(true);
                        }
                    }
                }

                // When actions are blocked no new PLC is made, so this reports the previous PLC
                // object whose port was just closed, or false if there was none.
                return IsOKConnection;

            }
        }

        /// <summary>
        /// Clears the address and state, then closes the current PLC's port if there is one; the
        /// PLC reference itself is kept.
        /// </summary>
        public void disconnectPLC()
        {
            lock (_lock)
            {
                _COMAddress = null;
                _mState.clearData();

                if (_plc != null)
                {
                    _plc.closePort();
                }
            }

        }

        /// <summary>
        /// Appends the PLC's status lines to the caller's list only while connected; otherwise the
        /// list is left as it was.
        /// </summary>
        public void getPLCStatusInfo(List<string> outList)
        {
            lock (_lock)
            {
                if (IsOKConnection)
                {
                    _plc.printPLCStatusInfo(outList);
                }
            }
        }

        /// <summary>
        /// Records the error on the PLC when one exists and always clears the correctness flag,
        /// which makes the next writeMsgs call that allows reconnecting pause and reconnect before
        /// sending.
        /// </summary>
        public void setError(string message, Exception exc)
        {
            lock (_lock)
            {
                if (_plc != null)
                {
                    _plc.setError(message, exc);
                }
                _mState.setIsCorrectlyFlag(false);
            }
        }

        /// <summary>
        /// Overload that lets writeMsgs reconnect on failure.
        /// </summary>
        public bool sendMsg_ReadExecInfo()
        {
            lock (_lock)
            {
                return sendMsg_ReadExecInfo(false);
            }
        }

        /// <summary>
        /// Requests six 'R' registers starting at 0 in one message; processMsg decodes all six into
        /// setMachineStatus. connectPLC passes noReconnect true.
        /// </summary>
        public bool sendMsg_ReadExecInfo(bool noReconnect)
        {
            lock (_lock)
            {
                if (IsOKConnection)
                {
                    var mesList = new List<Message>();
                    // Start 0, count 6, register type 'R'.
                    mesList.Add(_plc.prepare_ReadRegistersMessage(MSGS.Msg_ReadExecInfo, 0, 6, 'R'));

                    return writeMsgs(ref mesList, noReconnect);
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Requests thirteen discrete elements starting at 70 in one message; processMsg reads them
        /// as m70 through m82 and passes them to setMachineState.
        /// </summary>
        public bool sendMsg_ReadManual(bool noReconnect)
        {
            lock (_lock)
            {
                if (IsOKConnection)
                {
                    var mesList = new List<Message>();
                    // Uses the thirteen-element message type, which processMsg handles separately
                    // from the single-element check.
                    mesList.Add(_plc.prepare_Check13DiscreteElemMessage(MSGS.Msg_CheckManuals, 70));

                    return writeMsgs(ref mesList, noReconnect);
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Sends two messages in one package: five 'R' registers from 10, decoded by processMsg
        /// into setAfterOffMachineStatus, then the single discrete element 1301, stored in the
        /// state through setM1301.
        /// </summary>
        public bool sendMsg_ReadAfterOffExecInfo()
        {
            lock (_lock)
            {
                if (IsOKConnection)
                {
                    var mesList = new List<Message>();
                    // If this first message fails, the inner loop of writeMsgs stops before the
                    // element check is sent in that pass.
                    mesList.Add(_plc.prepare_ReadRegistersMessage(MSGS.Msg_ReadAfterOffExecInfo, 10, 5, 'R'));
                    mesList.Add(_plc.prepare_CheckDiscreteElemMessage(MSGS.Msg_CheckManual, 1301));

                    bool retValue = writeMsgs(ref mesList);
                    bool m1301 = mesList[1].outDiscrete;
                    _mState.setM1301(m1301);
                    return retValue;

                }

                else return false;
            }
        }

        /// <summary>
        /// Sets or resets the discrete element numbered manualFlag; setReset is passed straight
        /// into the PLC's set/reset message.
        /// </summary>
        public bool sendMsg_Manual(int manualFlag, bool setReset)
        {
            lock (_lock)
            {
                if (IsOKConnection)
                {
                    var mesList = new List<Message>();
                    mesList.Add(_plc.prepare_SetResetMessage(MSGS.Msg_SetResetMessage, setReset, manualFlag));
                    return writeMsgs(ref mesList);

                }
                else return false;
            }
        }

        /// <summary>
        /// Reads elements 1310 and 1311 in one package and returns them through the out parameters;
        /// without a connection both are false and nothing is sent.
        /// </summary>
        public bool sendMsg_ReadZReimpactInfo(out bool m1310, out bool m1311)
        {
            bool retValue;

            lock (_lock)
            {

                if (IsOKConnection)
                {
                    var mesList = new List<Message>();
                    mesList.Add(_plc.prepare_CheckDiscreteElemMessage(MSGS.Msg_CheckManual, 1310));
                    // Both use the single-element check, so processMsg fills each message's
                    // outDiscrete from the character at offset 6 of its reply.
                    mesList.Add(_plc.prepare_CheckDiscreteElemMessage(MSGS.Msg_CheckManual, 1311));

                    retValue = writeMsgs(ref mesList);
                    m1310 = mesList[0].outDiscrete;
                    m1311 = mesList[1].outDiscrete;
                    return retValue;

                }

                else
                {
                    m1310 = m1311 = false;
                    return false;
                }
            
            }
        }
        

        /// <summary>
        /// Sets or resets element 31 according to pause; sendMsg_ResetProgram also resets this
        /// element as part of its sequence.
        /// </summary>
        public bool sendMsg_PauseExecution(bool pause)
        {
            lock (_lock)
            {
                if (IsOKConnection)
                {
                    var mesList = new List<Message>();
                    // Element 31 is fixed here; only the set or reset direction comes from the
                    // caller.
                    mesList.Add(_plc.prepare_SetResetMessage(MSGS.Msg_SetResetMessage, pause, 31));
                    return writeMsgs(ref mesList);

                }
                else return false;
            }
        }

        /// <summary>
        /// Builds one package of twelve messages that writes zero to ten registers and resets two
        /// elements in a fixed order, sent as a unit so writeMsgs stops at the first failure in a
        /// pass.
        /// </summary>
        public bool sendMsg_ResetProgram()
        {
            lock (_lock)
            {
                if (IsOKConnection)
                {
                    var mesList = new List<Message>();


                    // The switch walks register numbers 2, 1, 0, 3, 4 in that order and sets which
                    // to -1 after 4 to end the loop, giving five zero writes.
                    int which = 2;
                    do
                    {
                        // Every write in this loop uses value 0; only the register number changes.
                        mesList.Add(_plc.prepare_WriteTo16BitUnsignedRegisterMessage(MSGS.Msg_WriteTo16BitUnsignedRegister, which, 0));
                        switch (which)
                        {
                            case 2: which = 1; break; case 1: which = 0; break; case 0: which = 3; break; case 3: which = 4; break; case 4: which = -1; break;
                        }
                    }
                    while (which != -1);

                    // Element 31 is reset between the two register groups, the same element
                    // sendMsg_PauseExecution sets.
                    mesList.Add(_plc.prepare_SetResetMessage(MSGS.Msg_SetResetMessage, false, 31));


                    // Same pattern for registers 12, 11, 10, 13 and 14, again five zero writes.
                    which = 12;
                    do
                    {
                        mesList.Add(_plc.prepare_WriteTo16BitUnsignedRegisterMessage(MSGS.Msg_WriteTo16BitUnsignedRegister, which, 0));
                        switch (which)
                        {
                            case 12: which = 11; break; case 11: which = 10; break; case 10: which = 13; break; case 13: which = 14; break; case 14: which = -1; break;
                        }
                    }
                    while (which != -1);

                    // Last, element 1301 is reset, the element sendMsg_ReadAfterOffExecInfo reads
                    // back.
                    mesList.Add(_plc.prepare_SetResetMessage(MSGS.Msg_SetResetMessage, false, 1301));

                    return writeMsgs(ref mesList);

                }

                else return false;
            }
        }

        /// <summary>
        /// Writes R0, R1 and R2 to registers 0, 1 and 2 in that order as three messages in one
        /// package.
        /// </summary>
        public bool sendMsg_InitializeStart(ushort R0, ushort R1, ushort R2)
        {
            lock (_lock)
            {
                if (IsOKConnection)
                {
                    var mesList = new List<Message>();

                    int which = 0;
                    UInt16 value = R0;

                    do
                    {
                        // Each pass writes the current pair, then the switch moves to the next
                        // register and its value.
                        mesList.Add(_plc.prepare_WriteTo16BitUnsignedRegisterMessage(MSGS.Msg_WriteTo16BitUnsignedRegister, which, value));
                        switch (which)
                        {
                            case 0: which = 1; value = R1; break;
                            case 1: which = 2; value = R2; break;
                            // The value assigned here is never written because the loop ends once
                            // which is -1.
                            case 2: which = -1; value = 0; break;

                        }
                    }
                    while (which != -1);

                    return writeMsgs(ref mesList);
                }
                else
                {
                    return false;
                }
            }

        }

        /// <summary>
        /// Always writes R2 to register 2 first, then one more write chosen by which of R0 or R1 is
        /// nonzero, R0 winning. Example: R0 0, R1 5, R2 7 writes 7 to register 2, then 5 to
        /// register 1; with R0 and R1 both 0 the second message writes R2 to register 2 again.
        /// </summary>
        public bool sendMsg_ConvenientStop(ushort R0, ushort R1, ushort R2)
        {
            lock (_lock)
            {
                if (IsOKConnection)
                {
                    var mesList = new List<Message>();

                    mesList.Add(_plc.prepare_WriteTo16BitUnsignedRegisterMessage(MSGS.Msg_WriteTo16BitUnsignedRegister, 2, R2));
                    int which = 2;
                    UInt16 value = R2;
                    if (R0 != 0)
                    {
                        which = 0;
                        value = R0;
                    }
                    else
                    {
                        if (R1 != 0)
                        {
                            which = 1;
                            value = R1;
                        }
                    }

                    // which and value default to register 2 and R2, so this second message is
                    // always sent.
                    mesList.Add(_plc.prepare_WriteTo16BitUnsignedRegisterMessage(MSGS.Msg_WriteTo16BitUnsignedRegister, which, value));

                    return writeMsgs(ref mesList);
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Writes rValue to register 0 for the first block and to register 1 otherwise.
        /// </summary>
        public bool sendMsg_InitializeBlock(bool firstBlock, ushort rValue)
        {
            lock (_lock)
            {
                if (IsOKConnection)
                {
                    var mesList = new List<Message>();
                    mesList.Add(_plc.prepare_WriteTo16BitUnsignedRegisterMessage(MSGS.Msg_WriteTo16BitUnsignedRegister, (firstBlock ? 0 : 1), rValue));

                    return writeMsgs(ref mesList);
                }
                else
                {
                    return false;
                }
            }
        }


        /// <summary>
        /// Writes one signed 16-bit value to the 'R' register registerNo.
        /// </summary>
        public bool sendMsg_WriteRegister(int registerNo, short rValue)
        {
            lock (_lock)
            {
                if (IsOKConnection)
                {
                    var mesList = new List<Message>();
                    mesList.Add(_plc.prepare_WriteTo16BitSignedRegisterMessage(MSGS.Msg_WriteTo16BitSignedRegister, 'R', registerNo, rValue));
                    return writeMsgs(ref mesList);
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Reads one signed 16-bit 'R' register; processMsg decodes it from offset 6 of the reply
        /// into the message's outInt16. Without a connection rValue is 0 and nothing is sent.
        /// </summary>
        public bool sendMsg_ReadRegister(int registerStartNo, out short rValue)
        {
            bool retValue;
            lock (_lock)
            {
                if (IsOKConnection)
                {
                    var mesList = new List<Message>();
                    mesList.Add(_plc.prepare_ReadRegistersMessage(MSGS.Msg_Read16BitSignedRegister, registerStartNo, 1, 'R'));
                    retValue = writeMsgs(ref mesList);
                    rValue = mesList[0].outInt16;
                    return retValue;

                }
                else
                {
                    rValue = 0;
                    return false;
                }
            }


        }

        /// <summary>
        /// Writes one signed 32-bit value starting at the 'R' register registerNo.
        /// </summary>
        public bool sendMsg_WriteDRegister(int registerNo, int rValue)
        {
            lock (_lock)
            {
                if (IsOKConnection)
                {
                    var mesList = new List<Message>();
                    mesList.Add(_plc.prepare_WriteTo32BitSignedRegisterMessage(MSGS.Msg_WriteTo32BitSignedRegister, 'R', registerNo, rValue));
                    return writeMsgs(ref mesList);
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Reads one signed 32-bit 'R' value; processMsg validates it with the 32-bit reader and
        /// decodes it from offset 6 into outInt32. Without a connection rValue is 0.
        /// </summary>
        public bool sendMsg_ReadDRegister(int registerStartNo, out int rValue)
        {
            bool retValue;
            lock (_lock)
            {
                if (IsOKConnection)
                {
                    var mesList = new List<Message>();
                    mesList.Add(_plc.prepare_Read32RegistersMessage(MSGS.Msg_Read32BitSignedRegister, registerStartNo, 1, 'R'));
                    retValue = writeMsgs(ref mesList);
                    rValue = mesList[0].outInt32;
                    return retValue;

                }
                else
                {
                    rValue = 0;
                    return false;
                }
            }
        }

        /// <summary>
        /// Writes one X and one Y value, plus yMovPri when IsDBS2, at blockPosition inside the D
        /// area chosen by firstBlock.
        /// </summary>
        public bool sendMsg_WriteaBlockData(short xMov, short yMov, short yMovPri, bool firstBlock, int blockPosition)
        {
            lock (_lock)
            {
                if (IsOKConnection)
                {
                    // blockPosition must be below DBSa because Y is written DBSa registers after
                    // X; otherwise the method throws before any message is built.
                    if (blockPosition >= _mState.DBSa)
                    {
                        throw new System.Exception("#A01# Błąd aplikacji !");
                    }

                    var mesList = new List<Message>();

                    // X goes to D at blockPosition plus a base that is 0 for the first block and
                    // 1950 or 1500 otherwise; Y sits DBSa further on. Example with IsDBS2 false,
                    // DBSa 750, a later block and blockPosition 10: X at D1510, Y at D2260.
                    mesList.Add(_plc.prepare_WriteTo16BitSignedRegisterMessage(MSGS.Msg_WriteTo16BitSignedRegister, 'D', blockPosition + (firstBlock ? 0 : (_mState.IsDBS2 ? 1950 : 1500)), xMov));
                    mesList.Add(_plc.prepare_WriteTo16BitSignedRegisterMessage(MSGS.Msg_WriteTo16BitSignedRegister, 'D', blockPosition + _mState.DBSa + (firstBlock ? 0 : (_mState.IsDBS2 ? 1950 : 1500)), yMov));
                    if (_mState.IsDBS2)
                    {
                        // With IsDBS2 a third value goes to D at blockPosition plus 1300, or plus
                        // 3250 for a later block; for blockPosition 10 that is D1310 or D3260.
                        mesList.Add(_plc.prepare_WriteTo16BitSignedRegisterMessage(MSGS.Msg_WriteTo16BitSignedRegister, 'D', blockPosition + 1300 + (firstBlock ? 0 : 1950), yMovPri));
                    }

                    // The two or three writes go in one package, so if X fails, Y is not sent in
                    // that pass.
                    return writeMsgs(ref mesList);
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Batch form of sendMsg_WriteaBlockData: writes up to 50 X and Y values, and as many
        /// yMovPri values when IsDBS2, each list as one block message.
        /// </summary>
        public bool sendMsg_WriteBlock50Data(List<short> movsX, List<short> movsY, List<short> movsYPri, bool firstBlock, int blockPosition)
        {
            lock (_lock)
            {

                if (IsOKConnection)
                {
                    // Every check runs before any message is built, so a bad argument throws
                    // without touching the PLC; each has its own code, A02 to A06, in the
                    // exception text.
                    if (blockPosition >= _mState.DBSa)
                    {
                        throw new System.Exception("#A02# Błąd aplikacji !");
                    }

                    if (movsX.Count != movsY.Count)
                    {
                        throw new System.Exception("#A03# Błąd aplikacji !");
                    }

                    // movsYPri is only read when IsDBS2, so when IsDBS2 is false it is neither
                    // checked nor sent.
                    if ((_mState.IsDBS2) && (movsYPri.Count != movsY.Count))
                    {
                        throw new System.Exception("#A04# Błąd aplikacji !");
                    }

                    if (movsX.Count > 50)
                    {
                        throw new System.Exception("#A05# Błąd aplikacji !");
                    }

                    // The block must end inside the area: with DBSa 750, position 700 with 50
                    // values ends at 750 and passes, while position 710 with 50 values ends at 760
                    // and throws.
                    if (blockPosition + movsX.Count > _mState.DBSa)
                    {
                        throw new System.Exception("#A06# Błąd aplikacji !");
                    }


                    var mesList = new List<Message>();

                    // Each block message starts at the register the single-value method would use
                    // for the same position; for example a first block at position 0 with IsDBS2
                    // false starts X at D0 and Y at D followed by DBSa.
                    mesList.Add(_plc.prepare_BlockWriteTo16BitSignedRegisterMessage(MSGS.Msg_BlockWriteTo16BitSignedRegister, 'D', blockPosition + (firstBlock ? 0 : (_mState.IsDBS2 ? 1950 : 1500)), movsX));
                    mesList.Add(_plc.prepare_BlockWriteTo16BitSignedRegisterMessage(MSGS.Msg_BlockWriteTo16BitSignedRegister, 'D', blockPosition + _mState.DBSa + (firstBlock ? 0 : (_mState.IsDBS2 ? 1950 : 1500)), movsY));
                    if (_mState.IsDBS2)
                    {
                        mesList.Add(_plc.prepare_BlockWriteTo16BitSignedRegisterMessage(MSGS.Msg_BlockWriteTo16BitSignedRegister, 'D', blockPosition + 1300 + (firstBlock ? 0 : 1950), movsYPri));
                    }

                    // Like the single-value form, a failed X block stops the Y block from being
                    // sent in that pass.
                    return writeMsgs(ref mesList);
                }
                else
                {
                    return false;
                }
            }
        }

        //#Write-Request-Message#
        private bool writeMsgs(ref List<Message> msgs)
        {
            // Used by every sendMsg_ method except sendMsg_ReadExecInfo(bool) and
            // sendMsg_ReadManual, which pass their own noReconnect through.
            return writeMsgs(ref msgs, false);
        }

        /// <summary>
        /// Sends the messages in list order and returns true only when every one in a pass
        /// succeeded. With noReconnect false it may run two passes with a reconnect in between;
        /// with noReconnect true it runs one pass and never reconnects.
        /// </summary>
        private bool writeMsgs(ref List<Message> msgs, bool noReconnect)
        {
            // Starting at 1 when reconnecting is disallowed leaves room for only one pass of the
            // while loop below.
            int reconnectCount = (noReconnect ? 1 : 0);

            bool result = false;
            // A link already marked faulty is re-opened first, after a 1250 ms pause, to the
            // stored address.
            if (!IsCorrectly && !noReconnect)
            {
                try
                {
                    // Any exception from the pause is swallowed so the reconnect still runs.
                    System.Threading.Thread.Sleep(1250);
                }
                catch (Exception) { }
                connectPLC(_COMAddress);
            }

            // If the flag is still false after that, nothing is sent and the method returns false
            // without logging the package end.
            if (IsCorrectly)
            {
                while (!result && reconnectCount < 2)
                {
                    AppConfiguration.Instance.storeFatekMsg("Package: start");
                    int index = 0;
                    // The inner loop stops at the first failed message, so later messages in the
                    // package are not sent in that pass.
                    do
                    {
                        Message mes = msgs[index];
                        // processMsg clears IsCorrectly whenever it fails, so after any failure
                        // the reconnect below runs whenever noReconnect is false.
                        result = processMsg(ref mes);

                        //Re-Create connection
                        if ((!result) && (IsCorrectly == false) && (!noReconnect))
                        {
                            try
                            {
                                System.Threading.Thread.Sleep(1250);
                            }
                            catch (Exception) { }
                            connectPLC(_COMAddress);
                        }

                        index++;
                    } while (result && (index < msgs.Count));

                    reconnectCount++;

                    // A failure with the link still faulty ends the loop; a failure after a
                    // working reconnect starts a second pass from the first message, so messages
                    // that already succeeded are sent again. Example: three messages, the second
                    // fails and the reconnect works, so the second pass resends all three.
                    if (!result && IsCorrectly == false)
                    {
                        break;
                    }
                }
            }
            else
            {
                return false;
            }

            // Logged only when sending was attempted; the early false return above skips it.
            AppConfiguration.Instance.storeFatekMsg(string.Format("Package: end, success: {0}", result));
            return result;
        }

        //#Process-Request#
        private bool processMsg(ref Message msg)
        {

            // Runs one request and reply. Each handled type writes the request, waits for a reply
            // of respLength, validates it with the type's process_ method and, for read types,
            // decodes values; msg.store is called after the wait and again after validation with
            // the result so far.
            bool retValue = false;

            try
            {
                msg.store(true, false);
                // A type with no case leaves retValue false and is treated as a failure below.
                switch (msg.type)
                {
                    case MSGS.Msg_ReadExecInfo:
                        _plc.writeMessage(msg.msg, 0, msg.length);
                        retValue =
                            _plc.waitForAMessage(ref msg.response, msg.respLength);
                        msg.store(false, retValue);
                        if (retValue == true)
                        {
                            retValue = _plc.process_ReadRegistersMessage(ref msg.response,
                                msg.respLength, msg.respLength);
                            msg.store(false, retValue);
                            if (retValue == true)
                            {
                                // Register values are read at character offsets 6, 10, 14 and so
                                // on, four characters per register, so the sixth one starts at 6
                                // plus 5 times 4, which is 26.
                                UInt16 r0 = _plc.getUnsignedInt16CodeFromCharsCodes(
                                    ref msg.response, 6);
                                UInt16 r1 = _plc.getUnsignedInt16CodeFromCharsCodes(
                                    ref msg.response, 10);
                                UInt16 r2 = _plc.getUnsignedInt16CodeFromCharsCodes(
                                    ref msg.response, 14);
                                UInt16 r3 = _plc.getUnsignedInt16CodeFromCharsCodes(
                                    ref msg.response, 18);
                                UInt16 r4 = _plc.getUnsignedInt16CodeFromCharsCodes(
                                    ref msg.response, 22);
                                UInt16 r5 = _plc.getUnsignedInt16CodeFromCharsCodes(
                                    ref msg.response, 26);

                                // Only a fully validated reply updates the machine status; a
                                // failed read leaves the previous values in place.
                                _mState.setMachineStatus(r0, r1, r2, r3, r4, r5);
                            }
                        }
                        break;
                    case MSGS.Msg_ReadAfterOffExecInfo:
                        _plc.writeMessage(msg.msg, 0, msg.length);
                        retValue =
                            _plc.waitForAMessage(ref msg.response, msg.respLength);
                        msg.store(false, retValue);
                        if (retValue == true)
                        {
                            retValue = _plc.process_ReadRegistersMessage(ref msg.response,
                                msg.respLength, msg.respLength);
                            msg.store(false, retValue);
                            if (retValue == true)
                            {
                                UInt16 r10 = _plc.getUnsignedInt16CodeFromCharsCodes(
                                    ref msg.response, 6);
                                UInt16 r11 = _plc.getUnsignedInt16CodeFromCharsCodes(
                                    ref msg.response, 10);
                                UInt16 r12 = _plc.getUnsignedInt16CodeFromCharsCodes(
                                    ref msg.response, 14);
                                UInt16 r13 = _plc.getUnsignedInt16CodeFromCharsCodes(
                                    ref msg.response, 18);
                                UInt16 r14 = _plc.getUnsignedInt16CodeFromCharsCodes(
                                    ref msg.response, 22);

                                // Five values from offsets 6 to 22, stored only after the reply
                                // validated.
                                _mState.setAfterOffMachineStatus(r10, r11, r12, r13, r14);
                            }

                        }
                        break;
                    case MSGS.Msg_CheckManual:
                        _plc.writeMessage(msg.msg, 0, msg.length);
                        retValue =
                            _plc.waitForAMessage(ref msg.response, msg.respLength);
                        msg.store(false, retValue);
                        if (retValue == true)
                        {
                            retValue = _plc.process_CheckDiscreteElemResponse(
                                ref msg.response, msg.respLength, msg.respLength);
                            msg.store(false, retValue);
                            if (retValue == true)
                            {
                                // A single-element reply carries the element's state in the
                                // character at offset 6, true when it decodes to 1.
                                msg.outDiscrete =
                                    _plc.getByteCodeFromCharCode(msg.response[6]) == 1;
                            }
                        }
                        break;
                    case MSGS.Msg_CheckManuals:
                        _plc.writeMessage(msg.msg, 0, msg.length);
                        retValue =
                            _plc.waitForAMessage(ref msg.response, msg.respLength);
                        msg.store(false, retValue);
                        if (retValue == true)
                        {
                            retValue = _plc.process_Check13DiscreteElemResponse(
                                ref msg.response, msg.respLength, msg.respLength);
                            msg.store(false, retValue);
                            if (retValue == true)
                            {
                                // Thirteen elements take one character each from offset 6, so m82
                                // is at 6 plus 12, which is 18.
                                bool m70 = _plc.getByteCodeFromCharCode(msg.response[6]) == 1;
                                bool m71 = _plc.getByteCodeFromCharCode(msg.response[7]) == 1;
                                bool m72 = _plc.getByteCodeFromCharCode(msg.response[8]) == 1;
                                bool m73 = _plc.getByteCodeFromCharCode(msg.response[9]) == 1;
                                bool m74 = _plc.getByteCodeFromCharCode(msg.response[10]) == 1;
                                bool m75 = _plc.getByteCodeFromCharCode(msg.response[11]) == 1;
                                bool m76 = _plc.getByteCodeFromCharCode(msg.response[12]) == 1;
                                bool m77 = _plc.getByteCodeFromCharCode(msg.response[13]) == 1;
                                bool m78 = _plc.getByteCodeFromCharCode(msg.response[14]) == 1;
                                bool m79 = _plc.getByteCodeFromCharCode(msg.response[15]) == 1;
                                bool m80 = _plc.getByteCodeFromCharCode(msg.response[16]) == 1;
                                bool m81 = _plc.getByteCodeFromCharCode(msg.response[17]) == 1;
                                bool m82 = _plc.getByteCodeFromCharCode(msg.response[18]) == 1;

                                _mState.setMachineState(m70,
                                                        m71,
                                                        m72,
                                                        m73,
                                                        m74,
                                                        m75,
                                                        m76,
                                                        m77,
                                                        m78,
                                                        m79,
                                                        m80,
                                                        m81,
                                                        m82);
                            }
                        }
                        break;
                    case MSGS.Msg_SetResetMessage:
                        // Set/reset and write types only validate the acknowledgement; nothing is
                        // decoded from the reply.
                        _plc.writeMessage(msg.msg, 0, msg.length);
                        retValue =
                            _plc.waitForAMessage(ref msg.response, msg.respLength);
                        msg.store(false, retValue);
                        if (retValue == true)
                        {
                            retValue = _plc.process_SetResetResponse(
                                ref msg.response, msg.respLength, msg.respLength);
                            msg.store(false, retValue);
                        }
                        break;
                    case MSGS.Msg_WriteTo16BitSignedRegister:
                        _plc.writeMessage(msg.msg, 0, msg.length);
                        retValue =
                            _plc.waitForAMessage(ref msg.response, msg.respLength);
                        msg.store(false, retValue);
                        if (retValue == true)
                        {
                            retValue = _plc.process_Ins16RegDataResponse(
                                ref msg.response, msg.respLength, msg.respLength);
                            msg.store(false, retValue);
                        }
                        break;

                    case MSGS.Msg_Read16BitSignedRegister:
                        _plc.writeMessage(msg.msg, 0, msg.length);
                        retValue =
                            _plc.waitForAMessage(ref msg.response, msg.respLength);
                        msg.store(false, retValue);
                        if (retValue == true)
                        {
                            retValue =
                                _plc.process_ReadRegistersMessage(ref msg.response,
                                                msg.respLength, msg.respLength);
                            msg.store(false, retValue);
                            if (retValue == true)
                            {
                                msg.outInt16 =
                                    _plc.getSignedInt16CodeFromCharsCodes(
                                    ref msg.response, 6);
                            }
                        }
                        break;

                    case MSGS.Msg_BlockWriteTo16BitSignedRegister:
                        // A block write is acknowledged and validated the same way as a single
                        // 16-bit write.
                        _plc.writeMessage(msg.msg, 0, msg.length);
                        retValue =
                            _plc.waitForAMessage(ref msg.response, msg.respLength);
                        msg.store(false, retValue);
                        if (retValue == true)
                        {
                            retValue = _plc.process_Ins16RegDataResponse(
                                ref msg.response, msg.respLength, msg.respLength);
                            msg.store(false, retValue);
                        }
                        break;

                    case MSGS.Msg_WriteTo16BitUnsignedRegister:
                        _plc.writeMessage(msg.msg, 0, msg.length);
                        retValue =
                            _plc.waitForAMessage(ref msg.response, msg.respLength);
                        msg.store(false, retValue);
                        if (retValue == true)
                        {
                            retValue = _plc.process_Ins16RegDataResponse(
                                ref msg.response, msg.respLength, msg.respLength);
                            msg.store(false, retValue);
                        }
                        break;

                    case MSGS.Msg_WriteTo32BitSignedRegister:
                        _plc.writeMessage(msg.msg, 0, msg.length);
                        retValue =
                            _plc.waitForAMessage(ref msg.response, msg.respLength);
                        msg.store(false, retValue);
                        if (retValue == true)
                        {
                            retValue = _plc.process_Ins32RegDataResponse(
                                ref msg.response, msg.respLength, msg.respLength);
                            msg.store(false, retValue);
                        }
                        break;

                    case MSGS.Msg_Read32BitSignedRegister:
                        _plc.writeMessage(msg.msg, 0, msg.length);
                        retValue =
                            _plc.waitForAMessage(ref msg.response, msg.respLength);
                        msg.store(false, retValue);
                        if (retValue == true)
                        {
                            // 32-bit reads use their own validator before decoding from offset 6.
                            retValue =
                                _plc.process_ReadDRegistersMessage(ref msg.response,
                                                msg.respLength, msg.respLength);
                            msg.store(false, retValue);
                            if (retValue == true)
                            {
                                msg.outInt32 =
                                    _plc.getSignedInt32CodeFromCharsCodes(
                                    ref msg.response, 6);
                            }
                        }
                        break;


                }

                // A false result from any step, or an unhandled type, records an error on the PLC
                // and clears the correctness flag, which is what makes writeMsgs reconnect.
                if (retValue == false)
                {
                    _plc.setError("MService.ProcessMessages error", null);
                    _mState.setIsCorrectlyFlag(false);

                }
            }
            catch (Exception exc)
            {
                // An exception from writing, waiting or decoding is handled like a failed reply
                // and is not passed on to the caller.
                _plc.setError("MService.ProcessMessages", exc);
                _mState.setIsCorrectlyFlag(false);

            }

            return retValue;
        }
    }
}
