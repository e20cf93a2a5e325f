/*
 * Command codes, each set explicitly, all distinct and below 256, so each one fits in a single
 * byte.
 */
namespace USB
{
	/// <summary>
	/// Declaration order is not numeric order (MBM_FC8 is 169, yet it comes before CM_WriteEE at
	/// 161), and because every value is explicit, reordering members changes no codes.
	/// </summary>
	public enum Commands
	{
		LZ6CONTROL = 156,
		Lk3RawIO = 159,
		Read32Konfig_L = 145,
		CM_ReadEE_L = 147,
		CM_WriteCfg_L = 149,
		CM_WriteEE_L = 151,
		CAN_All_State = 153,
		CM_ReadTraceLog = 155,
		MBM_FC8 = 169,
		CM_WriteEE = 161,
		CM_ReadEE = 163,
		MBM_FC21 = 165,
		MBM_FC20 = 167,
		MBM_FC03 = 171,
		CM_Info = 173,
		CAN_Info = 175,
		CM_EraseEE = 185,
		CM_ReadCfg = 187,
		MBM_ThreadHold = 189,
		MBM_ThreadGo = 191,
		CM_WriteCfg = 193,
		MBM_InitIom = 195,
		CM_GReinit = 197,
		EEPROM_Invalidate = 199,
		EEPROM_Save = 201,
		MBM_FC17 = 203,
		MBM_FC04 = 205,
		MBM_FC06 = 207,
		MBM_FC07 = 209,
		WriteFlash = 211,
		ReadFlash = 213,
		EraseFlash = 215,
		SetStatusFlash = 217,
		JumpToLoader = 218,
		WhichMode = 220,
		ReadString = 222,
		CM_ModulInfo = 225,
		CM_SetTime = 243,
		CM_GetTime = 245,
		CM_SetServTime = 247,
		CM_GetServTime = 249
	}
}
