/*
 * Defines numbered message codes; none equals the default zero.
 */
using QuasaRix.ZaldaDex.State;

namespace QuasaRix.ZaldaDex.Device
{
	public enum MSGS
	{
		/// <summary>
		/// Later members count up by one from here, so Msg_ReadPlcDetails is 13; inserting a member
		/// shifts every later value.
		/// </summary>
		Msg_ReadExecInfo = 1,
		Msg_ReadAfterOffExecInfo,
		Msg_CheckManual,
		Msg_CheckManuals,
		Msg_SetResetMessage,
		Msg_WriteTo16BitSignedRegister,
		Msg_Read16BitSignedRegister,
		Msg_BlockWriteTo16BitSignedRegister,
		Msg_WriteTo16BitUnsignedRegister,
		Msg_WriteTo32BitSignedRegister,
		Msg_Read32BitSignedRegister,
		Msg_ReadPlcStatus,
		Msg_ReadPlcDetails,
	}
}
