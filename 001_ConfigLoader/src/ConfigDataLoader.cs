namespace ConfigLoader
{
	public enum FindDupSignal
	{
		All_Dig_IO,
		All_in,
		AllOut,
		AlarmInputs,
		MultigateIn_Inv,
		Dig_In,
		Dig_Out,
		Dig_Out_UnUsed_inv,
		Dig_Out_Unused,
		DigIn_Fx,
		DigIn_Fx_inv,
		AnaLink,
		LuxInput,
		LumenIn,
		LumenOut,
		CLdimmer,
		CLstatus,
		PirInput,
		PirsAndDigInputs,
		AllTemperatures,
		AnaLinkTemp,
		AnaLinkExtTemp,
		DataLinkTemp,
		Humidity,
		Rain,
		Dimmer,
		DimmerCtrl1,
		DimmerCtrl2,
		DimmerOutStatus,
		MotorUp,
		MotorDown,
		WaterAlarmInputs,
		SmokeAlarmInputs,
		Wind,
		DigNightSetb,
		DigThermostat,
		FxRealTime,
		FxLightToFlash,
		FxToStartRecord,
		FxToRecord,
		FxForNightSetback
	}

	/// <summary>
	/// The enum order gives the stored numeric values, so new members go at the end.
	/// </summary>
	public enum FunctionTypes
	{
		/// <summary>
		/// Not assigned 
		/// </summary>
		UnAssigned,
		/// <summary>
		/// a fake function type to monitor all signals and functions
		/// </summary>
		All,
		/// <summary>
		/// A Watch
		/// </summary> 
		Fx_Watch,
		/// <summary>
		/// A Calendar
		/// </summary>
		Fx_Calendar,
		/// <summary>
		/// A Timer 
		/// </summary>
		Fx_Timer,
		///<summary>
		///Fx_LightToFlash
		/// </summary>
		Fx_LightToFlash,
		/// <summary>
		/// A digital light
		/// </summary>
		Fx_Light,
		/// <summary>
		/// A on/off dimmer where user hold keypress to dim
		/// </summary>
		Fx_Dimmer,
		/// <summary>
		/// A continous output of a value based on logic
		/// </summary>
		Fx_ConstLight,
		/// <summary>
		/// A digital alarm
		/// </summary>
		Fx_Alarm,
		/// <summary>
		/// A digital smoke alarm
		/// </summary>
		Fx_Smoke,
		Fx_Water,
		Fx_MultiGate,
		Fx_ThermoStat,
		Fx_AllAnalogs,
		Fx_AllAnalogsNoCar,
		Fx_AnaLink,
		Fx_AnaLink_Lux,
		Fx_AnaLink_Wind,
		FxAnaLink_Wind,
		Fx_AnaLink_Humid,
		FxAnaLink_Humid,
		Fx_TempReg,
		Fx_Energy,
		Fx_Rollerblind,
		Fx_Window,
		Fx_DataLinkSynch,
		Fx_LightSynch,
		Fx_ToRecord,
		Fx_ToSMS,
		Fx_ToSMSCar,
		Fx_Sequence,
		Fx_DataLog,
		Fx_Toggle,
		Fx_Monostable,
		Fx_CarHeating,

	}

	/// <summary>
	/// Numeric values follow the declaration order; inserting a member shifts the ones after it.
	/// </summary>
	public enum Locations : int
	{
		Nothing,
		Building,
		Floor,
		Room,
		Lokation,
		Modul,
		CabinetModule,
		Cabinet,
		Function,
		SubCabinet,
	}

	/// <summary>
	/// Sections of the configuration file; Unknown comes last.
	/// </summary>
	internal enum ParseSection : int
	{
		Global,
		Modules,
		Signals,
		Functions,
		GsmSetup,
		RecordPlay,
		UserInfo,
		TouchScreeen,
		DataLogger,
		WebServer,
		AditionalTags,
		FTPServer,
		FilterInfo,
		Unknown
	}



	public struct SmsNumber
	{
		public int index;
		public string Number;
	}
}
