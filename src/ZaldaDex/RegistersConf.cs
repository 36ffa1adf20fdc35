/*
 * Keeps a lazily created, single in-memory copy of machine settings that are held in numbered D
 * registers and two flags on a controller reached through MService. Instance getters fill the copy
 * on demand with ReadAll, which reads every register in one pass, and they read again whenever the
 * requested COM address differs from the one the copy came from. Setters first connect or
 * reconnect the shared MService instance and refuse to write unless IsEndExecution is true. They
 * then clamp the input with a matching normalize helper, write it, and update the cached field
 * only after the write succeeds. Static overloads take an already connected MService, never
 * connect, and never touch the cache.
 */
using System;

namespace QuasaRix.ZaldaDex
{
    /// <summary>
    /// Every failure is reported as a plain System.Exception with a user-facing message, so callers
    /// tell failures apart only by that message text.
    /// </summary>
    public class RegistersConf
    {
        /// <summary>
        /// Upper bounds used by the normalize helpers and the X/Y speed clamps. Each helper also
        /// applies its own lower bound.
        /// </summary>
        public const int MaxEngraveImpact = 8;
        public const int MaxEngraveImpactField = 8;
        public const int MaxEngraveSpeed = 1200;
        public const int MaxImpact = 8;
        /// <summary>
        /// Cap used by normalizeImpact only when noNormalize is true. Only the static
        /// SetZManualImpact and SetZManualReversing overloads can pass that flag.
        /// </summary>
        public const int MaxNoNormalizedImpact = 64;
        public const int MaxSpeed = 1200;
        /// <summary>
        /// Shared cap for both manual X and Y speed setters. They clamp inline to 1..800 rather
        /// than through a normalize helper.
        /// </summary>
        public const int ManualXYMaxSpeed = 800;

        /// <summary>
        /// Created on first access to Instance and never replaced, so all callers share one cache.
        /// </summary>
        private static RegistersConf _instance;
        /// <summary>
        /// True only after ReadAll has read every register without throwing. ResetInfo clears it,
        /// which forces the next getter to read again.
        /// </summary>
        private bool _readed;
        private int _zReImpact;
        private int _zImpact;
        private int _engraveZImpact;
        /// <summary>
        /// Holds twice the raw value of register 74. ReadAll doubles the register value and
        /// SetEngraveImpactField halves before writing, so this field is always in the even units
        /// callers use.
        /// </summary>
        private int _engraveImpactField;
        private int _engraveSpeed;
        /// <summary>
        /// Filled only by ReadAll from register 78. No setter in this class writes it.
        /// </summary>
        private int _engravePointsNo;
        private int _zManualImpact;
        /// <summary>
        /// Stored exactly as read, without Math.Abs, unlike most other cached values.
        /// </summary>
        private int _zManualReversing;
        private int _xManualSpeed;
        private int _yManualSpeed;
        /// <summary>
        /// Address the cached values were read from. Getters compare it with their argument to
        /// decide whether the cache still applies.
        /// </summary>
        private string _comAddress = "";

        /// <summary>
        /// The constructor is private, so Instance is the only way to obtain an object.
        /// </summary>
        private RegistersConf()
        {
        }

        /// <summary>
        /// Lazy creation: the first call builds the object and later calls return the same one.
        /// </summary>
        public static RegistersConf Instance
        {
            get
            {
                if (_instance == null)
                    _instance = new RegistersConf();
                return _instance;
            }

        }
        /// <summary>
        /// Zeroes every cached value and clears _readed, so the next getter call runs ReadAll
        /// against the controller. It does not touch the MService connection.
        /// </summary>
        public void ResetInfo()
        {
            _comAddress = "";
            _readed = false;
            _engraveZImpact = 0;
            _engraveImpactField = 0;
            _engravePointsNo = 0;
            _engraveSpeed = 0;
            _zReImpact = 0;
            _zImpact = 0;
            _zManualImpact = 0;
            _zManualReversing = 0;
            _xManualSpeed = 0;
            _yManualSpeed = 0;
        }
        
