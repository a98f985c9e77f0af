using System;
using System.Collections.Generic;
using DuplineInterfacesAndUtils;
using DuplineChannels;
using DuplineBusHandling;
using SmartHouseController;

namespace DuplineComplexFunctions
{
	public class AnalinkPID: IDuplineFunction, IAnalinkInterface, IFunctionEventInterface
	{
		#region Class Variables
		
		private const string m_FunctionName = "Analink PID Function";
		
		private uint m_FunctionID = 0;
		
		// Handles if this function had been run?
		private bool m_HaveIRunThisScan = false;
		private bool m_InputsChanged = true;
		// We are always throwing the event on the first scan
		private bool m_FirstScan = true;
		
		private DuplineBusHandler m_TheBusHandler = null;
		
		// heat output channel list
		private List<DuplineOutputChannel> m_HeatOutChannelList;
		// Cool output channel list
		private List<DuplineOutputChannel> m_CoolOutChannelList;
		
		// Anti freeze used true/false
		private bool m_AntiFreezeUsed = false;
		// Anit freeze temp				
		private byte m_AntiFreezeTemp = 0;
		
		// What setpoint am i useing right now
		private ushort m_CurrUsedSetPoint = 0;
		// heat state
		private bool m_HeatRegulatingOn = false;
		// heat es state false
		private bool m_HeatEsRegulatingOn = false;	
		// cool state
		private bool m_CoolRegulatingOn = false;
		// cool es state
		private bool m_CoolEsRegulatingOn = false;				
		
		// Heat output state changed
		private bool m_HeatOutState = false;
		// Cool output state changed
		private bool m_CoolOutState = false;
		
		// Make regulation
		private bool m_MakePidRegulation = false;
		
		// Variable needed for my PID controller
		private byte m_P_I_Part_Counter = 0;
		private short m_LastError = 0;
		private short m_AccuError = 0;
		
		
		private uint m_AnalinkChannelIn = 0;
		
		// Temperature values
		private ushort m_CurrentAnalinkValue = 0;
		private string m_CurrAnalinkString = "";
		
		// External disable heat vars
		private uint m_ExtenalDisableHeatChannel = 0;
		private bool m_HeatExtDisabled = false;
		private bool m_ExtDisableHeatInverted = false;
		
		// external disable heat Fx vars
		private bool m_HeatExtDisableFxUsed = false;
		private uint m_ExtenalDisableHeatFx = 0;
		private bool m_ExtDisableHeatFxInverted = false;
		
		// External disable Cool vars
		private uint m_ExtenalDisableCoolChannel = 0;
		private bool m_CoolExtDisabled = false;
		private bool m_ExtDisableCoolInverted = false;
		
		// external disable Cool Fx vars
		private bool m_CoolExtDisableFxUsed = false;
		private uint m_ExtenalDisableCoolFx = 0;
		private bool m_ExtDisableCoolFxInverted = false;
		
		// Thermostat disable outputs
		private bool m_CurrentTsHeatDisableInput = false;
		private bool m_CurrentTsCoolDisableInput = false;
		
		// Heat Es Regulating vars
		private bool m_HeatEsTimeUsed = false;
		private bool m_HeatEsTimeInverted = false;		
		private uint m_HeatEsTimeWatchId = 0;
		
		// cool Es Regulating vars
		private bool m_CoolEsTimeUsed = false;
		private bool m_CoolEsTimeInverted = false;		
		private uint m_CoolEsTimeWatchId = 0;
		
		// Sesnor Input lost
		private bool m_SensorInputLost = false;
		// subscribe to sensor timer event
		private bool m_SubscribingSensorLostTimer = false;
		// Heat on cycle time
		private uint m_SensorLostHeatOnCycle = 0;
		// Heat on counter
		private uint m_SensorLostHeatOnCount = 0;
		// Heat off counter
		private uint m_SensorLostHeatOffCount = 0;
		
		// Start external heat setpoint
		private ushort m_StartExtHeatSetPoint = 0;
		// Start external heat setpoint
		private ushort m_StartExtHeatEsSetPoint = 0;
		// Start external cool  setpoint
		private ushort m_StartExtCoolSetPoint = 0;
		// Start external cool setpoint
		private ushort m_StartExtCoolEsSetPoint = 0;
		
		// Do we need to send heat event
		private bool m_HeatOutPutUsed = false;
		// Do we need to send cool event
		private bool m_CoolOutPutUsed = false;
		
		// Current output state
		private bool m_CurrentOutputState = false;
		
		// Function Flag change event
		private FunctionFlagChangedHandler m_FxChangedHandler;
		public event FunctionFlagChangedHandler m_FxChangedEvent
		{
			add{m_FxChangedHandler += value;}
			remove{m_FxChangedHandler -= value;}
		}
		
		public FxFlagEventArgs m_FxSignalArgs = new FxFlagEventArgs();
		
		// Is the function running or have dome some evil stuff
		private bool m_IsThisFunctionInErrorState = false;
		
		#endregion
		
		public AnalinkPID(ref DuplineBusHandler TheBusHandler)
		{
			if(TheBusHandler != null)
			{
				m_TheBusHandler = TheBusHandler;
			}
		}
		
		public void SetFunctionId(uint FunctionID)
		{
			m_FunctionID = FunctionID;
		}
		
