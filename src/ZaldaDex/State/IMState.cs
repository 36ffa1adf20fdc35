/*
 * Declares a read-only view of device state: unsigned 16-bit register values, boolean flags, layer
 * options and execution status values. Every member has only a getter, so code holding this
 * interface can read state but never set it.
 */
namespace QuasaRix.ZaldaDex.State
{
    public interface IMState
    {
        /// <summary>
        /// Register values are unsigned 16-bit, from 0 to 65535.
        /// </summary>
        ushort R0 { get; }
        ushort R1 { get; }
        ushort R2 { get; }
        ushort R3 { get; }
        ushort R4 { get; }
        ushort R5 { get; }

        bool __ManualYRelease { get; }
        bool __XYZTSW { get; }
        bool __Unknown1 { get; }
        bool __Unknown2 { get; }
        bool __Pause { get; }
        bool __XLeft { get; }
        bool __XRight { get; }
        bool __YTop { get; }
        bool __YBottom { get; }
        bool __SOFTPause { get; }
        bool __YBRAKE { get; }
        bool __WRKMODEL { get; }

        /// <summary>
        /// Thirteen consecutive flags, M70 through M82.
        /// </summary>
        bool M70 { get; }
        bool M71 { get; }
        bool M72 { get; }
        bool M73 { get; }
        bool M74 { get; }
        bool M75 { get; }
        bool M76 { get; }
        bool M77 { get; }
        bool M78 { get; }
        bool M79 { get; }
        bool M80 { get; }
        bool M81 { get; }
        bool M82 { get; }

        ushort R10 { get; }
        ushort R11 { get; }
        ushort R12 { get; }
        ushort R13 { get; }
        ushort R14 { get; }

        bool M1301 { get; }

        //Layer Options
        bool IsDBS2 { get; }
        int DBSa { get; }

        //Status
        bool IsCorrectly { get; }
        bool IsReseted { get; }
        bool IsEndExecution { get; }
        /// <summary>
        /// Both movement values are 64-bit, wider than the registers.
        /// </summary>
        long Movement { get; }
        long AfterOffMovement { get; }
        int NextDataBlock { get; }

    }
}