        /// <summary>
        /// Reads the whole configuration in a fixed order, stopping at the first failed read by
        /// throwing. It sets _readed only at the end, so a getter never trusts a partial read as
        /// complete.
        /// </summary>
        public void ReadAll(string COMAddress)
        {
            // Recorded before connecting, so the getters' address comparison uses this address
            // from now on, even if a later step throws.
            _comAddress = COMAddress;
            MService fatec =  MService.Instance;
            // Reconnects when the link is not marked correct, when MService has no address yet, or
            // when it points at a different port than the one requested.
            if ((fatec.IsCorrectly == false)
                || (String.IsNullOrEmpty(fatec.COMAddress) || (!fatec.COMAddress.Equals(_comAddress))))
            {
                fatec.connectPLC(_comAddress);
            }
            // Checked again after a possible connectPLC call, because connecting may fail without
            // an exception. A failure here aborts before any register is read.
            if (!fatec.IsCorrectly)
            {
                throw (new System.Exception("Nie można otworzyć portu !\r\n\r\nProszę sprawdzić:\r\n  1). Przewód USB łączący komputer z maszyną.\r\n  2). Wybrany numer portu użyty do skonfigurowania połączenia.\r\n  3). Czy port nie jest zajęty przez inne oprogramowanie ?"));
            }

            Int32 value;
            // Every register read returns false on failure. Each one throws immediately, leaving
            // the fields read so far overwritten and the rest unchanged.
            if (!fatec.sendMsg_ReadDRegister(70, out value))
            {
                throw (new System.Exception("Wystąpił błąd podczas próby odczytania konfiguracji !\r\n\r\nProszę spróbować ponownie."));
            }
            _engraveZImpact = value;
            // Negative register values are turned positive. For example, a raw -5 is cached as 5.
            _engraveZImpact = Math.Abs(_engraveZImpact);

            if (!fatec.sendMsg_ReadDRegister(74, out value))
            {
                throw (new System.Exception("Wystąpił błąd podczas próby odczytania konfiguracji !\r\n\r\nProszę spróbować ponownie."));
            }
            _engraveImpactField = value;
            _engraveImpactField = Math.Abs(_engraveImpactField);
            // The register keeps half the value. For example, a raw 3 (or -3) becomes 6, matching
            // what SetEngraveImpactField computes when it writes 3 for a requested 6.
            _engraveImpactField = _engraveImpactField * 2;

            if (!fatec.sendMsg_ReadDRegister(78, out value))
            {
                throw (new System.Exception("Wystąpił błąd podczas próby odczytania konfiguracji !\r\n\r\nProszę spróbować ponownie."));
            }
            _engravePointsNo = value;
            _engravePointsNo = Math.Abs(_engravePointsNo);

            // The same register that SetEngraveSpeed writes after clamping to 200..1200.
            if (!fatec.sendMsg_ReadDRegister(3303, out value))
            {
                throw (new System.Exception("Wystąpił błąd podczas próby odczytania konfiguracji !\r\n\r\nProszę spróbować ponownie."));
            }
            _engraveSpeed = value;
            _engraveSpeed =Math.Abs(_engraveSpeed);

            bool impact1;
            bool impact2;
            // Decodes the two flags into a level 1..3. Both true gives 3, impact2 false gives 2,
            // and impact1 false gives 1. Later assignments override earlier ones, so (false, true)
            // ends as 1 and (false, false) also ends as 1. This matches the encoding SetZReImpact
            // writes.
            if (fatec.sendMsg_ReadZReimpactInfo(out impact1, out impact2))
            {
                _zReImpact = ((impact1 == true) && (impact2 == true)) ? 3 : 0;
                // This step must stay between the both-true case and the impact1 check: the
                // impact1 check must run last so that a false impact1 wins over a false impact2.
                _zReImpact = (impact2 == false) ? 2 : _zReImpact;
                _zReImpact = (impact1 == false) ? 1 : _zReImpact;
            }
            else
            {
                throw (new System.Exception("Wystąpił błąd podczas próby odczytania konfiguracji !\r\n\r\nProszę spróbować ponownie."));
            }

            if (!fatec.sendMsg_ReadDRegister(60, out value))
            {
                throw (new System.Exception("Wystąpił błąd podczas próby odczytania konfiguracji !\r\n\r\nProszę spróbować ponownie."));
            }
            _zImpact = value;
            _zImpact = Math.Abs(_zImpact);

            if (!fatec.sendMsg_ReadDRegister(3100, out value))
            {
                throw (new System.Exception("Wystąpił błąd podczas próby odczytania konfiguracji !\r\n\r\nProszę spróbować ponownie."));
            }
            _zManualImpact = value;
            _zManualImpact = Math.Abs(_zManualImpact);

            // Cached as read, without Math.Abs, although setters always write a value of at least
            // 1.
            if (!fatec.sendMsg_ReadDRegister(3109, out value))
            {
                throw (new System.Exception("Wystąpił błąd podczas próby odczytania konfiguracji !\r\n\r\nProszę spróbować ponownie."));
            }
            _zManualReversing = value;

            // Manual X and Y speeds are also cached as read, without Math.Abs. Setters for these
            // registers clamp to 1..800.
            if (!fatec.sendMsg_ReadDRegister(20, out value))
            {
                throw (new System.Exception("Wystąpił błąd podczas próby odczytania konfiguracji !\r\n\r\nProszę spróbować ponownie."));
            }
            _xManualSpeed = value;

            if (!fatec.sendMsg_ReadDRegister(22, out value))
            {
                throw (new System.Exception("Wystąpił błąd podczas próby odczytania konfiguracji !\r\n\r\nProszę spróbować ponownie."));
            }
            _yManualSpeed = value;

            
            // Reached only when every read above succeeded. This is the single place _readed
            // becomes true.
            _readed = true;
        }
        /// <summary>
        /// Clamps to 1..MaxEngraveImpact after taking the absolute value. For example, -12 becomes
        /// 12 and then 8, and 0 becomes 1. Math.Abs throws OverflowException for int.MinValue.
        /// </summary>
        public static void normalizeEngraveZImpact(ref int impact)
        {
            impact = Math.Abs(impact);
            if (impact > MaxEngraveImpact)
                impact = MaxEngraveImpact;

            if (impact < 1)
                impact = 1;
        }
        /// <summary>
        /// Connects if needed, then writes the clamped value to register 70. The caller's impact is
        /// a value parameter, so the caller does not see the clamped result.
        /// </summary>
        public void SetEngraveZImpact(string COMAddress, int impact)
        {
            MService fatec = MService.Instance;
            // COMAddress.Equals is called on the argument, so a null address throws
            // NullReferenceException here instead of the port message.
            if ((fatec.IsCorrectly == false) || (!COMAddress.Equals(fatec.COMAddress)))
            {
                fatec.connectPLC(COMAddress);
            }
            if (fatec.IsCorrectly)
            {
                // Writes are allowed only while IsEndExecution is true. Otherwise the busy-machine
                // exception is thrown and nothing is sent.
                if (fatec.IsEndExecution == true)
                {
                    normalizeEngraveZImpact(ref impact);

                    if (!fatec.sendMsg_WriteDRegister(70, impact))
                    {
                        throw (new System.Exception("Wystąpił błąd podczas próby zapisania nowej konfiguracji !\r\n\r\nProszę spróbować ponownie."));
                    }
                    // The cache changes only after the write succeeded, so a failed write leaves
                    // the previous value in place.
                    _engraveZImpact = impact;
                }
                else
                {
                    throw (new System.Exception("Maszyna znajduje się w trybie pracy !\r\n\r\nProszę zatrzymać maszynę przed zmianą konfiguracji."));
                }
            }
            else
            {
                throw (new System.Exception("Nie można otworzyć portu !\r\n\r\nProszę sprawdzić:\r\n  1). Przewód USB łączący komputer z maszyną.\r\n  2). Wybrany numer portu użyty do skonfigurowania połączenia.\r\n  3). Czy port nie jest zajęty przez inne oprogramowanie ?"));
            }
        }
        /// <summary>
        /// Same pattern as every instance getter: the cache is used only if it was filled for this
        /// exact address, otherwise ReadAll runs. ReadAll either throws or leaves _readed true.
        /// </summary>
        public int GetEngraveZImpact(string COMAddress)
        {
            if ((!_readed) || (!_comAddress.Equals(COMAddress)))
            {
                ReadAll(COMAddress);
            }
            if (_readed)
                return _engraveZImpact;
            throw (new System.Exception("Błąd połączenia."));
        }