		#region Setup functions
		/// <summary>
		/// Set anit frezee end temp
		/// 0 not in use
		/// 1-255 end Temp out
		/// </summary>
		/// <param name="Temperature">
		/// A <see cref="System.Byte"/>
		/// </param>
		public void SetAnitFreezeTemp(byte Temperature)
		{
			// Zero leaves anti-freeze off; no later call sets it off again once a nonzero value is
			// given.
			if(Temperature != 0)
			{
				m_AntiFreezeUsed = true;
				m_AntiFreezeTemp = Temperature;
			}
		}
		/// <summary>
		/// How ofthen is the heat considerdd on... (Cycle)
		/// only used when sensor line diconnected or is shorted
		/// </summary>
		/// <param name="HeatOnCycle">
		/// A <see cref="System.UInt32"/>
		/// </param>
		public void SetDispLostCycle(uint HeatOnCycle)
		{
			// Values above 100 are ignored, keeping the cycle a percentage that the timer uses as
			// (100 - cycle).
			if(HeatOnCycle <= 100)
			{
				m_SensorLostHeatOnCycle = HeatOnCycle;
			}
		}
		/// <summary>
		/// Start heat setpoint
		/// </summary>
		/// <param name="HeatSetPoint">
		/// A <see cref="System.UInt16"/>
		/// </param>
		public void SetStartHeatSetpoint(ushort HeatSetPoint)
		{
			m_StartExtHeatSetPoint = HeatSetPoint;
			// Setting the heat setpoint also selects heating mode; the cool setter does the same
			// for cooling, so the last one called wins until a sensor sample chooses the mode.
			m_HeatRegulatingOn = true;
		}
		/// <summary>
		/// Set start heat Es setpoint
		/// </summary>
		/// <param name="HeatEsSetPoint">
		/// A <see cref="System.UInt16"/>
		/// </param>
		public void SetStartHeatEsSetpoint(ushort HeatEsSetPoint)
		{
			m_StartExtHeatEsSetPoint = HeatEsSetPoint;
		}
		
		/// <summary>
		/// Set start cool setpoint
		/// </summary>
		/// <param name="CoolSetPoint">
		/// A <see cref="System.UInt16"/>
		/// </param>
		public void SetStartCoolSetpoint(ushort CoolSetPoint)
		{
			m_StartExtCoolSetPoint = CoolSetPoint;
			m_CoolRegulatingOn = true;
		}
		/// <summary>
		/// Set start cool Es setpoint
		/// </summary>
		/// <param name="CoolEsSetPoint">
		/// A <see cref="System.UInt16"/>
		/// </param>
		public void SetStartCoolEsSetpoint(ushort CoolEsSetPoint)
		{
			m_StartExtCoolEsSetPoint = CoolEsSetPoint;
		}
		
		/// <summary>
		/// Setup analink channel input.
		/// </summary>
		/// <param name="AnalinkChannelIn">
		/// A <see cref="DuplineInputChannel"/>
		/// </param>
		public void SetAnalinkChannelIn(ref DuplineInputChannel AnalinkChannelIn)
		{
			if(AnalinkChannelIn != null)
			{
				m_AnalinkChannelIn = AnalinkChannelIn.GetChannelAsNumber();
				// subscribe to Analink event from input channel.
				AnalinkChannelIn.m_AnalinkEvent += new AnalinkHandler(AnalinkInputEvent);
				// subscribe to channel event from input channel.
				AnalinkChannelIn.SubscribeToChannelDataEvent();
				// set use of channel as Analink 1m sample
				AnalinkChannelIn.UseChannelAsAnalink();
			}
		}
		
		/// <summary>
		/// Setup heat input for external disable
		/// </summary>
		/// <param name="ExtenalDisableHeatChannel">
		/// A <see cref="DuplineInputChannel"/>
		/// </param>
		/// <param name="InvertEnabled">
		/// A <see cref="System.Boolean"/>
		/// </param>
		public void SetExtenalDisableHeatChannel(ref DuplineInputChannel ExtenalDisableHeatChannel, bool InvertEnabled)
		{
			if(ExtenalDisableHeatChannel != null)
			{
				m_ExtenalDisableHeatChannel = ExtenalDisableHeatChannel.GetChannelAsNumber();
				// do we disable for active high or active low?		
				m_ExtDisableHeatInverted = InvertEnabled;
				// subscribe to short press event from input channel.
				ExtenalDisableHeatChannel.m_ShortPressEvent += new ShortPressHandler(ExtDisableHeatEvent);
				// subscribe to channel event from input channel.
				ExtenalDisableHeatChannel.SubscribeToChannelDataEvent();
				// set use of channel as digital
				ExtenalDisableHeatChannel.UseChannelAsDigital();
			}
		}

				
		/// <summary>
		/// Setup heat input Fx for external disable
		/// </summary>
		/// <param name="ExtenalDisableHeatFxId">
		/// A <see cref="System.UInt32"/>
		/// </param>
		/// <param name="InvertEnabled">
		/// A <see cref="System.Boolean"/>
		/// </param>
		public void SetExtenalDisableHeatFx(uint ExtenalDisableHeatFxId, bool InvertEnabled)
		{
			m_HeatExtDisableFxUsed = true;
			m_ExtenalDisableHeatFx = ExtenalDisableHeatFxId;
			m_ExtDisableHeatFxInverted = InvertEnabled;
		}
		
		/// <summary>
		/// Setup Cool input for external disable
		/// </summary>
		/// <param name="ExtenalDisableCoolChannel">
		/// A <see cref="DuplineInputChannel"/>
		/// </param>
		/// <param name="InvertEnabled">
		/// A <see cref="System.Boolean"/>
		/// </param>
		public void SetExtenalDisableCoolChannel(ref DuplineInputChannel ExtenalDisableCoolChannel, bool InvertEnabled)
		{
			if(ExtenalDisableCoolChannel != null)
			{
				m_ExtenalDisableCoolChannel = ExtenalDisableCoolChannel.GetChannelAsNumber();
				// do we disable for active high or active low?		
				m_ExtDisableCoolInverted = InvertEnabled;
				// subscribe to short press event from input channel.
				ExtenalDisableCoolChannel.m_ShortPressEvent += new ShortPressHandler(ExtDisableCoolEvent);
				// subscribe to channel event from input channel.
				ExtenalDisableCoolChannel.SubscribeToChannelDataEvent();
				// set use of channel as digital		
				ExtenalDisableCoolChannel.UseChannelAsDigital();
			}
		}
		
