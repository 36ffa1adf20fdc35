/*
 * Holds one polled snapshot of device registers R0..R5 and R10..R14, flags M70..M82 and M1301, and
 * a validity flag. Callers fill the fields group by group through the set methods or copy them
 * from another IMState. Computed properties then derive completion, travelled movement and the
 * next block to run. setMachineState also sets IsDBS2 from M81, which selects the block size DBSa
 * used by Movement and AfterOffMovement. For this reason setMachineState should run before those
 * properties are read.
 */
namespace QuasaRix.ZaldaDex.State
{
    /// <summary>
    /// Состояние устройства
    /// </summary>
    public class MState : IMState
    {
        #region Static fields

        /// <summary>
        /// Размер блока данных
        /// </summary>
        public const int DBS1 = 750;
        /// <summary>
        /// Block size used in place of DBS1 when IsDBS2 is true.
        /// </summary>
        public const int DBS2 = 650;

        #endregion

        #region Private fields

        #region MachineStatus
        private bool _IsCorrectly;
        private ushort _R0;
        private ushort _R1;
        private ushort _R2;
        private ushort _R3;
        private ushort _R4;
        private ushort _R5;

        private bool _M70;
        private bool _M71;
        private bool _M72;
        private bool _M73;
        private bool _M74;
        private bool _M75;
        private bool _M76;
        private bool _M77;
        private bool _M78;
        private bool _M79;
        private bool _M80;
        private bool _M81;
        private bool _M82;

        private ushort _R10;
        private ushort _R11;
        private ushort _R12;
        private ushort _R13;
        private ushort _R14;

        private bool _M1301;
        private bool _IsDBS2;
        #endregion

        #region Сигналы регистра R5
        /// <summary>
        /// Low byte of R5. The __ flags below test its bits 0..7, then bits 0..3 of HR5.
        /// </summary>
        private byte LR5 { get { return (byte)(_R5 & 0xFF); } }
        /// <summary>
        /// Старший байт регистра R5
        /// </summary>
        private byte HR5 { get { return (byte)((_R5 & 0xFF00) >> 8); } }

        #endregion

        #endregion

        #region Public properties

        public ushort R0 { get { return _R0; } }
        public ushort R1 { get { return _R1; } }
        public ushort R2 { get { return _R2; } }
        public ushort R3 { get { return _R3; } }
        public ushort R4 { get { return _R4; } }
        public ushort R5 { get { return _R5; } }

        /// <summary>
        /// Each flag tests one bit. For R5 = 0x0210, LR5 is 0x10, so __Pause is true, and HR5 is
        /// 0x02, so __SOFTPause is true.
        /// </summary>
        public bool __ManualYRelease { get { return (LR5 & (1 << 0)) == (1 << 0); } }
        public bool __XYZTSW { get { return (LR5 & (1 << 1)) == (1 << 1); } }
        public bool __Unknown1 { get { return (LR5 & (1 << 2)) == (1 << 2); } }
        public bool __Unknown2 { get { return (LR5 & (1 << 3)) == (1 << 3); } }
        public bool __Pause { get { return (LR5 & (1 << 4)) == (1 << 4); } }
        public bool __XLeft { get { return (LR5 & (1 << 5)) == (1 << 5); } }
        public bool __XRight { get { return (LR5 & (1 << 6)) == (1 << 6); } }
        public bool __YTop { get { return (LR5 & (1 << 7)) == (1 << 7); } }

        #region В режиме с блоками "Высокая точность"
        public bool __YBottom { get { return (HR5 & (1 << 0)) == (1 << 0); } }
        public bool __SOFTPause { get { return (HR5 & (1 << 1)) == (1 << 1); } }
        public bool __YBRAKE { get { return (HR5 & (1 << 2)) == (1 << 2); } }
        public bool __WRKMODEL { get { return (HR5 & (1 << 3)) == (1 << 3); } }
        #endregion

        public bool M70 { get { return _M70; } }
        public bool M71 { get { return _M71; } }
        public bool M72 { get { return _M72; } }
        public bool M73 { get { return _M73; } }
        public bool M74 { get { return _M74; } }
        public bool M75 { get { return _M75; } }
        public bool M76 { get { return _M76; } }
        public bool M77 { get { return _M77; } }
        public bool M78 { get { return _M78; } }
        public bool M79 { get { return _M79; } }
        public bool M80 { get { return _M80; } }
        public bool M81 { get { return _M81; } }
        public bool M82 { get { return _M82; } }