        /// <summary>
        /// Produces an even value in 2..8. It takes the absolute value, clamps, then rounds an odd
        /// result up. For example, 5 becomes 6, -1 becomes 1, then 2, and 11 becomes 8. Clamping
        /// before rounding is safe only because MaxEngraveImpactField is even; an odd cap would let
        /// rounding exceed it.
        /// </summary>
        public static void normalizeEngraveImpactField(ref int field)
        {
            field = Math.Abs(field);

            if (field > MaxEngraveImpactField)
                field = MaxEngraveImpactField;

            if (field < 2)
                field = 2;

            // Odd values go up by one, so the halving in SetEngraveImpactField never drops a
            // remainder.
            if ( (field % 2) != 0)
                field = field + 1;
        }
        public void SetEngraveImpactField(string COMAddress, int field)
        {
            MService fatec = MService.Instance;
            if ((fatec.IsCorrectly == false) || (!COMAddress.Equals(fatec.COMAddress)))
            {
                fatec.connectPLC(COMAddress);
            }
            if (fatec.IsCorrectly)
            {
                if (fatec.IsEndExecution == true)
                {
                    normalizeEngraveImpactField(ref field);
                    
                    // The register stores half the field. For example, a requested 7 normalizes to
                    // 8 and is written as 4.
                    Int32 fieldReal = field / 2;
                    if (!fatec.sendMsg_WriteDRegister(74, fieldReal))
                    {
                        throw (new System.Exception("Wystąpił błąd podczas próby zapisania nowej konfiguracji !\r\n\r\nProszę spróbować ponownie."));
                    }
                    // Cached in doubled units, to stay consistent with ReadAll's doubling.
                    _engraveImpactField =  fieldReal * 2;

                    // Register 76 receives the full normalized field plus one. For example, a
                    // field of 6 writes 3 to register 74 and 7 to register 76. ReadAll never reads
                    // register 76, so the cache has no copy of it.
                    Int32 impactDeltaV = field + 1;
                    if (!fatec.sendMsg_WriteDRegister(76, impactDeltaV))
                    {
                        throw (new System.Exception("Wystąpił błąd podczas próby zapisania nowej konfiguracji !\r\n\r\nProszę spróbować ponownie."));
                    }
                    
                }
                else
                {
                    throw (new System.Exception("Maszyna znajduje się w trybie pracy !\r\n\r\nProszę zatrzymać maszynę przed zmianą konfiguracji."));
                }
            }
            else
            {
                throw (new System.Exception("Nie można otworzyć portu !\r\n\r\nProszę sprawdzić:\r\n  1). Przewód USB łączący komputer z maszyną.\r\n  2). Wybrany numer portu użyty do skonfigurowania połączenia.\r\n  3). Czy port nie jest zajęty przez inne oprogramowanie ?"));
            }
        }
        /// <summary>
        /// Returns the doubled, even value that ReadAll derived from register 74.
        /// </summary>
        public int GetEngraveImpactField(string COMAddress)
        {
            if ((!_readed) || (!_comAddress.Equals(COMAddress)))
            {
                ReadAll(COMAddress);
            }
            if (_readed)
                return _engraveImpactField;
            throw (new System.Exception("Błąd połączenia."));
        }