		/// <summary>
		/// Setup cool input Fx for external disable
		/// </summary>
		/// <param name="ExtenalDisableCoolFxId">
		/// A <see cref="System.UInt32"/>
		/// </param>
		/// <param name="InvertEnabled">
		/// A <see cref="System.Boolean"/>
		/// </param>
		public void SetExtenalDisableCoolFx(uint ExtenalDisableCoolFxId, bool InvertEnabled)
		{
			m_CoolExtDisableFxUsed = true;
			m_ExtenalDisableCoolFx = ExtenalDisableCoolFxId;
			m_ExtDisableCoolFxInverted = InvertEnabled;
		}

		
		/// <summary>
		/// Setup for heat Es regulating 
		/// </summary>
		/// <param name="WatchFunctionId">
		/// A <see cref="System.UInt32"/>
		/// </param>
		/// <param name="InvertEnabled">
		/// A <see cref="System.Boolean"/>
		/// </param>
		public void SetHeatEsTimeWatchId(uint WatchFunctionId, bool InvertEnabled)
		{
			m_HeatEsTimeUsed = true;
			m_HeatEsTimeInverted = InvertEnabled;
			m_HeatEsTimeWatchId = WatchFunctionId;
		}
		
		/// <summary>
		/// Setup for cool Es regulating 
		/// </summary>
		/// <param name="WatchFunctionId">
		/// A <see cref="System.UInt32"/>
		/// </param>
		/// <param name="InvertEnabled">
		/// A <see cref="System.Boolean"/>
		/// </param>
		public void SetCoolEsTimeWatchId(uint WatchFunctionId, bool InvertEnabled)
		{
			m_CoolEsTimeUsed = true;
			m_CoolEsTimeInverted = InvertEnabled;
			m_CoolEsTimeWatchId = WatchFunctionId;
		}

		
		/// <summary>
		/// Population of the output channels, used by the regulator...
		/// can be more than one.
		/// </summary>
		/// <param name="HeatOutput">
		/// A <see cref="DuplineOutputChannel"/>
		/// </param>
		public void AddHeatOutputChannel(ref DuplineOutputChannel HeatOutput)
		{
			if(HeatOutput != null)
			{
				// The list is created on the first non-null output; a null argument leaves the
				// heat output unused.
				if(!m_HeatOutPutUsed)
				{
					m_HeatOutPutUsed = true;
					m_HeatOutChannelList = new List<DuplineOutputChannel>();
				}
				m_HeatOutChannelList.Add(HeatOutput);
			}
		}

		
		/// <summary>
		/// Population of the output channels, used by the regulator...
		/// can be more than one.
		/// </summary>
		/// <param name="CoolOutput">
		/// A <see cref="DuplineOutputChannel"/>
		/// </param>
		public void AddCoolOutputChannel(ref DuplineOutputChannel CoolOutput)
		{
			if(CoolOutput != null)
			{
				if(!m_CoolOutPutUsed)
				{
					m_CoolOutPutUsed = true;
					m_CoolOutChannelList = new List<DuplineOutputChannel>();
				}
				m_CoolOutChannelList.Add(CoolOutput);
			}
		}

		#endregion
		
		#region doing stuff
		
		/// <summary>
		/// Do we run the Function?
		/// </summary>
		public void UpdateFunctionsEvent()
		{
			if(!m_HaveIRunThisScan && !m_IsThisFunctionInErrorState && m_InputsChanged)
			{
				FunctionMain();
			}
		}
		
		/// <summary>
		/// Subscrib to Update FX Flag event and other Fx... used during start up
		/// </summary>
		public void SubscribeToUpdateFxEvent()
		{
			SubscribeToFxFlagEvents();
			if(m_TheBusHandler != null)
			{
				m_TheBusHandler.SubscribeToUpdateFxEvent(this);
			}
		}

		
		/// <summary>
		/// Unsubscrib to Update FX Flag event and other Fx... doing close..
		/// </summary>
		public void UnsubscribeUpdateFxEvent()
		{
			UnsubscribeFromFxFlagEvents();
			if(m_TheBusHandler != null)
			{
				m_TheBusHandler.UnSubscribeFromUpdateFxEvent(this);
			}
		}
		
