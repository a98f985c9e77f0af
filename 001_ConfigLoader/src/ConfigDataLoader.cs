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
		FxForNightSetback,
		// Selections the configurator's signal pickers ask for.
		AllSignalByFiltered,
		Amplifier,
		Analog_DupValues,
		Analog_GetDups,
		Analog_NumbrHold,
		BitFilter,
		ChooseAllInputs,
		ChooseDup_Number_NumberAcc,
		ChooseInputs_Dimmer_NumberAcc,
		ChooseInputs_NoConstant,
		ChooseInputs_NumberAcc,
		ChooseOutputs,
		ChooseTimerTargets,
		Debounce_Filter_NotSet_Number_NumberAcc_timer,
		Digital_Input,
		Digital_Output,
		Find_for_Sms,
		Fnksjon_Output,
		GetInputs,
		GetOutputs,
		HumiditySensorNoHtml,
		InputUnique,
		Input_NotSet,
		LoadShedding,
		LuxSensorNoHtml,
		MethodDup4_Inputs,
		MinusTime,
		MirroredInput,
		NoDuplicate,
		NumberAccepted,
		On_ResetConstant,
		Outdoor_Temp,
		OutputsUnique,
		PWM1_Active_Period,
		PWM1_Fade_Time,
		PWM1_Period_Time,
		PWM2_Active_Period,
		PWM2_Fade_Time,
		PWM2_Period_Time,
		PWM3_Active_Period,
		PWM3_Fade_Time,
		PWM3_Period_Time,
		PWM4_Active_Period,
		PWM4_Fade_Time,
		PWM4_Period_Time,
		PlusTime,
		Protect,
		SetpointOffset,
		StartInputs,
		TempSensorNoHtml,
		ThermostatInput,
		ThermostatNightSetback,
		ThermostatTimeOut,
		Time_TimeConstant,
		TimerOutputs,
		Toggle_Input,
		Toggle_Output,
		Value_TimeConstant,
		WindSensorNoHtml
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
		// Kinds the configurator's touch, SMS and signal pickers ask for.
		AnaLinkOut,
		ChangeView,
		DigitalInput,
		DirectLinks,
		Input,
		READONLY,
		READONLY_NO_BOUND,
		READ_MSG,
		READ_TEMPERATURE_CONTROL,
		READ_THERMOSTAT,
		StatusFunction,
		StatusOutput,
		UpDown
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



	/// <summary>
	/// Direction of a bus channel as the product database gives it (ModuleSignals.IoDirection).
	/// </summary>
	public enum DataDirection : int
	{
		Output = 0,
		Input = 1,
		IO = 2
	}

	/// <summary>
	/// Fx_Signal.Signal_Origin: a bus (external) signal or a function's own signal.
	/// </summary>
	public enum SignalOrigins : int
	{
		External = 0,
		Function = 1
	}

	/// <summary>
	/// Fx_Signal.FxSubSignal: the function's outputs that have their own name suffix.
	/// </summary>
	public enum SubSignals : int
	{
		Output1 = 1,
		Output2 = 2,
		Output3 = 3,
		Output4 = 4
	}

	/// <summary>
	/// Fx_Signal.Inverted.
	/// </summary>
	public enum InvertMode : int
	{
		NotInverted = 0,
	}

	/// <summary>
	/// Header keys of one function entry; distinct bits, because the parser sums them.
	/// </summary>
	public enum Check : int
	{
		Fx_Type = 1,
		Fx_Id = 2,
		Fx_Name = 4,
		Fx_UsedRefs = 8
	}

	public enum ParseChecks : int
	{
		ParseComplete = 16
	}

	public class ThermostatEnums
	{
		/// <summary>
		/// Operating mode sent to the controller: 0 = heat, 1 = heat + A/F, 2 = cool, 3 = both,
		/// 4 = both + A/F.
		/// </summary>
		public enum ThermMode_e : int
		{
			OPUS_HEAT = 0,
			OPUS_HAF = 1,
			OPUS_HC = 3,
			OPUS_HCAF = 4
		}
	}

	public struct SmsNumber
	{
		public int index;
		public string Number;
	}
}