        /// <summary>
        /// Returns the absolute value of register 78, read through the same cache-or-ReadAll path.
        /// </summary>
        public int GetEngravePointsNo(string COMAddress)
        {
            if ((!_readed) || (!_comAddress.Equals(COMAddress)))
            {
                ReadAll(COMAddress);
            }
            if (_readed)
                return _engravePointsNo;
            throw (new System.Exception("Błąd połączenia."));
        }
        /// <summary>
        /// Clamps to the three levels 1..3 after taking the absolute value. For example, -2 stays
        /// 2, 0 becomes 1, and 9 becomes 3.
        /// </summary>
        public static void normalizeZReImpact(ref int reimpact)
        {
            reimpact = Math.Abs(reimpact);

            if (reimpact > 3)
                reimpact = 3;

            if (reimpact < 1)
                reimpact = 1;

        }
        /// <summary>
        /// Stores the level as two flags sent through sendMsg_Manual at 1310 and 1311, instead of
        /// through a D register.
        /// </summary>
        public void SetZReImpact(string COMAddress, int reimpact)
        {
            MService fatec = MService.Instance;
            if ((fatec.IsCorrectly == false) || (!COMAddress.Equals(fatec.COMAddress)))
            {
                fatec.connectPLC(COMAddress);
            }
            if (fatec.IsCorrectly)
            {
                if (fatec.IsEndExecution == true)
                {
                    normalizeZReImpact(ref reimpact);

                    bool impact1 = false;
                    bool impact2 = false;

                    // Level 1 clears both flags, 2 sets only the first, and 3 sets both. After
                    // normalizeZReImpact no other value can reach this switch, so the false
                    // defaults above are never left in place for an unknown level.
                    switch (reimpact)
                    {
                        case 1:
                            {
                                impact1 = false;
                                impact2 = false;
                            }
                            break;
                        case 2:
                            {
                                impact1 = true;
                                impact2 = false;
                            }
                            break;
                        case 3:
                            {
                                impact1 = true;
                                impact2 = true;
                            }
                            break;
                    }
                    // The flags are written in order 1310 then 1311. If the second write fails,
                    // the first has already been sent, and the cache keeps its old level because
                    // it changes only after both succeed.
                    if (fatec.sendMsg_Manual(1310, impact1))
                    {
                        if (fatec.sendMsg_Manual(1311, impact2))
                        {
                            _zReImpact = reimpact;
                        }
                        else
                        {
                            throw (new System.Exception("Wystąpił błąd podczas próby zapisania nowej konfiguracji !\r\n\r\nProszę spróbować ponownie."));
                        }
                    }
                    else
                    {
                        throw (new System.Exception("Wystąpił błąd podczas próby zapisania nowej konfiguracji !\r\n\r\nProszę spróbować ponownie."));
                    }
                }
                else
                {
                    throw (new System.Exception("Maszyna znajduje się w trybie pracy !\r\n\r\nProszę zatrzymać maszynę przed zmianą konfiguracji."));
                }
            }
            else
            {
                throw (new System.Exception("Nie można otworzyć portu !\r\n\r\nProszę sprawdzić:\r\n  1). Przewód USB łączący komputer z maszyną.\r\n  2). Wybrany numer portu użyty do skonfigurowania połączenia.\r\n  3). Czy port nie jest zajęty przez inne oprogramowanie ?"));
            }
        }

        /// <summary>
        /// Returns the level 1..3 decoded from the two flags in ReadAll.
        /// </summary>
        public int GetZReImpact(string COMAddress)
        {
            if ((!_readed) || (!_comAddress.Equals(COMAddress)))
            {
                ReadAll(COMAddress);
            }
            if (_readed)
                return _zReImpact;
            throw (new System.Exception("Błąd połączenia."));
        }
        /// <summary>
        /// Clamps speed to 200..MaxEngraveSpeed after taking the absolute value. For example, -50
        /// becomes 50 and then 200, and 5000 becomes 1200.
        /// </summary>
        public static void normalizeEngraveSpeed(ref int speed)
        {
            speed = Math.Abs(speed);
            if (speed > MaxEngraveSpeed)
                speed = MaxEngraveSpeed;

            if (speed < 200)
                speed = 200;
        }
        /// <summary>
        /// Connects if needed, requires IsEndExecution, clamps, writes register 3303, and caches
        /// the value only after success.
        /// </summary>
        public void SetEngraveSpeed(string COMAddress, int speed)
        {
            MService fatec = MService.Instance;
            if ((fatec.IsCorrectly == false) || (!COMAddress.Equals(fatec.COMAddress)))
            {
                fatec.connectPLC(COMAddress);
            }
            if (fatec.IsCorrectly)
            {
                if (fatec.IsEndExecution == true)
                {
                    normalizeEngraveSpeed(ref speed);

                    if (!fatec.sendMsg_WriteDRegister(3303, speed))
                    {
                        throw (new System.Exception("Wystąpił błąd podczas próby zapisania nowej konfiguracji !\r\n\r\nProszę spróbować ponownie."));
                    }
                    _engraveSpeed = speed;
                }
                else
                {
                    throw (new System.Exception("Maszyna znajduje się w trybie pracy !\r\n\r\nProszę zatrzymać maszynę przed zmianą konfiguracji."));
                }
            }
            else
            {
                throw (new System.Exception("Nie można otworzyć portu !\r\n\r\nProszę sprawdzić:\r\n  1). Przewód USB łączący komputer z maszyną.\r\n  2). Wybrany numer portu użyty do skonfigurowania połączenia.\r\n  3). Czy port nie jest zajęty przez inne oprogramowanie ?"));
            }
        }
        /// <summary>
        /// Returns the absolute value read from register 3303, or the last value this instance
        /// wrote there.
        /// </summary>
        public int GetEngraveSpeed(string COMAddress)
        {
            if ((!_readed) || (!_comAddress.Equals(COMAddress)))
            {
                ReadAll(COMAddress);
            }
            if (_readed)
                return _engraveSpeed;
            throw (new System.Exception("Błąd połączenia."));
        }
        /// <summary>
        /// Uses the normal cap of MaxImpact. This is the variant every instance setter uses.
        /// </summary>
        public static void normalizeImpact(ref int impact)
        {
            normalizeImpact(ref impact, false);
        }
        /// <summary>
        /// Takes the absolute value, then caps at 8 normally or at 64 when noNormalize is true,
        /// then raises anything below 1 to 1. For example, 20 gives 8 normally but 20 with
        /// noNormalize, and -70 with noNormalize gives 64.
        /// </summary>
        public static void normalizeImpact(ref int impact, bool noNormalize)
        {
            impact = Math.Abs(impact);
            if (noNormalize == false)
            {
                if (impact > MaxImpact)
                    impact = MaxImpact;
            }
            else
            {
                if (impact > MaxNoNormalizedImpact)
                    impact = MaxNoNormalizedImpact;
            }
            if (impact < 1)
                impact = 1;
        }