		/// <summary>
		/// Junk Used with  Fx to subscribe to events for Fx
		/// </summary>
		public void SubscribeToFxFlagEvents()
		{
			// A watched function id not in the global dictionary clears its "used" flag, so the
			// unsubscribe below never indexes a missing key for that entry.
			if(m_HeatExtDisableFxUsed)
			{
				if(GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey(m_ExtenalDisableHeatFx))
				{
					if(GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_ExtenalDisableHeatFx] is IFunctionEventInterface)
					{
						IFunctionEventInterface TempFxFunc = (IFunctionEventInterface)GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_ExtenalDisableHeatFx];
						TempFxFunc.m_FxChangedEvent += new FunctionFlagChangedHandler(ExtDisableHeatFxEvent);
					}
				}
				else
				{
					m_HeatExtDisableFxUsed = false;
				}
			}			
			if(m_CoolExtDisableFxUsed)
			{
				if(GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey(m_ExtenalDisableCoolFx))
				{
					if(GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_ExtenalDisableCoolFx] is IFunctionEventInterface)
					{
						IFunctionEventInterface TempFxFunc = (IFunctionEventInterface)GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_ExtenalDisableCoolFx];
						TempFxFunc.m_FxChangedEvent += new FunctionFlagChangedHandler(ExtDisableCoolFxEvent);
					}
				}
				else
				{
					m_CoolExtDisableFxUsed = false;
				}
			}
			if(m_HeatEsTimeUsed)
			{
				if(GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey(m_HeatEsTimeWatchId))
				{
					if(GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_HeatEsTimeWatchId] is IFunctionEventInterface)
					{
						IFunctionEventInterface TempFunction = (IFunctionEventInterface)GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_HeatEsTimeWatchId];
						TempFunction.m_FxChangedEvent += new FunctionFlagChangedHandler(HeatEsWatchFxEvent);
					}
				}
				else
				{
					m_HeatEsTimeUsed = false;
				}

			}
			if(m_CoolEsTimeUsed)
			{
				if(GlobalApplicationConfigClass.m_Global_FunctionDictionary.ContainsKey(m_CoolEsTimeWatchId))
				{					
					if(GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_CoolEsTimeWatchId] is IFunctionEventInterface)
					{
						IFunctionEventInterface TempFunction = (IFunctionEventInterface)GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_CoolEsTimeWatchId];
						TempFunction.m_FxChangedEvent += new FunctionFlagChangedHandler(CoolEsWatchFxEvent);
					}
				}
				else
				{
					m_CoolEsTimeUsed = false;
				}
			}
		}
		
		/// <summary>
		/// Junk Used to unsubscribe to events for Fx
		/// </summary>
		public void UnsubscribeFromFxFlagEvents()
		{
			// Relies on SubscribeToFxFlagEvents having run first; otherwise a configured id
			// missing from the dictionary would throw on lookup here.
			if(m_HeatExtDisableFxUsed)
			{
				if(GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_ExtenalDisableHeatFx] is IFunctionEventInterface)
				{
					IFunctionEventInterface TempFxFunc = (IFunctionEventInterface)GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_ExtenalDisableHeatFx];
					TempFxFunc.m_FxChangedEvent -= ExtDisableHeatFxEvent;
				}
			}			
			if(m_CoolExtDisableFxUsed)
			{
				if(GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_ExtenalDisableCoolFx] is IFunctionEventInterface)
				{
					IFunctionEventInterface TempFxFunc = (IFunctionEventInterface)GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_ExtenalDisableCoolFx];
					TempFxFunc.m_FxChangedEvent -= ExtDisableCoolFxEvent;
				}
			}
			if(m_HeatEsTimeUsed)
			{
				if(GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_HeatEsTimeWatchId] is IFunctionEventInterface)
				{
					IFunctionEventInterface TempFunction = (IFunctionEventInterface)GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_HeatEsTimeWatchId];
					TempFunction.m_FxChangedEvent -= HeatEsWatchFxEvent;
				}
			}
			if(m_CoolEsTimeUsed)
			{
				if(GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_CoolEsTimeWatchId] is IFunctionEventInterface)
				{
					IFunctionEventInterface TempFunction = (IFunctionEventInterface)GlobalApplicationConfigClass.m_Global_FunctionDictionary[m_CoolEsTimeWatchId];
					TempFunction.m_FxChangedEvent -= CoolEsWatchFxEvent;
				}
			}
		}

		
		/// <summary>
		/// Signal flag have been changed
		/// </summary>
		/// <param name="SubSignal">
		/// A <see cref="System.UInt32"/>
		/// </param>
		/// <param name="NewState">
		/// A <see cref="System.Boolean"/>
		/// </param>
		public void RaiseFxChangedEvent(uint SubSignal, bool NewState)
		{
			if(m_FxChangedHandler != null)
			{
				// populate the Args with information we need to distribute
				m_FxSignalArgs.FxId = m_FunctionID;
				m_FxSignalArgs.SubSignal = SubSignal;
				m_FxSignalArgs.SignalState = NewState;
				// raise the event with the all the information we need.
				m_FxChangedHandler(m_FxSignalArgs);
			}
		}
		
		/// <summary>
		/// That am i set out to do with my life?
		/// </summary>
		public void FunctionMain()
		{
			// Set when the anti-freeze setpoint is in use so heat is written a second time after
			// the disable check, letting anti-freeze override external and thermostat disables.
			bool LastErrorSet = false;
			
			try
			{
				// got to stop this from runing to many time wee have a http server that can 
				// get in to reading some stuff without us noticing, so please leave this here.
				m_HaveIRunThisScan = true;
				m_InputsChanged = false;
				
				// While the sensor is lost no regulation or output writes happen here; heat is
				// driven only by the one-second cycle timer.
				if(!m_SensorInputLost)
				{
				
					// Do we need to make the PID regulator do its stuff?
					if(m_MakePidRegulation)
					{
						// Set the current setpoint value
						m_CurrUsedSetPoint = GetCurrentSetPoint();
						
						// Anti-freeze applies only when the temperature is strictly below its
						// limit; at or above it the normal setpoint is used.
						if(m_AntiFreezeUsed)
						{
							if(m_CurrentAnalinkValue < m_AntiFreezeTemp)
							{
								MakePidCalculation(m_CurrentAnalinkValue, m_AntiFreezeTemp);
								LastErrorSet = true;
							}
							else
							{
								MakePidCalculation(m_CurrentAnalinkValue, m_CurrUsedSetPoint);
							}
						}
						else
						{
							MakePidCalculation(m_CurrentAnalinkValue, m_CurrUsedSetPoint);
						}
						
						m_MakePidRegulation = false;
					}
					// do we have heat
					if(m_HeatOutPutUsed)
					{
						if(m_HeatExtDisabled || m_CurrentTsHeatDisableInput)
						{
							// do nothing heat is disabled
							SetHeatOutputs(false);
						}
						else
						{
							SetHeatOutputs(m_HeatOutState);
						}
						if(LastErrorSet)
						{
							SetHeatOutputs(m_HeatOutState);
						}
					}
					// Do we have cool
					if(m_CoolOutPutUsed)
					{
						if(m_CoolExtDisabled || m_CurrentTsCoolDisableInput)
						{
							// do nothing cool is disabled
							SetCoolOutputs(false);
						}
						else
						{
							SetCoolOutputs(m_CoolOutState);
						}
					}
				}					
				// my output flag have been changed?
				// Or my Input flags?
				if(m_HeatOutState || m_CoolOutState)
				{
					// is my output flag different from what it use to be
					if(!m_CurrentOutputState)					
					{
						// Update my out put flag
						m_CurrentOutputState = true;
						// tell the world
						RaiseFxChangedEvent(0, m_CurrentOutputState);
					}					
				}
				else
				{
					// is my output flag different from what it use to be
					if(m_CurrentOutputState)
					{
						// Update my out put flag
						m_CurrentOutputState = false;
						// tell the world
						RaiseFxChangedEvent(0, m_CurrentOutputState);
					}				
				}
				// do we throw this event?
				if(m_FirstScan)
				{
					RaiseFxChangedEvent(0, m_CurrentOutputState);
					m_FirstScan = false;
				}
			}
			catch
			{
				// Oh god we are dead..
				m_IsThisFunctionInErrorState = true;
			}
		}

		
		/// <summary>
		/// Empty function. No can do.
		/// </summary>
		public void RunFunctionIfNotRunThisScan()
		{
		}
		
		/// <summary>
		/// We are releasing our lock on try us again
		/// </summary>
		public void ClearFunctionRunThisScan()
		{
			m_HaveIRunThisScan = false;
		}
		
		/// <summary>
		/// Empty function. No can do.
		/// </summary>
		public void EnableMasterOverride()
		{
		}
		
		/// <summary>
		/// Empty function. No can do.
		/// </summary>
		public void RunMasterOverrideFunction(uint MasterState)
		{
		}
		
		/// <summary>
		/// Empty function. No can do.
		/// </summary>
		public void DisableMasterOverride()
		{
		}
		#endregion
		
		#region setget functions
		
		/// <summary>
		/// What is my name in real life?
		/// </summary>
		/// <returns>
		/// A <see cref="System.String"/>
		/// </returns>
		public string GetFunctionName()
		{
			return(String.Format("ID: {0} :: Function Type: {1}\r\n", m_FunctionID, m_FunctionName));
		}
		
		/// <summary>
		/// How and what is my config?
		/// </summary>
		/// <returns>
		/// A <see cref="System.String"/>
		/// </returns>
		public string GetFunctionConfig()
		{
			string ReturnString = "";
			try
			{
				ReturnString = GetFunctionName();
				if(m_IsThisFunctionInErrorState)
				{
					ReturnString += "Function State: Error/Disabled \r\n";
				}
			}
			catch
			{
				m_IsThisFunctionInErrorState = true;
				ReturnString = GetFunctionName();
				ReturnString += "Function State: Error/Disabled \r\n";
			}
			return(ReturnString);
		}
		
		/// <summary>
		/// What is my state 4 eyes only there are cost by individual look!!!
		/// </summary>
		/// <returns>
		/// A <see cref="System.String"/>
		/// </returns>
		public string GetFunctionStatusString()
		{
			string ReturnString = "";
			ReturnString += m_FunctionID.ToString();
			ReturnString += ",0,0,";
			if(m_CurrentOutputState)
			{
				ReturnString += "1;";
			}
			else
			{
				ReturnString += "0;";
			}
			return(ReturnString);
		}
		
		/// <summary>
		/// What can you change Mr Function?
		/// </summary>
		/// <param name="ParamNr">
		/// A <see cref="System.Int32"/>
		/// </param>
		/// <param name="ParamIndex">
		/// A <see cref="System.Int32"/>
		/// </param>
		/// <returns>
		/// Well like it or not? Here are what you can change...
		/// A <see cref="System.Int32"/>
		/// </returns>
		public int GetParameterValue(int ParamNr, int ParamIndex)
		{
			int ReturnValue = 0;
			switch(ParamNr)
			{
				case 0:
					ReturnValue = m_StartExtHeatSetPoint;
					break;
				case 1:
					ReturnValue = m_StartExtHeatEsSetPoint;
					break;
				case 2:
					ReturnValue = m_StartExtCoolSetPoint;
					break;
				case 3:
					ReturnValue = m_StartExtCoolEsSetPoint;
					break;
				default:
					ReturnValue = 0;
					break;
			}
			return(ReturnValue);
		}
		
		/// <summary>
		/// Set your Parameter for my function... For real this time...
		/// </summary>
		/// <param name="ParamNr">
		/// A <see cref="System.Int32"/>
		/// </param>
		/// <param name="ParamIndex">
		/// A <see cref="System.Int32"/>
		/// </param>
		/// <param name="NewValue">
		/// A <see cref="System.Int32"/>
		/// </param>
		/// <returns>
		/// A <see cref="System.Boolean"/>
		/// </returns>
		public bool SetParameterValue(int ParamNr, int ParamIndex, int NewValue)
		{
			bool ReturnOk = true;
			switch(ParamNr)
			{					
				case 0:
					m_StartExtHeatSetPoint = (ushort)NewValue;
					break;
				case 1:
					m_StartExtHeatEsSetPoint = (ushort)NewValue;
					break;
				case 2:
					m_StartExtCoolSetPoint = (ushort)NewValue;
					break;
				case 3:
					m_StartExtCoolEsSetPoint = (ushort)NewValue;
					break;
				default:
					ReturnOk = false;
					break;
			}
			return(ReturnOk);
		}

		
		/// <summary>
		/// Not meant for this.
		/// </summary>
		/// <param name="VirtualOutputNumber">
		/// A <see cref="System.UInt32"/>
		/// </param>
		/// <returns>
		/// A <see cref="System.Boolean"/>
		/// </returns>
		public bool GetFunctionVirtualOutput(uint VirtualOutputNumber)
		{
			bool ReturnState = false;
			if(!m_IsThisFunctionInErrorState)
			{
				switch(VirtualOutputNumber)
				{
						// return the output state of the regulator.. heating or cooling
					case 0:
						ReturnState = m_CurrentOutputState;
						break;
						
					default:
						break;
				}
			}
			
			return(ReturnState);
		}

		
		/// <summary>
		/// Meant for fx virtual, but can also take in virtual flag.
		/// </summary>
		/// <param name="InputNr">
		/// A <see cref="System.UInt32"/>
		/// </param>
		/// <param name="NewState">
		/// A <see cref="System.Boolean"/>
		/// </param>
		/// <returns>
		/// A <see cref="System.Boolean"/>
		/// </returns>
		public bool SetFunctionInput(uint InputNr, bool NewState)
		{
			bool ReturnNewState = false;
			
			switch(InputNr)
			{
				case 0:
					m_CurrentTsHeatDisableInput = NewState;
					m_InputsChanged = true;
					ReturnNewState = true;
					break;
				case 1:
					m_CurrentTsCoolDisableInput = NewState;
					m_InputsChanged = true;
					ReturnNewState = true;
					break;
					
				// Any unknown input number clears both thermostat disables, but does not mark
				// inputs changed, so outputs are not rewritten until another input changes.
				default:
					m_CurrentTsHeatDisableInput = false;
					m_CurrentTsCoolDisableInput = false;
					ReturnNewState = false;
					break;
			}
			
			return(ReturnNewState);
		}

		
		/// <summary>
		/// That is my value Mr. Sir... You know like super genious...
		/// </summary>
		/// <param name="FunctionValue">
		/// A <see cref="System.UInt32"/>
		/// </param>
		/// <returns>
		/// A <see cref="System.Int32"/>
		/// </returns>
		public int GetFunctionValues(uint FunctionValue)
		{
			int ReturnValue = 0;
			
			// Values under 256 are reported one higher; at 256 and above, or with the sensor lost,
			// the raw value is returned, e.g. 20 gives 21.
			if(!m_SensorInputLost && m_CurrentAnalinkValue < 256)
			{
				ReturnValue = m_CurrentAnalinkValue + 1;
			}
			else
			{
				ReturnValue = m_CurrentAnalinkValue;
			}
			
			return(ReturnValue);
		}
		
		
		/// <summary>
		/// Set my string please?
		/// </summary>
		/// <param name="ParamNr">
		/// A <see cref="System.Int32"/>
		/// </param>
		/// <param name="ParamIndex">
		/// A <see cref="System.Int32"/>
		/// </param>
		/// <param name="NewValue">
		/// A <see cref="System.String"/>
		/// </param>
		/// <returns>
		/// A <see cref="System.Boolean"/>
		/// </returns>
		public bool SetParameterString(int ParamNr, int ParamIndex, string NewValue)
		{
			return(true);
		}

		
		/// <summary>
		/// Get my string you know my string please...
		/// </summary>
		/// <param name="ParamNr">
		/// A <see cref="System.Int32"/>
		/// </param>
		/// <param name="ParamIndex">
		/// A <see cref="System.Int32"/>
		/// </param>
		/// <returns>
		/// A <see cref="System.String"/>
		/// </returns>
		public string GetParameterString(int ParamNr, int ParamIndex)
		{
			return("");
		}
		
	
		#endregion
		
		#region Events
		
		/// <summary>
		/// Temperature/Humidity Analink event...
		/// </summary>
		/// <param name="Args">
		/// A <see cref="AnalinkEventArgs"/>
		/// </param>
		private void AnalinkInputEvent(AnalinkEventArgs Args)
		{
			m_CurrAnalinkString = Args.m_AnalinkAsString;
			m_CurrentAnalinkValue = Args.m_AnalinkValue;		
			m_SensorInputLost = Args.m_SensorLost;
			// The one-second timer is only subscribed when a heat cycle percentage other than 0 is
			// configured, and the flag keeps it from being added twice.
			if(m_SensorInputLost)
			{
				if(!m_SubscribingSensorLostTimer && m_SensorLostHeatOnCycle != 0)
				{
					GlobalApplicationConfigClass.main_TimerEvents.m_SecondEvent += new SystemTimerEvents.OneSecondPastHandler(SensorLostCycleTimerEvent);
					m_SubscribingSensorLostTimer = true;
				}
				else if(m_SensorLostHeatOnCycle == 0 && m_HeatOutState)
				{
					m_HeatOutState = false;
					SetHeatOutputs(m_HeatOutState);
					m_InputsChanged = true;
				}
			}
			
			if(!m_SensorInputLost)
			{
				if(m_SubscribingSensorLostTimer)
				{
					// Counters are reset on sensor recovery so the next sensor loss starts its
					// cycle with the off phase.
					m_SensorLostHeatOffCount = 0;
					m_SensorLostHeatOnCount = 0;
					GlobalApplicationConfigClass.main_TimerEvents.m_SecondEvent -= SensorLostCycleTimerEvent;
					m_SubscribingSensorLostTimer = false;
				}

				// Mode selection uses the configured start setpoints, not the currently chosen
				// one; above either cool setpoint selects cooling, at or below either heat
				// setpoint selects heating.
				if(m_CurrentAnalinkValue > m_StartExtCoolSetPoint || m_CurrentAnalinkValue > m_StartExtCoolEsSetPoint)
				{
					// Fix to remove jump from different regulator type's (up vs. down).
					m_HeatRegulatingOn = false;
					m_CoolRegulatingOn = true;
				}
			
				// This test runs after the cool test, so if a value satisfies both (overlapping
				// setpoints) heating wins.
				if(m_CurrentAnalinkValue <= m_StartExtHeatSetPoint || m_CurrentAnalinkValue <= m_StartExtHeatEsSetPoint)
				{
					// Fix to remove jump from different regulator type's (up vs. down).
					m_HeatRegulatingOn = true;
					m_CoolRegulatingOn = false;
				}
				
				// MakePidRegulation is used to bypass multi run of 
				// PID if more then one input change in the same scan
				if(m_MakePidRegulation)
				{
					m_MakePidRegulation = false;
				}
				else
				{
					m_MakePidRegulation = true;
					m_InputsChanged = true;
				}
			}
		}
		
		/// <summary>
		/// Input event for external disable of heat output
		/// </summary>
		/// <param name="Args">
		/// A <see cref="DigitalEventArgs"/>
		/// </param>
		private void ExtDisableHeatEvent(DigitalEventArgs Args)
		{
			if(m_ExtDisableHeatInverted)
			{
				if(!Args.m_ChannelState)
				{
					m_HeatExtDisabled = true;
					m_InputsChanged = true;
				}
				else
				{
					m_HeatExtDisabled = false;
					m_InputsChanged = true;
				}
			}		
			else
			{
				if(Args.m_ChannelState)
				{
					m_HeatExtDisabled = true;
					m_InputsChanged = true;
				}
				else
				{
					m_HeatExtDisabled = false;
					m_InputsChanged = true;
				}
			}
		}
		
		/// <summary>
		/// Fx event for external disable of heat output
		/// </summary>
		/// <param name="Args">
		/// A <see cref="FxFlagEventArgs"/>
		/// </param>
		private void ExtDisableHeatFxEvent(FxFlagEventArgs Args)
		{
			if(m_ExtDisableHeatFxInverted)
			{
				if(!Args.SignalState)
				{
					m_HeatExtDisabled = true;
					m_InputsChanged = true;
				}
				else
				{
					m_HeatExtDisabled = false;
					m_InputsChanged = true;
				}
			}
			else
			{
				if(Args.SignalState)
				{
					m_HeatExtDisabled = true;
					m_InputsChanged = true;
				}
				else
				{
					m_HeatExtDisabled = false;
					m_InputsChanged = true;
				}
			}
		}
		
		/// <summary>
		/// Input event for external disable of cool output
		/// </summary>
		/// <param name="Args">
		/// A <see cref="DigitalEventArgs"/>
		/// </param>
		private void ExtDisableCoolEvent(DigitalEventArgs Args)
		{
			if(m_ExtDisableCoolInverted)
			{
				if(!Args.m_ChannelState)
				{
					m_CoolExtDisabled = true;
					m_InputsChanged = true;
				}
				else
				{
					m_CoolExtDisabled = false;
					m_InputsChanged = true;
				}
			}
			else
			{
				if(Args.m_ChannelState)
				{
					m_CoolExtDisabled = true;
					m_InputsChanged = true;
				}
				else
				{
					m_CoolExtDisabled = false;
					m_InputsChanged = true;
				}
			}
		}
		
		/// <summary>
		/// Fx event for external disable of cool output
		/// </summary>
		/// <param name="Args">
		/// A <see cref="FxFlagEventArgs"/>
		/// </param>
		private void ExtDisableCoolFxEvent(FxFlagEventArgs Args)
		{
			if(m_ExtDisableCoolFxInverted)
			{
				if(!Args.SignalState)
				{
					m_CoolExtDisabled = true;
					m_InputsChanged = true;
				}
				else
				{
					m_CoolExtDisabled = false;
					m_InputsChanged = true;
				}
			}
			else
			{
				if(Args.SignalState)
				{
					m_CoolExtDisabled = true;
					m_InputsChanged = true;
				}
				else
				{
					m_CoolExtDisabled = false;
					m_InputsChanged = true;
				}
			}
		}
		
		/// <summary>
		/// Sets economy heating on a true signal, or on a false one when inverted; m_InputsChanged
		/// is only raised on an actual change.
		/// </summary>
		private void HeatEsWatchFxEvent(FxFlagEventArgs Args)
		{
			if(Args.SignalState)
			{
				if(m_HeatEsTimeInverted)
				{
					if(m_HeatEsRegulatingOn)
					{						
						m_InputsChanged = true;
						m_HeatEsRegulatingOn = false;
					}
				}
				else
				{
					if(!m_HeatEsRegulatingOn)
					{						
						m_InputsChanged = true;
						m_HeatEsRegulatingOn = true;
					}
				}				
			}
			else
			{
				if(m_HeatEsTimeInverted)
				{
					if(!m_HeatEsRegulatingOn)
					{						
						m_InputsChanged = true;
						m_HeatEsRegulatingOn = true;
					}
				}
				else
				{
					if(m_HeatEsRegulatingOn)
					{						
						m_InputsChanged = true;
						m_HeatEsRegulatingOn = false;
					}
				}
			}
		}
		
		private void CoolEsWatchFxEvent(FxFlagEventArgs Args)
		{
			if(Args.SignalState)
			{
				if(m_CoolEsTimeInverted)
				{
					if(m_CoolEsRegulatingOn)
					{						
						m_InputsChanged = true;
						m_CoolEsRegulatingOn = false;
					}
				}
				else
				{
					if(!m_CoolEsRegulatingOn)
					{						
						m_InputsChanged = true;
						m_CoolEsRegulatingOn = true;
					}
				}				
			}
			else
			{
				if(m_CoolEsTimeInverted)
				{
					if(!m_CoolEsRegulatingOn)
					{						
						m_InputsChanged = true;
						m_CoolEsRegulatingOn = true;
					}
				}
				else
				{
					if(m_CoolEsRegulatingOn)
					{						
						m_InputsChanged = true;
						m_CoolEsRegulatingOn = false;
					}
				}
			}
		}
		
		/// <summary>
		/// Event used by sensor lost event to simulate heater on-off control
		/// </summary>
		private void SensorLostCycleTimerEvent()
		{
			// Off phase lasts (100 - cycle) + 1 ticks and the on phase lasts cycle ticks, e.g.
			// cycle 30 gives 71 seconds off and 30 seconds on, so the period is 101 ticks.
			if(m_SensorLostHeatOffCount <= (100 - m_SensorLostHeatOnCycle))
			{
				
				// Outputs are only written on a state change, not on every tick.
				if(m_HeatOutState)
				{
					m_HeatOutState = false;
					SetHeatOutputs(m_HeatOutState);
				}
				
				m_SensorLostHeatOffCount++;
			}
			else
			{
				if(!m_HeatOutState)
				{
					m_HeatOutState = true;
					SetHeatOutputs(m_HeatOutState);
				}
				
				m_SensorLostHeatOnCount++;
				
				if(m_SensorLostHeatOnCount >= m_SensorLostHeatOnCycle)
				{
					m_SensorLostHeatOffCount = 0;
					m_SensorLostHeatOnCount = 0;
				}
			}
		}
		#endregion
		
		#region Internal functions
		/// <summary>
		/// A bit of brain wash for uneducated stuff here...
		/// </summary>
		/// <returns>
		/// A <see cref="ushort"/>
		/// </returns>
		private ushort GetCurrentSetPoint()
		{
			ushort ReturnSetPoint = 0;
			
			// Heating takes priority over cooling; with neither mode on the setpoint is 0.
			if(m_HeatRegulatingOn)
			{
				ReturnSetPoint = m_StartExtHeatSetPoint;
				if(m_HeatEsRegulatingOn)
				{
					ReturnSetPoint = m_StartExtHeatEsSetPoint;
				}
			}
			else if(m_CoolRegulatingOn)
			{
				ReturnSetPoint = m_StartExtCoolSetPoint;
				if(m_CoolEsRegulatingOn)
				{
					ReturnSetPoint = m_StartExtCoolEsSetPoint;
				}					
			}		
			
			return(ReturnSetPoint);
		}
		
		/// <summary>
		/// That is my magic code that should make this stuff regulate... 
		/// Warning there will be Math ahead..
		/// My own PID controller....
		/// </summary>
		/// <param name="CurrTemp">
		/// A <see cref="System.UInt16"/>
		/// </param>
		/// <param name="WantedTemp">
		/// A <see cref="System.UInt16"/>
		/// </param>
		private void MakePidCalculation(ushort CurrTemp, ushort WantedTemp)
		{
			short Error = 0;
			
			short ProportionalPart = 0;
			short IntegralPart = 0;
			short DifferentialPart = 0;
			short TotalValue = 0;
			
			// I dont want to calculte I in all scan
			m_P_I_Part_Counter++;
			
			// The difference is computed in int and then narrowed to short, so a gap above 32767
			// wraps before the ±8000 clamp below can act on it.
			Error = (short)(WantedTemp - CurrTemp);
			
			// Anti windup
			if(Error > 8000)
			{
				Error = 8000;
			}
			else if(Error < -8000)
			{
				Error = -8000;
			}
			
			// Calculate Proportional part
			ProportionalPart = (short)(Error  * 5);
			
			if(ProportionalPart > 20000)
			{
				ProportionalPart = 20000;
			}
			else if(ProportionalPart < -20000)
			{
				ProportionalPart = -20000;
			}
			
			// Only calculate on Integral once eavry fourth time
			if(m_P_I_Part_Counter % 4 == 0)
			{
				// Calculate integral part.
				m_AccuError += Error;
				// The accumulated error is kept between calls and divided by 128, e.g. an
				// accumulated 1000 gives an integral part of 7; m_AccuError is a short and its +=
				// is not clamped, so it can wrap.
				IntegralPart = (short)(m_AccuError / 128);
				
				// The integral contribution is limited to ±39 against a proportional part of up to
				// ±20000, so it can only change the heat or cool decision when the proportional
				// part is small.
				if(IntegralPart > 39)
				{
					IntegralPart = 39;
				}
				else if(IntegralPart < -39)
				{
					IntegralPart = -39;
				}
			}
			
			// Only calculate differential once ever 20 time
			if(m_P_I_Part_Counter == 20)
			{
				// Calculate differential output
				DifferentialPart = (short)(Error - m_LastError);
				
				if(DifferentialPart > 4000)
				{
					DifferentialPart = 4000;
				}
				else if(DifferentialPart < -4000)
				{
					DifferentialPart = -4000;
				}
			}
			
			// Stored on every call, so the next differential compares against the immediately
			// previous error.
			m_LastError = Error;
			
			// Add Proportional, Integral, and Differential parts. 
			// Limit the total output to 5000
			TotalValue = (short)((ProportionalPart + IntegralPart + DifferentialPart));
			
			if(TotalValue > 5000)
			{
				TotalValue = 5000;
			}
			else if(TotalValue < -5000)
			{
				TotalValue = -5000;
			}
			
			// Resetting at 20 keeps the counter cycling 1..20 so the modulo and the "== 20" tests
			// keep firing on schedule.
			if(m_P_I_Part_Counter >= 20)
			{
				m_P_I_Part_Counter = 0;
			}
			
			// Only the sign of TotalValue matters: heat switches on for a positive result (below
			// setpoint) and cool for a negative one; turning one on forces the other off so both
			// never run together.
			if(m_HeatRegulatingOn)
			{
				if(TotalValue > 0)
				{
					m_HeatOutState = true;
					m_CoolOutState = false;
				}
				else
				{
					m_HeatOutState = false;
				}
			}
			else if(m_CoolRegulatingOn)
			{
				if(TotalValue < 0)
				{
					m_CoolOutState = true;
					m_HeatOutState = false;
				}
				else
				{
					m_CoolOutState = false;
				}
			}
		}
		
		/// <summary>
		/// Setting the multi outputs for heating.
		/// </summary>
		/// <param name="State">
		/// A <see cref="System.Boolean"/>
		/// </param>
		private void SetHeatOutputs(bool State)
		{
			// A failed write to any output marks the whole function as being in error, and outputs
			// after the failing one in the list are not written.
			try
			{
				if(m_HeatOutChannelList != null)
				{
					foreach(DuplineOutputChannel HeatOutput in m_HeatOutChannelList)
					{
						HeatOutput.SetNewChannelState(State);
					}
				}
			}
			catch
			{
				m_IsThisFunctionInErrorState = true;
			}
		}
		
		/// <summary>
		/// Setting the multi outputs for cooling
		/// </summary>
		/// <param name="State">
		/// A <see cref="System.Boolean"/>
		/// </param>
		private void SetCoolOutputs(bool State)
		{
			try
			{
				if(m_CoolOutChannelList != null)
				{
					foreach(DuplineOutputChannel CoolOutput in m_CoolOutChannelList)
					{
						CoolOutput.SetNewChannelState(State);
					}
				}
			}
			catch
			{
				m_IsThisFunctionInErrorState = true;
			}
		}
		#endregion
		
		#region Debug and Error functions
		/// <summary>
		/// Grab current Analink sample will display on web interface
		/// </summary>
		/// <returns>
		/// A <see cref="System.String"/>
		/// </returns>
		public string GetNewAnalinkChannelValueString()
		{
			string ReturnString = "";
			if(!m_IsThisFunctionInErrorState)
			{
				ReturnString = m_CurrAnalinkString;
			}
			return(ReturnString);
		}
		
		#endregion
	}
}