        public ushort R10 { get { return _R10; } }
        public ushort R11 { get { return _R11; } }
        public ushort R12 { get { return _R12; } }
        public ushort R13 { get { return _R13; } }
        public ushort R14 { get { return _R14; } }
        public bool M1301 { get { return _M1301; } }

        public bool IsDBS2 { get { return _IsDBS2; } }
        /// <summary>
        /// Текущий размер блока данных
        /// </summary>
        public int DBSa { get { return (IsDBS2 ? DBS2 : DBS1); } }

        #endregion

        #region Constructors
        /// <summary>
        /// Создаёт новый пустой объект
        /// </summary>
        public MState()
        {
            // Puts the object in the same zeroed state that clearData restores, with IsCorrectly
            // false.
            this.clearData();
        }
        /// <summary>
        /// Создаёт объект на основе существующего
        /// </summary>
        public MState(IMState _source)
        {
            // Copies every value through the interface. IsDBS2 is copied as is, not re-derived
            // from M81.
            _IsCorrectly = _source.IsCorrectly;
            _R0 = _source.R0;
            _R1 = _source.R1;
            _R2 = _source.R2;
            _R3 = _source.R3;
            _R4 = _source.R4;
            _R5 = _source.R5;

            _M70 = _source.M70;
            _M71 = _source.M71;
            _M72 = _source.M72;
            _M73 = _source.M73;
            _M74 = _source.M74;
            _M75 = _source.M75;
            _M76 = _source.M76;
            _M77 = _source.M77;
            _M78 = _source.M78;
            _M79 = _source.M79;
            _M80 = _source.M80;
            _M81 = _source.M81;
            _M82 = _source.M82;

            _R10 = _source.R10;
            _R11 = _source.R11;
            _R12 = _source.R12;
            _R13 = _source.R13;
            _R14 = _source.R14;

            _M1301 = _source.M1301;
            _IsDBS2 = _source.IsDBS2;
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Очистить все регистры
        /// </summary>
        public void clearData()
        {
            _IsCorrectly = false;
            _R0 = _R1 = _R2 = _R3 = _R4 = _R5 = 0;
            _M70 = _M71 = _M72 = _M73 = _M74 = _M75 = _M76 = _M77 = _M78 = _M79 = _M80 = _M81 = _M82 = false;
            _R10 = _R11 = _R12 = _R13 = _R14 = 0;
            _M1301 = false;
            // Resetting IsDBS2 returns DBSa to DBS1 until the next setMachineState.
            _IsDBS2 = false;
        }
        /// <summary>
        /// Установить флаг валидности
        /// </summary>
        public void setIsCorrectlyFlag(bool flag)
        {
            // IsReseted and IsEndExecution both return false while this flag is false. Movement,
            // AfterOffMovement and NextDataBlock ignore it.
            _IsCorrectly = flag;
        }
        /// <summary>
        /// Установить состояние регистров
        /// </summary>
        public void setMachineStatus(ushort R0, ushort R1, ushort R2, ushort R3, ushort R4, ushort R5)
        {
            _R0 = R0;
            _R1 = R1;
            _R2 = R2;
            _R3 = R3;
            _R4 = R4;
            _R5 = R5;
        }
        /// <summary>
        /// Установить флаги состояния
        /// </summary>
        public void setMachineState(bool M70, bool M71, bool M72, bool M73, bool M74, bool M75, bool M76, bool M77, bool M78, bool M79, bool M80, bool M81, bool M82)
        {
            _M70 = M70;
            _M71 = M71;
            _M72 = M72;
            _M73 = M73;
            _M74 = M74;
            _M75 = M75;
            _M76 = M76;
            _M77 = M77;
            _M78 = M78;
            _M79 = M79;
            _M80 = M80;
            _M81 = M81;
            _M82 = M82;

            // IsDBS2 always mirrors M81 after this call. It changes DBSa and so every movement
            // value computed afterwards.
            _IsDBS2 = M81;
        }
        /// <summary>
        /// Установить состояние регистров после выполнения процесса
        /// </summary>
        public void setAfterOffMachineStatus(ushort R10, ushort R11, ushort R12, ushort R13, ushort R14)
        {
            _R10 = R10;
            _R11 = R11;
            _R12 = R12;
            _R13 = R13;
            _R14 = R14;
        }
        public void setM1301(bool M1301)
        {
            _M1301 = M1301;
        }
        #endregion

        #region Computed properties

        /// <summary>
        /// Возвращает TRUE, если устройство вернуло корректный ответ при опросе
        /// </summary>
        public bool IsCorrectly { get { return _IsCorrectly; } }
        /// <summary>
        /// Возвращает TRUE, если все регистры R0..R4 сброшены в 0
        /// </summary>
        public bool IsReseted { get { return _IsCorrectly && _R0 == 0 && _R1 == 0 && _R2 == 0 && _R3 == 0 && _R4 == 0; } }
        /// <summary>
        /// Возвращает TRUE, если выполнение процесса завершено
        /// </summary>
        public bool IsEndExecution
        {
            get { 
                if(_IsCorrectly)
                {
                    // With R2 at 0 the execution counts as finished whatever the other registers
                    // hold.
                    if (_R2 == 0)
                        return true;

                    if(_R3 != 0)
                    {
                        // R3 past R2 also means finished.
                        if (_R3 > _R2)
                            return true;
                        // When R3 equals R2, completion depends on R4 matching R1 if R2 is even,
                        // or R0 if R2 is odd. For example, R2 = R3 = 3, R0 = 120 and R4 = 120
                        // gives true.
                        if(_R3 == _R2 && _R4 > 0)
                            if((_R2 % 2) == 0)
                            {
                                if (_R4 == _R1)
                                    return true;
                            }
                            else
                            {
                                if (_R4 == _R0)
                                    return true;
                            }
                    }
                }

                return false;
            }
        }
        /// <summary>
        /// Возвращает текущее перемещение, вычисленное из регистров R0..R3
        /// </summary>
        public long Movement
        {
            get
            {
                long R = 0;
                // Only counts block numbers from 1 to R2. A value of R3 above R2 falls through and
                // yields 0.
                if(R3 > 0 && R3 <= R2)
                {
                    // For odd R3, R0 is read as the current block and R1 as the next one. For even
                    // R3 the roles swap.
                    if((R3 % 2) == 1)
                    {
                        if(R0 == 0)
                        {
                            // With DBSa = 750, R3 = 3, R0 = 200 and R1 = 0, the next branch gives
                            // 2 * 750 + 200 = 1700. With both R0 and R1 nonzero it gives 3 * 750 +
                            // R1.
                            R = (R3 - 1) * DBSa;
                        }
                        else if(R1 == 0)
                        {
                            R = (R3 - 1) * DBSa + R0;
                        }
                        else
                        {
                            R = R3 * DBSa + R1;
                        }
                    }
                    else
                    {
                        if(R1 == 0)
                        {
                            R = (R3 - 1) * DBSa;
                        }
                        else if (R0 == 0)
                        {
                            R = (R3 - 1) * DBSa + R1;
                        }
                        else
                        {
                            R = R3 * DBSa + R0;
                        }
                    }
                }
                else if (R3 == 0 && R0 > 0)
                {
                    // Before any block number is reported, movement is the sum of R0 and R1. If R3
                    // and R0 are both 0, the result stays 0.
                    R = R0;
                    if (R1 > 0)
                        R += R1;
                }

                return R;
            }
        }

        /// <summary>
        /// Возращает текущее перемещение из регистров R13 и R14
        /// </summary>
        public long AfterOffMovement { get { return R13 <= 0 ? 0 : (R13 - 1) * DBSa + R14 + (M1301 ? 0 : -1); } }

        /// <summary>
        /// Возвращает ID следующего блока выполнения (исходя из R3, R2, R1, R0)
        /// </summary>
        public int NextDataBlock
        {
            get
            {
                // Returns 1 or 2 for the first empty register among R0 and R1. Returns 0 when R2
                // is 0 or neither register is 0.
                if (R2 > 0)
                {
                    if (R3 > 0)
                    {
                        // Odd or zero R3 checks R0 first. Even R3 checks R1 first, so R3 = 2 with
                        // R0 = R1 = 0 gives 2.
                        if ((R3 % 2) == 1)
                        {
                            if (R0 == 0) return 1;
                            if (R1 == 0) return 2;
                        }
                        else
                        {
                            if (R1 == 0) return 2;
                            if (R0 == 0) return 1;
                        }
                    }
                    else
                    {
                        if (R0 == 0) return 1;
                        if (R1 == 0) return 2;
                    }
                }
                return 0;
            }
        }

        #endregion
    }
}
