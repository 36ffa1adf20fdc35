/*
 * Fatek holds command, delimiter, result and station bytes plus a wait count as public static
 * fields. They are not readonly, so every caller in the process shares them and can change them.
 * FatekStatus only holds fields, with an empty constructor, so every flag starts false and every
 * number starts at zero until code assigns it.
 */
using System;
namespace QuasaRix.ZaldaDex
{
    public class Fatek
    {
        public static int PLCRespWaitCnt = 300;
        public static Byte ComCIGetPlcStatus = 0x40; //: CI_GET_PLC_STATUS=_T('@')
        public static Byte ComCIGetPlcDiscreteStatus = 0x44; //: CI_GET_PLC_DISCRETE_STATUS=_T('D')
        public static Byte ComCIControlPlcDiscreteElement = 0x42; //: CI_CONTROL_PLC_DISCRETE_ELEMENT=_T('B')
        public static Byte ComCIReadRegistersData = 0x46; //: CI_READ_REGISTERS_DATA=_T('F')
        public static Byte ComCIWriteRegistersData = 0x47; //: CI_WRITE_REGISTERS_DATA=_T('G')
        public static Byte ComCIGetPlcDetails = 0x53; //: CI_GET_PLC_DETAILS=_T('S')
        public static Byte ComCIGetLadderProgram = 0x4F; //: CI_GET_LADDER_PROGRAM=_T('O')
        public static Byte ComCISetPort = 0x17; //:CI_SET_PORT   = _T('\x17')
        public static Byte StartCode = 0x2;
        public static Byte EndCode   = 0x3;
        public static Byte ComErrSuccess  = 0x30; //: COM_ERR_SUCCESS=_TI('0')
        /// <summary>
        /// HSlaveStationNo has the same value as ComErrSuccess, so a byte compare alone cannot tell
        /// them apart.
        /// </summary>
        public static Byte HSlaveStationNo = 0x30;
        public static Byte LSlaveStationNo = 0x31;
    }

    public class FatekStatus
    {
        //Bool status
        public bool runStop;
        public bool batteryStatus;
        public bool ladderCheckSumStatus;
        public bool romPackUsage;
        public bool wdtStatus;
        public bool idStatus;
        public bool emergencyStopStatus;
        public bool reserveFlag;
        //Ladder capacity
        public byte ladderProgramCapacity;
        //Int sign byte 
        public byte reserveStatus;
        public byte typeOfMainUnit;
        public byte ioUnitPoints;
        public byte osPLCVersion;
        //Int sign 4 bytes
        public long ladderProgramSize;
        public long discreteInputs;
        public long discreteOutputs;
        public long analogInputs;
        public long analogOutputs;
        public long mRelays;
        public long sRelays;
        public long lRelays;
        public long rRegisters;
        public long dRegisters;
        public long timers;
        public long counters;
        /// <summary>
        /// Nothing is set here, so the C# defaults stand until the fields are assigned.
        /// </summary>
        public FatekStatus()
        {
        }
    }
}