        /// <summary>
        /// Static variant for a caller that already holds a connected MService. It never connects,
        /// and through ref the caller receives the clamped value that was written to register 60.
        /// The singleton's _zImpact cache is not updated, so a later GetZImpact keeps its cached
        /// value until ReadAll runs again.
        /// </summary>
        public static void SetZImpact(MService fatec, ref int impact)
        {
            if (fatec.IsCorrectly)
            {
                if (fatec.IsEndExecution == true)
                {
                    normalizeImpact(ref impact);

                    if (!fatec.sendMsg_WriteDRegister(60, impact))
                    {
                        throw (new System.Exception("Wystąpił błąd podczas próby zapisania nowej konfiguracji !\r\n\r\nProszę spróbować ponownie."));
                    }
                }
                else
                {
                    throw (new System.Exception("Maszyna znajduje się w trybie pracy !\r\n\r\nProszę zatrzymać maszynę przed zmianą konfiguracji."));
                }
            }
            else
            {
                throw (new System.Exception("Nie można otworzyć portu !\r\n\r\nProszę sprawdzić:\r\n  1). Przewód USB łączący komputer z maszyną.\r\n  2). Wybrany numer portu użyty do skonfigurowania połączenia.\r\n  3). Czy port nie jest zajęty przez inne oprogramowanie ?"));
            }
        }
        /// <summary>
        /// Instance variant of the register 60 write. It connects if needed and updates _zImpact
        /// after a successful write.
        /// </summary>
        public void SetZImpact(string COMAddress, int impact)
        {
            MService fatec = MService.Instance;
            if ((fatec.IsCorrectly == false) || (!COMAddress.Equals(fatec.COMAddress)))
            {
                fatec.connectPLC(COMAddress);
            }
            if (fatec.IsCorrectly)
            {
                if (fatec.IsEndExecution == true)
                {
                    normalizeImpact(ref impact);

                    if (!fatec.sendMsg_WriteDRegister(60, impact))
                    {
                        throw (new System.Exception("Wystąpił błąd podczas próby zapisania nowej konfiguracji !\r\n\r\nProszę spróbować ponownie."));
                    }
                    _zImpact = impact;
                }
                else
                {
                    throw (new System.Exception("Maszyna znajduje się w trybie pracy !\r\n\r\nProszę zatrzymać maszynę przed zmianą konfiguracji."));
                }
            }
            else
            {
                throw (new System.Exception("Nie można otworzyć portu !\r\n\r\nProszę sprawdzić:\r\n  1). Przewód USB łączący komputer z maszyną.\r\n  2). Wybrany numer portu użyty do skonfigurowania połączenia.\r\n  3). Czy port nie jest zajęty przez inne oprogramowanie ?"));
            }
        }
        /// <summary>
        /// Returns the absolute value cached from register 60.
        /// </summary>
        public int GetZImpact(string COMAddress)
        {
            if ((!_readed) || (!_comAddress.Equals(COMAddress)))
            {
                ReadAll(COMAddress);
            }
            if (_readed)
                return _zImpact;
            throw (new System.Exception("Błąd połączenia."));
        }

        /// <summary>
        /// Static write to register 3100 on a caller-supplied connection. noNormalize lets the
        /// value reach 64 instead of 8, and the clamped value is passed back through ref. The cache
        /// is not updated.
        /// </summary>
        public static void SetZManualImpact(MService fatec, ref int impact, bool noNormalize)
        {
            if (fatec.IsCorrectly)
            {
                if (fatec.IsEndExecution == true)
                {
                    normalizeImpact(ref impact, noNormalize);

                    if (!fatec.sendMsg_WriteDRegister(3100, impact))
                    {
                        throw (new System.Exception("Wystąpił błąd podczas próby zapisania nowej konfiguracji !\r\n\r\nProszę spróbować ponownie."));
                    }
                }
                else
                {
                    throw (new System.Exception("Maszyna znajduje się w trybie pracy !\r\n\r\nProszę zatrzymać maszynę przed zmianą konfiguracji."));
                }
            }
            else
            {
                throw (new System.Exception("Nie można otworzyć portu !\r\n\r\nProszę sprawdzić:\r\n  1). Przewód USB łączący komputer z maszyną.\r\n  2). Wybrany numer portu użyty do skonfigurowania połączenia.\r\n  3). Czy port nie jest zajęty przez inne oprogramowanie ?"));
            }
        }
        /// <summary>
        /// Always applies the normal cap of 8, so values above 8 can be written only through the
        /// static overload.
        /// </summary>
        public void SetZManualImpact(string COMAddress, int impact)
        {
            MService fatec = MService.Instance;
            if ((fatec.IsCorrectly == false) || (!COMAddress.Equals(fatec.COMAddress)))
            {
                fatec.connectPLC(COMAddress);
            }
            if (fatec.IsCorrectly)
            {
                if (fatec.IsEndExecution == true)
                {
                    normalizeImpact(ref impact);
                    if (!fatec.sendMsg_WriteDRegister(3100, impact))
                    {
                        throw (new System.Exception("Wystąpił błąd podczas próby zapisania nowej konfiguracji !\r\n\r\nProszę spróbować ponownie."));
                    }
                    _zManualImpact = impact;
                }
                else
                {
                    throw (new System.Exception("Maszyna znajduje się w trybie pracy !\r\n\r\nProszę zatrzymać maszynę przed zmianą konfiguracji."));
                }
            }
            else
            {
                throw (new System.Exception("Nie można otworzyć portu !\r\n\r\nProszę sprawdzić:\r\n  1). Przewód USB łączący komputer z maszyną.\r\n  2). Wybrany numer portu użyty do skonfigurowania połączenia.\r\n  3). Czy port nie jest zajęty przez inne oprogramowanie ?"));
            }
        }
        /// <summary>
        /// Static direct read of register 3100, bypassing the cache. Like the static setters, it
        /// requires IsEndExecution to be true even though it only reads. The result is the absolute
        /// value, for example -4 returns 4.
        /// </summary>
        public static int GetZManualImpact(MService fatec)
        {
            int result = 0;
            if (fatec.IsCorrectly)
            {
                if (fatec.IsEndExecution == true)
                {
                    Int32 value;
                    if (!fatec.sendMsg_ReadDRegister(3100, out value))
                    {
                        throw (new System.Exception("Wystąpił błąd podczas próby odczytania konfiguracji !\r\n\r\nProszę spróbować ponownie."));
                    }
                    result = value;

                    result = Math.Abs(result);
                }
                else
                {
                    throw (new System.Exception("Maszyna znajduje się w trybie pracy !\r\n\r\nProszę zatrzymać maszynę przed zmianą konfiguracji."));
                }
            }
            else
            {
                throw (new System.Exception("Nie można otworzyć portu !\r\n\r\nProszę sprawdzić:\r\n  1). Przewód USB łączący komputer z maszyną.\r\n  2). Wybrany numer portu użyty do skonfigurowania połączenia.\r\n  3). Czy port nie jest zajęty przez inne oprogramowanie ?"));
            }
            return result;
        }
        /// <summary>
        /// Cached counterpart of the static read above, filled by ReadAll from the same register
        /// 3100.
        /// </summary>
        public int GetZManualImpact(string COMAddress)
        {
            if ((!_readed) || (!_comAddress.Equals(COMAddress)))
            {
                ReadAll(COMAddress);
            }
            if (_readed)
                return _zManualImpact;
            throw (new System.Exception("Błąd połączenia."));
        }
        /// <summary>
        /// Static write to register 3109 using the same impact clamp and optional raised cap. The
        /// clamped value is returned through ref and the cache is not touched.
        /// </summary>
        public static void SetZManualReversing(MService fatec, ref int reversing, bool noNormalize)
        {
            if (fatec.IsCorrectly)
            {
                if (fatec.IsEndExecution == true)
                {
                    normalizeImpact(ref reversing, noNormalize);

                    if (!fatec.sendMsg_WriteDRegister(3109, reversing))
                    {
                        throw (new System.Exception("Wystąpił błąd podczas próby zapisania nowej konfiguracji !\r\n\r\nProszę spróbować ponownie."));
                    }
                }
                else
                {
                    throw (new System.Exception("Maszyna znajduje się w trybie pracy !\r\n\r\nProszę zatrzymać maszynę przed zmianą konfiguracji."));
                }
            }
            else
            {
                throw (new System.Exception("Nie można otworzyć portu !\r\n\r\nProszę sprawdzić:\r\n  1). Przewód USB łączący komputer z maszyną.\r\n  2). Wybrany numer portu użyty do skonfigurowania połączenia.\r\n  3). Czy port nie jest zajęty przez inne oprogramowanie ?"));
            }
        }
        /// <summary>
        /// Writes register 3109 with the normal 1..8 clamp and caches the written value after
        /// success.
        /// </summary>
        public void SetZManualReversing(string COMAddress, int reversing)
        {
            MService fatec = MService.Instance;
            if ((fatec.IsCorrectly == false) || (!COMAddress.Equals(fatec.COMAddress)))
            {
                fatec.connectPLC(COMAddress);
            }
            if (fatec.IsCorrectly)
            {
                if (fatec.IsEndExecution == true)
                {
                    normalizeImpact(ref reversing);
                    if (!fatec.sendMsg_WriteDRegister(3109, reversing))
                    {
                        throw (new System.Exception("Wystąpił błąd podczas próby zapisania nowej konfiguracji !\r\n\r\nProszę spróbować ponownie."));
                    }
                    _zManualReversing = reversing;
                }
                else
                {
                    throw (new System.Exception("Maszyna znajduje się w trybie pracy !\r\n\r\nProszę zatrzymać maszynę przed zmianą konfiguracji."));
                }
            }
            else
            {
                throw (new System.Exception("Nie można otworzyć portu !\r\n\r\nProszę sprawdzić:\r\n  1). Przewód USB łączący komputer z maszyną.\r\n  2). Wybrany numer portu użyty do skonfigurowania połączenia.\r\n  3). Czy port nie jest zajęty przez inne oprogramowanie ?"));
            }
        }
        /// <summary>
        /// Unlike GetZManualImpact, this returns the register value without Math.Abs, so a negative
        /// value read from 3109 is returned as is.
        /// </summary>
        public static int GetZManualReversing(MService fatec)
        {
            int result = 0;
            if (fatec.IsCorrectly)
            {
                if (fatec.IsEndExecution == true)
                {
                    Int32 value;
                    if (!fatec.sendMsg_ReadDRegister(3109, out value))
                    {
                        throw (new System.Exception("Wystąpił błąd podczas próby odczytania konfiguracji !\r\n\r\nProszę spróbować ponownie."));
                    }
                    result = value;

                }
                else
                {
                    throw (new System.Exception("Maszyna znajduje się w trybie pracy !\r\n\r\nProszę zatrzymać maszynę przed zmianą konfiguracji."));
                }
            }
            else
            {
                throw (new System.Exception("Nie można otworzyć portu !\r\n\r\nProszę sprawdzić:\r\n  1). Przewód USB łączący komputer z maszyną.\r\n  2). Wybrany numer portu użyty do skonfigurowania połączenia.\r\n  3). Czy port nie jest zajęty przez inne oprogramowanie ?"));
            }
            return result;
        }
        /// <summary>
        /// Returns register 3109 as cached by ReadAll, with its sign kept.
        /// </summary>
        public int GetZManualReversing(string COMAddress)
        {
            if ((!_readed) || (!_comAddress.Equals(COMAddress)))
            {
                ReadAll(COMAddress);
            }
            if (_readed)
                return _zManualReversing;
            throw (new System.Exception("Błąd połączenia."));
        }
        /// <summary>
        /// Static direct read of register 20, bypassing the cache and requiring IsEndExecution. The
        /// value is returned without Math.Abs.
        /// </summary>
        public static int GetXManualSpeed(MService fatec)
        {
            int result = 0;
            if (fatec.IsCorrectly)
            {
                if (fatec.IsEndExecution == true)
                {
                    Int32 value;
                    if (!fatec.sendMsg_ReadDRegister(20, out value))
                    {
                        throw (new System.Exception("Wystąpił błąd podczas próby odczytania konfiguracji !\r\n\r\nProszę spróbować ponownie."));
                    }
                    result = value;
                }
                else
                {
                    throw (new System.Exception("Maszyna znajduje się w trybie pracy !\r\n\r\nProszę zatrzymać maszynę przed zmianą konfiguracji."));
                }
            }
            else
            {
                throw (new System.Exception("Nie można otworzyć portu !\r\n\r\nProszę sprawdzić:\r\n  1). Przewód USB łączący komputer z maszyną.\r\n  2). Wybrany numer portu użyty do skonfigurowania połączenia.\r\n  3). Czy port nie jest zajęty przez inne oprogramowanie ?"));
            }
            return result;
        }
        /// <summary>
        /// Returns register 20 as cached, with its sign kept.
        /// </summary>
        public int GetXManualSpeed(string COMAddress)
        {
            if ((!_readed) || (!_comAddress.Equals(COMAddress)))
            {
                ReadAll(COMAddress);
            }
            if (_readed)
                return _xManualSpeed;
            throw (new System.Exception("Błąd połączenia."));
        }
        /// <summary>
        /// Static write of the manual X speed to register 20 on a caller-supplied connection. The
        /// clamped value goes back through ref and the cache is not updated.
        /// </summary>
        public static void SetXManualSpeed(MService fatec, ref int speed)
        {
            if (fatec.IsCorrectly)
            {
                if (fatec.IsEndExecution == true)
                {
                    // Inline clamp to 1..ManualXYMaxSpeed. For example, -900 becomes 900 and then
                    // 800, and 0 becomes 1.
                    speed = Math.Abs(speed);
                    if (speed > ManualXYMaxSpeed)
                        speed = ManualXYMaxSpeed;
                    if (speed < 1)
                        speed = 1;

                    if (!fatec.sendMsg_WriteDRegister(20, speed))
                    {
                        throw (new System.Exception("Wystąpił błąd podczas próby zapisania nowej konfiguracji !\r\n\r\nProszę spróbować ponownie."));
                    }
                }
                else
                {
                    throw (new System.Exception("Maszyna znajduje się w trybie pracy !\r\n\r\nProszę zatrzymać maszynę przed zmianą konfiguracji."));
                }
            }
            else
            {
                throw (new System.Exception("Nie można otworzyć portu !\r\n\r\nProszę sprawdzić:\r\n  1). Przewód USB łączący komputer z maszyną.\r\n  2). Wybrany numer portu użyty do skonfigurowania połączenia.\r\n  3). Czy port nie jest zajęty przez inne oprogramowanie ?"));
            }
        }
        /// <summary>
        /// Instance variant of the register 20 write. It connects if needed, uses the same inline
        /// clamp, and updates _xManualSpeed only after success.
        /// </summary>
        public void SetXManualSpeed(string COMAddress, int speed)
        {
            MService fatec = MService.Instance;
            if ((fatec.IsCorrectly == false) || (!COMAddress.Equals(fatec.COMAddress)))
            {
                fatec.connectPLC(COMAddress);
            }
            if (fatec.IsCorrectly)
            {
                if (fatec.IsEndExecution == true)
                {
                    speed = Math.Abs(speed);
                    if (speed > ManualXYMaxSpeed)
                        speed = ManualXYMaxSpeed;
                    if (speed < 1)
                        speed = 1;

                    if (!fatec.sendMsg_WriteDRegister(20, speed))
                    {
                        throw (new System.Exception("Wystąpił błąd podczas próby zapisania nowej konfiguracji !\r\n\r\nProszę spróbować ponownie."));
                    }
                    _xManualSpeed = speed;
                }
                else
                {
                    throw (new System.Exception("Maszyna znajduje się w trybie pracy !\r\n\r\nProszę zatrzymać maszynę przed zmianą konfiguracji."));
                }
            }
            else
            {
                throw (new System.Exception("Nie można otworzyć portu !\r\n\r\nProszę sprawdzić:\r\n  1). Przewód USB łączący komputer z maszyną.\r\n  2). Wybrany numer portu użyty do skonfigurowania połączenia.\r\n  3). Czy port nie jest zajęty przez inne oprogramowanie ?"));
            }
        }

        /// <summary>
        /// Static direct read of register 22, mirroring GetXManualSpeed. The value is returned
        /// without Math.Abs.
        /// </summary>
        public static int GetYManualSpeed(MService fatec)
        {
            int result = 0;
            if (fatec.IsCorrectly)
            {
                if (fatec.IsEndExecution == true)
                {
                    Int32 value;
                    if (!fatec.sendMsg_ReadDRegister(22, out value))
                    {
                        throw (new System.Exception("Wystąpił błąd podczas próby odczytania konfiguracji !\r\n\r\nProszę spróbować ponownie."));
                    }
                    result = value;
                }
                else
                {
                    throw (new System.Exception("Maszyna znajduje się w trybie pracy !\r\n\r\nProszę zatrzymać maszynę przed zmianą konfiguracji."));
                }
            }
            else
            {
                throw (new System.Exception("Nie można otworzyć portu !\r\n\r\nProszę sprawdzić:\r\n  1). Przewód USB łączący komputer z maszyną.\r\n  2). Wybrany numer portu użyty do skonfigurowania połączenia.\r\n  3). Czy port nie jest zajęty przez inne oprogramowanie ?"));
            }
            return result;

        }
        /// <summary>
        /// Returns register 22 as cached, with its sign kept.
        /// </summary>
        public int GetYManualSpeed(string COMAddress)
        {
            if ((!_readed) || (!_comAddress.Equals(COMAddress)))
            {
                ReadAll(COMAddress);
            }
            if (_readed)
                return _yManualSpeed;
            throw (new System.Exception("Błąd połączenia."));
        }
        /// <summary>
        /// Static write of the manual Y speed to register 22, with the same 1..800 clamp passed
        /// back through ref and no cache update.
        /// </summary>
        public static void SetYManualSpeed(MService fatec, ref int speed)
        {
            if (fatec.IsCorrectly)
            {
                if (fatec.IsEndExecution == true)
                {
                    speed = Math.Abs(speed);
                    if (speed > ManualXYMaxSpeed)
                        speed = ManualXYMaxSpeed;
                    if (speed < 1)
                        speed = 1;

                    if (!fatec.sendMsg_WriteDRegister(22, speed))
                    {
                        throw (new System.Exception("Wystąpił błąd podczas próby zapisania nowej konfiguracji !\r\n\r\nProszę spróbować ponownie."));
                    }
                }
                else
                {
                    throw (new System.Exception("Maszyna znajduje się w trybie pracy !\r\n\r\nProszę zatrzymać maszynę przed zmianą konfiguracji."));
                }
            }
            else
            {
                throw (new System.Exception("Nie można otworzyć portu !\r\n\r\nProszę sprawdzić:\r\n  1). Przewód USB łączący komputer z maszyną.\r\n  2). Wybrany numer portu użyty do skonfigurowania połączenia.\r\n  3). Czy port nie jest zajęty przez inne oprogramowanie ?"));
            }
        }
        /// <summary>
        /// Instance variant of the register 22 write. It connects if needed, clamps to 1..800, and
        /// updates _yManualSpeed only after the write succeeds.
        /// </summary>
        public void SetYManualSpeed(string COMAddress, int speed)
        {
            MService fatec = MService.Instance;
            if ((fatec.IsCorrectly == false) || (!COMAddress.Equals(fatec.COMAddress)))
            {
                fatec.connectPLC(COMAddress);
            }
            if (fatec.IsCorrectly)
            {
                if (fatec.IsEndExecution == true)
                {
                    speed = Math.Abs(speed);
                    if (speed > ManualXYMaxSpeed)
                        speed = ManualXYMaxSpeed;
                    if (speed < 1)
                        speed = 1;

                    if (!fatec.sendMsg_WriteDRegister(22, speed))
                    {
                        throw (new System.Exception("Wystąpił błąd podczas próby zapisania nowej konfiguracji !\r\n\r\nProszę spróbować ponownie."));
                    }
                    _yManualSpeed = speed;
                }
                else
                {
                    throw (new System.Exception("Maszyna znajduje się w trybie pracy !\r\n\r\nProszę zatrzymać maszynę przed zmianą konfiguracji."));
                }
            }
            else
            {
                throw (new System.Exception("Nie można otworzyć portu !\r\n\r\nProszę sprawdzić:\r\n  1). Przewód USB łączący komputer z maszyną.\r\n  2). Wybrany numer portu użyty do skonfigurowania połączenia.\r\n  3). Czy port nie jest zajęty przez inne oprogramowanie ?"));
            }
        }
    }
}
