/*
 * Keeps two line-based configuration files, the DUP file and the SCC file, in step with parameter
 * changes made while the application runs. Callers queue changes through AddParamChangeToQueue on
 * the shared instance. A background thread runs a state machine that loads both files into line
 * lists and takes one change at a time. For each file it builds a replacement line, either from
 * the function object in the global function dictionary or from the queued value, then finds where
 * it goes: the function's FxId line, a parameter token after it, and an optional line offset. Only
 * when both files give a line and a position are both files rewritten whole and reloaded.
 * ToolCofigurationChanged must be called before anything happens, and StopConfigParamUpdats sends
 * the worker back to idle.
 */
using System;
using System.Collections;
using System.Text;
using System.Collections.Generic;
using System.IO;
using Microsoft.VisualBasic;
using System.Threading;
using System.Xml.Serialization;
using System.Net.NetworkInformation;
using SmartHouseController;
using DuplineBasicFunctions;
using DuplineComplexFunctions;
using DuplineInterfacesAndUtils;

namespace ChangeToolSccFile
{
	/// <summary>
	/// Each construction starts its own worker thread, so callers go through Instance to share one
	/// thread, one queue and one pair of lists.
	/// </summary>
	public class ToolConfigChanger
	{
		/// <summary>
		/// States of the worker loop. After ToolCofigurationChanged the path is CreateLists, then
		/// WaitForCmd. For each queued change it then runs ParsingCmd, StoreNewData (only when both
		/// lines were built) and ReloadConfigLists, and returns to WaitForCmd.
		/// </summary>
		private enum MainState
		{
			Idle_State,
			/// <summary>
			/// Entered only through ToolCofigurationChanged; it drops any queued changes before
			/// loading both files.
			/// </summary>
			CreateLists_State,
			WaitForCmd_State,
			ParsingCmd_State,
			StoreNewData_State,
			ReloadConfigLists_State
		}

		/// <summary>
		/// Records which function branch built the current lines; it is reset to UNDEFINED for each
		/// dequeued command and set again by both line builders.
		/// </summary>
		private enum ChangeFunctionType
		{
			UNDEFINED,
			ANALINK,
			TIMER,
			WATCH,
			CALENDAR,
			PID_FUNCTION,
			CARHEATING
		}

		/// <summary>
		/// One queued change. Because it is a struct, the copy passed to a line builder can be
		/// altered without touching m_CurrentParamToChange; the SCC builder relies on this when it
		/// converts a setpoint.
		/// </summary>
		private struct ParamToChange
		{
			/// <summary>
			/// Key into the global function dictionary, and the number matched in each file's FxId=
			/// line.
			/// </summary>
			public uint FxId;
			/// <summary>
			/// Meaning depends on the function type; a value that no branch handles leaves the line
			/// empty, so the command is dropped.
			/// </summary>
			public uint ParamNr;
			/// <summary>
			/// Selects the entry for functions that have several (watch slots, calendar dates) and
			/// feeds the line offset ParamIndex + 1 for those types.
			/// </summary>
			public uint ParamIndex;
			/// <summary>
			/// Written into the files as is for timers, car heating and setpoint functions.
			/// Analink, watch and calendar lines are read back from the function object instead, so
			/// that object must already hold the new value.
			/// </summary>
			public int NewParamValue;
			/// <summary>
			/// Only car heating parameters 10 to 14 use it; an empty string skips that parameter's
			/// own line.
			/// </summary>
			public string NewStringParamValue;
		}

		/// <summary>
		/// Created once, under m_syncObj, by the Instance getter.
		/// </summary>
		private static volatile ToolConfigChanger m_instance = null;
		private static object m_syncObj = new object();
		/// <summary>
		/// Both lists are read from these paths, and the same files are rewritten in place.
		/// </summary>
		private static string m_DupFileToChangePath = "\\NandFlash\\SmartHouse\\SmartHouseConfig_Changed.dup";
		private static string m_SccFileToChangePath = "\\NandFlash\\SmartHouse\\ToolConfig_Changed.Scc";
		/// <summary>
		/// Set by the worker after each step, and also directly by ToolCofigurationChanged and
		/// StopConfigParamUpdats from the caller's thread.
		/// </summary>
		private MainState m_CurrentState = MainState.Idle_State;
		/// <summary>
		/// Checked at the end of every loop pass. While it is true the state is forced back to
		/// Idle, so only ToolCofigurationChanged, which clears it, can restart work.
		/// </summary>
		private volatile bool m_StopRequested = false;
		private System.Threading.Thread m_ChangeSccThread = null;
		/// <summary>
		/// Filled by callers and drained by the worker, one command per WaitForCmd pass; it is also
		/// the lock object both sides use.
		/// </summary>
		private Queue<ParamToChange> m_ChangeCmdQueue = new Queue<ParamToChange>();
		/// <summary>
		/// The command being processed. It stays in place from its dequeue until the next one, and
		/// both search methods read its FxId.
		/// </summary>
		private ParamToChange m_CurrentParamToChange;

		/// <summary>
		/// Lines of the DUP file, trimmed on read, so a rewrite drops leading and trailing spaces
		/// from every line.
		/// </summary>
		private List<string> m_DupFileList = new List<string>();
		/// <summary>
		/// Lines of the SCC file as read, untrimmed, so a rewrite keeps the layout of untouched
		/// lines. The analink and sensor type lookups also read from this list.
		/// </summary>
		private List<string> m_SccFileList = new List<string>();
		/// <summary>
		/// Replacement lines for the current command. An empty string means no line could be built
		/// or placed, and the command then stops before anything is written.
		/// </summary>
		private string m_NewConfLineForDupFile;
		private string m_NewConfLineForSccFile;
		/// <summary>
		/// Start of the line that marks the parameter inside the function's block. The DUP builder
		/// sets it for the DUP search, then the SCC builder overwrites it for the SCC search.
		/// </summary>
		private string m_TokenToSearchFor = "";
		/// <summary>
		/// Offset from the token line to the line to replace; zero means the token line itself. In
		/// the DUP list n means the nth line after the token. The SCC search stores one index less,
		/// so there n means the (n-1)th line after the token.
		/// </summary>
		private uint m_LineNumber = 0;
		private int SCCWriteFileCounter = 0;
		private int DUPWriteFileCounter = 0;
		/// <summary>
		/// List indexes of the lines to replace. The two search methods fill them, and they are
		/// reset to 0 for each command.
		/// </summary>
		private int m_SccListIndexToRewriteFrom = 0;
		private int m_DupListIndexToRewriteFrom = 0;
		private ChangeFunctionType m_FxTypeToChange = ChangeFunctionType.UNDEFINED;
		/// <summary>
		/// Accumulate the car heating RTCReal line across commands 10 to 14 and keep their contents
		/// between commands. They are emptied only by DUP parameter 3 or SCC parameter 0, and
		/// restarted by parameter 10.
		/// </summary>
		private string tmpRTCCarHeatingDup = "";
		private string tmpRTCCarHeatingScc = "";


		// ///////////////////////////////////////////////////////////////////////////
		//  Constructor
		// ///////////////////////////////////////////////////////////////////////////
		public ToolConfigChanger()
		{
			//
			// Start the worker thread
			//
			m_ChangeSccThread = new System.Threading.Thread(ChangeSccFileThread);
			m_ChangeSccThread.Priority = ThreadPriority.Normal;
			// A background thread does not keep the process alive, so the endless loop ends with
			// the application.
			m_ChangeSccThread.IsBackground = true;
			m_ChangeSccThread.Name = "ToolConfigChangerThread";
			// The thread starts in Idle_State and only sleeps until ToolCofigurationChanged moves
			// it on.
			m_ChangeSccThread.Start();
		}


		// ///////////////////////////////////////////////////////////////////////////
		//  Get the single instance for this class declared as a singleton pattern
		// ///////////////////////////////////////////////////////////////////////////
		public static ToolConfigChanger Instance
		{
			get
			{
				// Every call takes the lock, so two threads making the first call cannot both
				// create an instance and start two worker threads.
				lock (m_syncObj) {
					if ((m_instance == null)) {
						m_instance = new ToolConfigChanger();
					}
				}

				return m_instance;
			}
		}


		// ///////////////////////////////////////////////////////////////////////////
		//  Main thread for change SCC2 file
		// ///////////////////////////////////////////////////////////////////////////
		public void ChangeSccFileThread()
		{
			// Runs one state step per pass and never returns. Each pass ends with a 500 ms sleep,
			// so one change takes at least four passes (wait, parse, store, reload), a little over
			// two seconds plus file I/O.
			while (true) {
				switch (m_CurrentState) {
					//
					//  Idle State
					//
					case MainState.Idle_State:
						// Together with the end-of-pass sleep, an idle loop wakes every 1.5
						// seconds.
						System.Threading.Thread.Sleep(1000);
						break;

					//
					//  Create the config file lists
					//
					case MainState.CreateLists_State:
						// Any change queued before this point is discarded.
						lock (m_ChangeCmdQueue) {
							m_ChangeCmdQueue.Clear();
						}
						// A missing or unreadable file leaves its list empty, but the state still
						// advances. Every later search on that empty list fails, so commands are
						// dropped.
						OpenAndReadDupConfigFile();
						System.Threading.Thread.Sleep(0);

						OpenAndReadSccConfigFile();
						m_CurrentState = MainState.WaitForCmd_State;
						break;

					//
					//  Wait for a change command
					//
					case MainState.WaitForCmd_State:
						//
						// If queue is not empty, get the first
						// and create the new config lines for DUP and SCC file
						//
						if (m_ChangeCmdQueue.Count > 0) {
							// Clears the previous command's results. The builders set only the
							// fields their branch needs, so without this a command could inherit
							// an old token, offset or index.
							m_NewConfLineForDupFile = "";
							m_NewConfLineForSccFile = "";
							m_TokenToSearchFor = "";
							m_LineNumber = 0;
							m_DupListIndexToRewriteFrom = 0;
							m_SccListIndexToRewriteFrom = 0;
							m_FxTypeToChange = ChangeFunctionType.UNDEFINED;
							// Queue<T> is not thread-safe, so Enqueue and Dequeue both lock
							// the queue.
							lock (m_ChangeCmdQueue) {
								m_CurrentParamToChange = m_ChangeCmdQueue.Dequeue();
							}
							m_CurrentState = MainState.ParsingCmd_State;
						} else {
							System.Threading.Thread.Sleep(500);
						}
						break;

					//
					//  Create the config file lines to change
					//
					case MainState.ParsingCmd_State:
						// Each search must run right after its own builder, because both builders
						// write the shared token and line offset. For analink the SCC builder also
						// relies on the m_LineNumber value of 1 left by the DUP builder.
						CreateConfigLineForDupFile(m_CurrentParamToChange);
						System.Threading.Thread.Sleep(0);
						SearchDupListForFileOffset();

						System.Threading.Thread.Sleep(0);
						CreateConfigLineForSccFile(m_CurrentParamToChange);
						System.Threading.Thread.Sleep(0);
						SearchSccListForFileOffset();

						// A search empties its line when the function or token is not found.
						// Reaching this test with both lines set means both files have a place to
						// write; otherwise the command is dropped and neither file is touched.
						if (m_NewConfLineForSccFile != "" && m_NewConfLineForDupFile != "") {
							//
							//  Both SCC and DUP lines is valid, update the FM files
							//
							m_CurrentState = MainState.StoreNewData_State;
						} else {
							//
							//  One line was invalid, start over...
							//
							m_CurrentState = MainState.WaitForCmd_State;
						}
						break;

					//
					//  Write the changed config lines to the files
					//
					case MainState.StoreNewData_State:
						// DUP is written first, then SCC. Each write happens only when the new
						// line differs from the one at its index, and a failure in one does not
						// stop the other.
						UpdateDupFile();
						System.Threading.Thread.Sleep(50);

						UpdateSccFile();
						System.Threading.Thread.Sleep(50);

						m_CurrentState = MainState.ReloadConfigLists_State;
						break;

					case MainState.ReloadConfigLists_State:
						//
						//  Reload the config lists
						//
						OpenAndReadDupConfigFile();
						System.Threading.Thread.Sleep(0);

						OpenAndReadSccConfigFile();
						m_CurrentState = MainState.WaitForCmd_State;
						break;

					default:
						//
						//  Shoulden't happen
						//
						m_CurrentState = MainState.Idle_State;
						break;
				}

				// Placed after the switch so that a stop request wins over whatever state the step
				// just chose.
				if (m_StopRequested) {
					m_CurrentState = MainState.Idle_State;
				}

				// Paces every pass, including passes that did work.
				System.Threading.Thread.Sleep(500);
			}
		}


		// ///////////////////////////////////////////////////////////////////////////
		//  Add a parameter change to the queue
		// ///////////////////////////////////////////////////////////////////////////
		public void AddParamChangeToQueue(uint FxId, uint ParamNr, uint ParamIndex, int NewParamValue, string NewStringParamValue)
		{
			// Only queues the change; the worker applies it later, in WaitForCmd. Changes added
			// while idle wait in the queue until the next ToolCofigurationChanged clears it.
			ParamToChange NewParam = new ParamToChange();
			NewParam.FxId = FxId;
			NewParam.ParamNr = ParamNr;
			NewParam.ParamIndex = ParamIndex;
			NewParam.NewParamValue = NewParamValue;
			NewParam.NewStringParamValue = NewStringParamValue;
			lock (m_ChangeCmdQueue) {
				m_ChangeCmdQueue.Enqueue(NewParam);
			}
		}


		// ///////////////////////////////////////////////////////////////////////////
		//  The tool configuration has changed, recreate the config lists
		// ///////////////////////////////////////////////////////////////////////////
		public void ToolCofigurationChanged()
		{
			// Call after the files change on disk. On its next pass the worker reloads both lists
			// and drops queued changes; this also lifts an earlier stop.
			m_StopRequested = false;
			m_CurrentState = MainState.CreateLists_State;
		}


		// ///////////////////////////////////////////////////////////////////////////
		//  Stop the config parameter updates
		// ///////////////////////////////////////////////////////////////////////////
		public void StopConfigParamUpdats()
		{
			// Sets both the flag and the state. The flag keeps the stop in force even if the
			// worker sets another state during the pass in progress.
			m_StopRequested = true;
			m_CurrentState = MainState.Idle_State;
		}


		// ///////////////////////////////////////////////////////////////////////////
		//  Read the DUP config file into the list
		// ///////////////////////////////////////////////////////////////////////////
		private void OpenAndReadDupConfigFile()
		{
			//
			//  Clear the configuration list
			//
			m_DupFileList.Clear();

			// Any exception, such as a missing file, is swallowed. The list then holds the lines
			// read so far, and is empty if the open failed.
			try {
				using (System.IO.FileStream fr = System.IO.File.OpenRead(m_DupFileToChangePath)) {
					using (StreamReader reader = new StreamReader(fr, System.Text.Encoding.UTF8)) {
						String line;
						while ((line = reader.ReadLine()) != null) {
							m_DupFileList.Add(line.Trim());
						}
					}
				}
			}
			catch {
			}
		}


		// ///////////////////////////////////////////////////////////////////////////
		//  Read the SCC config file into the list
		// ///////////////////////////////////////////////////////////////////////////
		private void OpenAndReadSccConfigFile()
		{
			//
			//  Clear the configuration list
			//
			m_SccFileList.Clear();

			try {
				using (System.IO.FileStream fr = System.IO.File.OpenRead(m_SccFileToChangePath)) {
					using (StreamReader reader = new StreamReader(fr, System.Text.Encoding.UTF8)) {
						String line;
						while ((line = reader.ReadLine()) != null) {
							m_SccFileList.Add(line);
						}
						reader.Close();
					}
					fr.Close();
				}
			}
			catch {
			}
		}


		// ///////////////////////////////////////////////////////////////////////////
		//  Create the new config line for the DUP file
		// ///////////////////////////////////////////////////////////////////////////
		private void CreateConfigLineForDupFile(ParamToChange CurrParam)
		{
			// Builds the DUP form of the change and sets the token and line offset that
			// SearchDupListForFileOffset uses. A function type with no branch here leaves the line
			// empty.
			IDuplineFunction Fx;

			string NewConfLine = "";

			try {
				// An unknown FxId makes the dictionary throw. The catch below then empties the
				// line, and the command is dropped.
				Fx = SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[CurrParam.FxId];

				if (Fx is DuplineBasicFunctions.AnalinkTemperature) {
					DuplineBasicFunctions.AnalinkTemperature AnalinkFx = (DuplineBasicFunctions.AnalinkTemperature)Fx;

					// Parameters 0 and 1 both rewrite the whole day-limit line from the function's
					// current values, so the function must already hold the new value. Parameters
					// 2 and 3 rewrite the night line the same way.
					if (CurrParam.ParamNr == 0 || CurrParam.ParamNr == 1)
					{
						// The line is high,low,flag. For example, day high 200, day low 100 and
						// not inverted give 200,100,0 on the line after [LIMIT 1].
						NewConfLine = AnalinkFx.GetDayHighLimitValue().ToString();
						NewConfLine += ",";
						NewConfLine += AnalinkFx.GetDayLowLimitValue().ToString();
						if (AnalinkFx.GetLimitsInvertedState()) {
							NewConfLine += ",1";
						} else {
							NewConfLine += ",0";
						}

						m_TokenToSearchFor = "[LIMIT 1]";
					}
						else
						if (CurrParam.ParamNr == 2)
						{
							NewConfLine = AnalinkFx.GetNightHighLimitValue().ToString();
							NewConfLine += ",";
							NewConfLine += AnalinkFx.GetNightLowLimitValue().ToString();
							if (AnalinkFx.GetLimitsInvertedState()) {
								NewConfLine += ",1";
							} else {
								NewConfLine += ",0";
							}

							m_TokenToSearchFor = "[LIMIT 2]";
						}

					else
					if (CurrParam.ParamNr == 3)
					{
						NewConfLine = AnalinkFx.GetNightHighLimitValue().ToString();
						NewConfLine += ",";
						NewConfLine += AnalinkFx.GetNightLowLimitValue().ToString();
						if (AnalinkFx.GetLimitsInvertedState()) {
							NewConfLine += ",1";
						} else {
							NewConfLine += ",0";
						}

						m_TokenToSearchFor = "[LIMIT 2]";
					}


					// Offset 1: the values sit on the line right after the bracketed token.
					m_LineNumber = 1;
					m_FxTypeToChange = ChangeFunctionType.ANALINK;
				} else if (Fx is DuplineBasicFunctions.TimerFx) {
					if (CurrParam.ParamNr == 0) {
						// The token line itself is replaced (offset 0); for example, value 30
						// gives OnDelay=30.
						NewConfLine = "OnDelay=";
						NewConfLine += CurrParam.NewParamValue.ToString();
						m_TokenToSearchFor = "OnDelay=";

					} else if (CurrParam.ParamNr == 1) {
						NewConfLine = "OffDelay=";
						NewConfLine += CurrParam.NewParamValue.ToString();
						m_TokenToSearchFor = "OffDelay=";
					}

					m_LineNumber = 0;
					m_FxTypeToChange = ChangeFunctionType.TIMER;
				} else if (Fx is DuplineBasicFunctions.Watch) {
					DuplineBasicFunctions.Watch WatchFx = (DuplineBasicFunctions.Watch)Fx;

					if (CurrParam.ParamNr == 0) {
						// The line is hour,minute and the Dow value for slot ParamIndex; slot 0 is
						// the first line after the bracketed token.
						NewConfLine = WatchFx.ModGetNormalOnTimeHour((byte)CurrParam.ParamIndex).ToString();
						NewConfLine += ",";
						NewConfLine += WatchFx.ModGetNormalOnTimeMinute((byte)CurrParam.ParamIndex).ToString();
						NewConfLine += ",";
						NewConfLine += WatchFx.ModGetNormalOnTimeDow((byte)CurrParam.ParamIndex).ToString();
						m_TokenToSearchFor = "[NORMAL ON]";

					} else if (CurrParam.ParamNr == 1) {
						NewConfLine = WatchFx.ModGetNormalOffTimeHour((byte)CurrParam.ParamIndex).ToString();
						NewConfLine += ",";
						NewConfLine += WatchFx.ModGetNormalOffTimeMinute((byte)CurrParam.ParamIndex).ToString();
						NewConfLine += ",";
						NewConfLine += WatchFx.ModGetNormalOffTimeDow((byte)CurrParam.ParamIndex).ToString();
						m_TokenToSearchFor = "[NORMAL OFF]";

					}

					else
						if (CurrParam.ParamNr == 2) {
							NewConfLine = WatchFx.ModGetCalendarOnTimeHour((byte)CurrParam.ParamIndex).ToString();
							NewConfLine += ",";
							NewConfLine += WatchFx.ModGetCalendarOnTimeMinute((byte)CurrParam.ParamIndex).ToString();
							NewConfLine += ",";
							NewConfLine += WatchFx.ModGetCalendarOnTimeDow((byte)CurrParam.ParamIndex).ToString();
							m_TokenToSearchFor = "[CALENDAR ON]";

						}

					else
						if (CurrParam.ParamNr == 3) {
							NewConfLine = WatchFx.ModGetCalendarOffTimeHour((byte)CurrParam.ParamIndex).ToString();
							NewConfLine += ",";
							NewConfLine += WatchFx.ModGetCalendarOffTimeMinute((byte)CurrParam.ParamIndex).ToString();
							NewConfLine += ",";
							NewConfLine += WatchFx.ModGetCalendarOffTimeDow((byte)CurrParam.ParamIndex).ToString();
							m_TokenToSearchFor = "[CALENDAR OFF]";
						}


					// Offset ParamIndex + 1, so slot 2 is the third line after the token.
					m_LineNumber = (CurrParam.ParamIndex + 1);
					m_FxTypeToChange = ChangeFunctionType.WATCH;
				} else if (Fx is DuplineBasicFunctions.Calendar) {
					DuplineBasicFunctions.Calendar CalendarFx = (DuplineBasicFunctions.Calendar)Fx;

					if (CurrParam.ParamNr == 0) {
						// The line is on month,on day,off month,off day for date entry ParamIndex,
						// placed ParamIndex + 1 lines after [DATES].
						NewConfLine = CalendarFx.GetOnDateMonth((byte)CurrParam.ParamIndex).ToString();
						NewConfLine += ",";
						NewConfLine += CalendarFx.GetOnDateDay((byte)CurrParam.ParamIndex).ToString();
						NewConfLine += ",";
						NewConfLine += CalendarFx.GetOffDateMonth((byte)CurrParam.ParamIndex).ToString();
						NewConfLine += ",";
						NewConfLine += CalendarFx.GetOffDateDay((byte)CurrParam.ParamIndex).ToString();
						m_TokenToSearchFor = "[DATES]";

					}

					m_LineNumber = (CurrParam.ParamIndex + 1);
					m_FxTypeToChange = ChangeFunctionType.CALENDAR;
				} else if (Fx is DuplineComplexFunctions.CarHeating) {
					// Numeric settings replace the token line itself, because m_LineNumber keeps
					// the 0 set at dequeue.
					if (CurrParam.ParamNr == 0) {
						NewConfLine = "Setpoint1=";
						NewConfLine += CurrParam.NewParamValue.ToString();
						m_TokenToSearchFor = "Setpoint1=";
					} else if (CurrParam.ParamNr == 1) {
						NewConfLine = "Setpoint2=";
						NewConfLine += CurrParam.NewParamValue.ToString();
						m_TokenToSearchFor = "Setpoint2=";
					}

					else
					if (CurrParam.ParamNr == 2) {
						NewConfLine = "Anticipation1=";
						NewConfLine += CurrParam.NewParamValue.ToString();
						m_TokenToSearchFor = "Anticipation1=";
					} else if (CurrParam.ParamNr == 3) {
						// Parameter 3 also empties the DUP RTCReal accumulator.
						tmpRTCCarHeatingDup = "";
						NewConfLine = "Anticipation2=";
						NewConfLine += CurrParam.NewParamValue.ToString();
						m_TokenToSearchFor = "Anticipation2=";
					}

					else
					if (CurrParam.ParamNr == 10) {
						if (CurrParam.NewStringParamValue != "") {

							// Parameters 10 to 14 build one RTCReal line across five commands.
							// Parameter 10 starts it as RTCReal=v| and 11 to 14 each append v|, so
							// for values a to e the text after 14 is RTCReal=a|b|c|d|e|. Commands
							// 11 to 13 still write their own RTCReal=v line meanwhile.
							NewConfLine = "RTCReal=";
							NewConfLine = NewConfLine + CurrParam.NewStringParamValue.ToString() + "|";
							tmpRTCCarHeatingDup = NewConfLine;

							m_TokenToSearchFor = "RTCReal=";
						}
					}

					else
					if (CurrParam.ParamNr == 11) {
						if (CurrParam.NewStringParamValue != "") {
							NewConfLine = "RTCReal=";
							NewConfLine += CurrParam.NewStringParamValue.ToString();
							tmpRTCCarHeatingDup = tmpRTCCarHeatingDup + CurrParam.NewStringParamValue.ToString() + "|";
							m_TokenToSearchFor = "RTCReal=";
						}
					}

					else
					if (CurrParam.ParamNr == 12) {
						if (CurrParam.NewStringParamValue != "") {
							NewConfLine = "RTCReal=";
							NewConfLine += CurrParam.NewStringParamValue.ToString();
							tmpRTCCarHeatingDup = tmpRTCCarHeatingDup + CurrParam.NewStringParamValue.ToString() + "|";
							m_TokenToSearchFor = "RTCReal=";
						}
					}

					else
					if (CurrParam.ParamNr == 13) {
						if (CurrParam.NewStringParamValue != "") {
							NewConfLine = "RTCReal=";
							NewConfLine += CurrParam.NewStringParamValue.ToString();
							tmpRTCCarHeatingDup = tmpRTCCarHeatingDup + CurrParam.NewStringParamValue.ToString() + "|";
							m_TokenToSearchFor = "RTCReal=";
						}
					}

					else
					if (CurrParam.ParamNr == 14) {
						if (CurrParam.NewStringParamValue != "") {
							NewConfLine = "RTCReal=";
							NewConfLine += CurrParam.NewStringParamValue.ToString();
							tmpRTCCarHeatingDup = tmpRTCCarHeatingDup + CurrParam.NewStringParamValue.ToString() + "|";
							m_TokenToSearchFor = "RTCReal=";
						}
					}

					m_FxTypeToChange = ChangeFunctionType.CARHEATING;

					// After parameter 14 the whole accumulated line is written, even when that
					// command's own string was empty, since this test does not check it.
					if (CurrParam.ParamNr == 14) {
						NewConfLine = tmpRTCCarHeatingDup;
						m_TokenToSearchFor = "RTCReal=";
					}
				} else if (Fx is DuplineComplexFunctions.AnalinkPID || Fx is DuplineComplexFunctions.ElkoDisplay || Fx is DuplineComplexFunctions.TemperatureDisplay) {
					// The raw value goes in unconverted, ParamIndex + 1 lines after the bracketed
					// setpoint token.
					NewConfLine = CurrParam.NewParamValue.ToString();

					//
					//  SetPoint is altered from Gui
					//
					if (CurrParam.ParamNr == 0) {
						m_TokenToSearchFor = "[HEAT SETPOINT]";

					} else if (CurrParam.ParamNr == 1) {
						m_TokenToSearchFor = "[HEAT ES SETPOINT]";
					} else if (CurrParam.ParamNr == 2) {
						m_TokenToSearchFor = "[COOL SETPOINT]";
					} else if (CurrParam.ParamNr == 3) {
						m_TokenToSearchFor = "[COOL ES SETPOINT]";
					}

					m_LineNumber = (CurrParam.ParamIndex) + 1;
					m_FxTypeToChange = ChangeFunctionType.PID_FUNCTION;
				}

				// Also reached for unmatched types or parameters, and then the line is empty.
				m_NewConfLineForDupFile = NewConfLine;
			}
			catch {

				// Any exception, including one from a function getter, empties the line.
				m_NewConfLineForDupFile = "";
			}

		}


		// ///////////////////////////////////////////////////////////////////////////
		//  Create the new config line for the SCC file
		// ///////////////////////////////////////////////////////////////////////////
		private void CreateConfigLineForSccFile(ParamToChange CurrParam)
		{
			IDuplineFunction Fx;

			string NewConfLine = "";


			try {
				// Same lookup as the DUP builder. It runs after the DUP search, and what it sets
				// now drives the SCC search.
				Fx = SmartHouseController.GlobalApplicationConfigClass.m_Global_FunctionDictionary[CurrParam.FxId];

				if (Fx is DuplineBasicFunctions.AnalinkTemperature) {
					DuplineBasicFunctions.AnalinkTemperature AnalinkFx = (DuplineBasicFunctions.AnalinkTemperature)Fx;
					// Range, scale and unit come from the function's block in the SCC list, so
					// that list must be loaded; without them no line is built.
					FunctionInformation AnalinkInformation = GetAnalinkInformationFromSCCFile(((int)CurrParam.FxId));
					// Parameters 2 and 3 are the night limits, the project's Limit-2 line; 0 and 1 the day limits, Limit-1.
					bool Night = CurrParam.ParamNr == 2 || CurrParam.ParamNr == 3;
					string LimitKey = Night ? "Limit-2" : "Limit-1";
					uint HighLimit = Night ? AnalinkFx.GetNightHighLimitValue() : AnalinkFx.GetDayHighLimitValue();
					uint LowLimit = Night ? AnalinkFx.GetNightLowLimitValue() : AnalinkFx.GetDayLowLimitValue();

					if (AnalinkInformation.ValidData) {
						if (AnalinkInformation.Unit == "°C") {
							NewConfLine = LimitKey + "=";
							// Each raw limit becomes a scaled number; GetTemperature_From_Analink
							// shows a worked value. A unit other than the three handled leaves the
							// line empty.
							NewConfLine += GetTemperature_From_Analink(HighLimit, AnalinkInformation.Range_Min, AnalinkInformation.Range_Max).ToString();
							NewConfLine += ",";
							NewConfLine += GetTemperature_From_Analink(LowLimit, AnalinkInformation.Range_Min, AnalinkInformation.Range_Max).ToString();
							if (AnalinkFx.GetLimitsInvertedState()) {
								NewConfLine += ",1";
							} else {
								NewConfLine += ",0";
							}
						}

						if (AnalinkInformation.Unit == "%RH") {
							NewConfLine = LimitKey + "=";
							NewConfLine += GetHumidity_From_Analink(HighLimit, AnalinkInformation.Range_Min, AnalinkInformation.Range_Max).ToString();
							NewConfLine += ",";
							NewConfLine += GetHumidity_From_Analink(LowLimit, AnalinkInformation.Range_Min, AnalinkInformation.Range_Max).ToString();
							if (AnalinkFx.GetLimitsInvertedState()) {
								NewConfLine += ",1";
							} else {
								NewConfLine += ",0";
							}
						}


						if (AnalinkInformation.Unit == "Lux") {
							NewConfLine = LimitKey + "=";
							// Lux also uses the Scale value from the SCC block.
							NewConfLine += GetLux_From_Analink(HighLimit, AnalinkInformation.Range_Min, AnalinkInformation.Range_Max, AnalinkInformation.Scaling).ToString();
							NewConfLine += ",";
							NewConfLine += GetLux_From_Analink(LowLimit, AnalinkInformation.Range_Min, AnalinkInformation.Range_Max, AnalinkInformation.Scaling).ToString();
							if (AnalinkFx.GetLimitsInvertedState()) {
								NewConfLine += ",1";
							} else {
								NewConfLine += ",0";
							}
						}

						// The token has no '=' and this branch does not set m_LineNumber, so the
						// DUP value of 1 remains. With that offset the SCC search lands on the
						// Limit line itself.
						m_TokenToSearchFor = LimitKey;
						m_FxTypeToChange = ChangeFunctionType.ANALINK;
					}
					else
					{
						// NewConfLine is also empty here and is assigned below, so the command is
						// dropped.
						m_NewConfLineForSccFile = "";
					}

				} else if (Fx is DuplineBasicFunctions.TimerFx) {
					if (CurrParam.ParamNr == 0) {
						NewConfLine = "OnDelay=";
						NewConfLine += CurrParam.NewParamValue.ToString();
						m_TokenToSearchFor = "OnDelay=";
						// Offset 0: the token line itself is replaced in the SCC file too.
						m_LineNumber = 0;

					} else if (CurrParam.ParamNr == 1) {
						NewConfLine = "OffDelay=";
						NewConfLine += CurrParam.NewParamValue.ToString();
						m_TokenToSearchFor = "OffDelay=";
						m_LineNumber = 0;
					}

					m_FxTypeToChange = ChangeFunctionType.TIMER;

				} else if (Fx is DuplineBasicFunctions.Watch) {
					DuplineBasicFunctions.Watch WatchFx = (DuplineBasicFunctions.Watch)Fx;

					if (CurrParam.ParamNr == 0) {
						NewConfLine = "NormalOn=";
						NewConfLine += WatchFx.ModGetNormalOnTimeHour((byte)CurrParam.ParamIndex).ToString();
						NewConfLine += ",";
						NewConfLine += WatchFx.ModGetNormalOnTimeMinute((byte)CurrParam.ParamIndex).ToString();
						NewConfLine += ",";
						NewConfLine += WatchFx.ModGetNormalOnTimeDow((byte)CurrParam.ParamIndex).ToString();
						m_TokenToSearchFor = "NormalOn=";
						// Offset ParamIndex + 1 in the SCC list selects the token line for slot 0,
						// and otherwise the line ParamIndex lines after it, because the SCC search
						// stores one index less.
						m_LineNumber = CurrParam.ParamIndex + 1;

					} else if (CurrParam.ParamNr == 1) {
						NewConfLine = "NormalOff=";
						NewConfLine += WatchFx.ModGetNormalOffTimeHour((byte)CurrParam.ParamIndex).ToString();
						NewConfLine += ",";
						NewConfLine += WatchFx.ModGetNormalOffTimeMinute((byte)CurrParam.ParamIndex).ToString();
						NewConfLine += ",";
						NewConfLine += WatchFx.ModGetNormalOffTimeDow((byte)CurrParam.ParamIndex).ToString();
						m_TokenToSearchFor = "NormalOff=";
						m_LineNumber = CurrParam.ParamIndex + 1;

					}

					else
						if (CurrParam.ParamNr == 2) {
							NewConfLine = "CalendarOn=";
							NewConfLine += WatchFx.ModGetCalendarOnTimeHour((byte)CurrParam.ParamIndex).ToString();
							NewConfLine += ",";
							NewConfLine += WatchFx.ModGetCalendarOnTimeMinute((byte)CurrParam.ParamIndex).ToString();
							NewConfLine += ",";
							NewConfLine += WatchFx.ModGetCalendarOnTimeDow((byte)CurrParam.ParamIndex).ToString();
							m_TokenToSearchFor = "CalendarOn=";
							m_LineNumber = CurrParam.ParamIndex + 1;
						}

					else
						if (CurrParam.ParamNr == 3) {
							NewConfLine = "CalendarOff=";
							NewConfLine += WatchFx.ModGetCalendarOffTimeHour((byte)CurrParam.ParamIndex).ToString();
							NewConfLine += ",";
							NewConfLine += WatchFx.ModGetCalendarOffTimeMinute((byte)CurrParam.ParamIndex).ToString();
							NewConfLine += ",";
							NewConfLine += WatchFx.ModGetCalendarOffTimeDow((byte)CurrParam.ParamIndex).ToString();
							m_TokenToSearchFor = "CalendarOff=";
							m_LineNumber = CurrParam.ParamIndex + 1;
						}


					m_FxTypeToChange = ChangeFunctionType.WATCH;
				} else if (Fx is DuplineBasicFunctions.Calendar) {
					DuplineBasicFunctions.Calendar CalenderFx = (DuplineBasicFunctions.Calendar)Fx;

					if (CurrParam.ParamNr == 0) {
						// The line is DateSet=on month,on day,off month,off day. Entry ParamIndex
						// lies ParamIndex lines after the first DateSet line.
						NewConfLine = "DateSet=";
						NewConfLine += CalenderFx.GetOnDateMonth((byte)CurrParam.ParamIndex).ToString();
						NewConfLine += ",";
						NewConfLine += CalenderFx.GetOnDateDay((byte)CurrParam.ParamIndex).ToString();
						NewConfLine += ",";
						NewConfLine += CalenderFx.GetOffDateMonth((byte)CurrParam.ParamIndex).ToString();
						NewConfLine += ",";
						NewConfLine += CalenderFx.GetOffDateDay((byte)CurrParam.ParamIndex).ToString();
						m_TokenToSearchFor = "DateSet=";
						m_LineNumber = CurrParam.ParamIndex + 1;

					}

					m_FxTypeToChange = ChangeFunctionType.CALENDAR;
				} else if (Fx is DuplineComplexFunctions.CarHeating) {
					if (CurrParam.ParamNr == 0) {
						// In the SCC builder it is parameter 0 that empties the RTCReal
						// accumulator.
						tmpRTCCarHeatingScc = "";
						NewConfLine = "Setpoint1=";
						NewConfLine += CurrParam.NewParamValue.ToString();
						m_TokenToSearchFor = "Setpoint1=";
					} else if (CurrParam.ParamNr == 1) {
						NewConfLine = "Setpoint2=";
						NewConfLine += CurrParam.NewParamValue.ToString();
						m_TokenToSearchFor = "Setpoint2=";
					}

					else
					if (CurrParam.ParamNr == 2) {
						NewConfLine = "Anticipation1=";
						NewConfLine += CurrParam.NewParamValue.ToString();
						m_TokenToSearchFor = "Anticipation1=";
					} else if (CurrParam.ParamNr == 3) {
						NewConfLine = "Anticipation2=";
						NewConfLine += CurrParam.NewParamValue.ToString();
						m_TokenToSearchFor = "Anticipation2=";
					}

					else
					if (CurrParam.ParamNr == 10) {
						if (CurrParam.NewStringParamValue != "") {
							NewConfLine = "RTCReal=";
							// Same accumulation as in the DUP builder, except that every
							// intermediate line here already ends with |.
							NewConfLine = NewConfLine + CurrParam.NewStringParamValue.ToString() + "|";
							tmpRTCCarHeatingScc = NewConfLine;

							m_TokenToSearchFor = "RTCReal=";
						}
					}

					else
					if (CurrParam.ParamNr == 11) {
						if (CurrParam.NewStringParamValue != "") {
							NewConfLine = "RTCReal=";
							NewConfLine = NewConfLine + CurrParam.NewStringParamValue.ToString() + "|";
							tmpRTCCarHeatingScc = tmpRTCCarHeatingScc + CurrParam.NewStringParamValue.ToString() + "|";
							m_TokenToSearchFor = "RTCReal=";
						}
					}

					else
					if (CurrParam.ParamNr == 12) {
						if (CurrParam.NewStringParamValue != "") {
							NewConfLine = "RTCReal=";
							NewConfLine = NewConfLine + CurrParam.NewStringParamValue.ToString() + "|";
							tmpRTCCarHeatingScc = tmpRTCCarHeatingScc + CurrParam.NewStringParamValue.ToString() + "|";
							m_TokenToSearchFor = "RTCReal=";
						}
					}

					else
					if (CurrParam.ParamNr == 13) {
						if (CurrParam.NewStringParamValue != "") {
							NewConfLine = "RTCReal=";
							NewConfLine = NewConfLine + CurrParam.NewStringParamValue.ToString() + "|";
							tmpRTCCarHeatingScc = tmpRTCCarHeatingScc + CurrParam.NewStringParamValue.ToString() + "|";
							m_TokenToSearchFor = "RTCReal=";
						}
					}

					else
					if (CurrParam.ParamNr == 14) {
						if (CurrParam.NewStringParamValue != "") {
							NewConfLine = "RTCReal=";
							NewConfLine = NewConfLine + CurrParam.NewStringParamValue.ToString() + "|";
							tmpRTCCarHeatingScc = tmpRTCCarHeatingScc + CurrParam.NewStringParamValue.ToString() + "|";
							m_TokenToSearchFor = "RTCReal=";
						}
					}

					// Unlike the DUP builder, car heating uses offset ParamIndex + 1 here.
					m_LineNumber = CurrParam.ParamIndex + 1;
					m_FxTypeToChange = ChangeFunctionType.CARHEATING;

					// Parameter 14 writes the accumulated line, as in the DUP builder.
					if (CurrParam.ParamNr == 14) {
						NewConfLine = tmpRTCCarHeatingScc;
						m_TokenToSearchFor = "RTCReal=";
					}

				} else if (Fx is DuplineComplexFunctions.AnalinkPID || Fx is DuplineComplexFunctions.ElkoDisplay || Fx is DuplineComplexFunctions.TemperatureDisplay) {
					//
					//  check if sensortype is Analink
					//
					FunctionInformationSensorType SensorType = GetSensorTypeFromSCCFile(((int)CurrParam.FxId));

					//
					//  Convert if analink
					//
					if (SensorType.SensorType == 2) {
						// Sensor type 2 converts the value over a fixed 10 to 35 range: 102 gives
						// 102 * 25 / 255 + 10 = 20.0, then 200. Only the local copy changes, and
						// the DUP line keeps the raw value. If no SensorType line is found, the
						// value stays raw.
						CurrParam.NewParamValue = (int)GetTemperature_From_Analink(CurrParam.NewParamValue, 10, 35);
					}

					if (CurrParam.ParamNr == 0) {
						// The value is written as a plain integer after the key, on the token line
						// itself (offset 0).
						NewConfLine = "Heat_SP=" + CurrParam.NewParamValue;
						m_TokenToSearchFor = "Heat_SP=";

					} else if (CurrParam.ParamNr == 1) {
						NewConfLine = "Heat_SP_ES=" + CurrParam.NewParamValue;
						m_TokenToSearchFor = "Heat_SP_ES=";
					} else if (CurrParam.ParamNr == 2) {
						NewConfLine = "Cool_SP=" + CurrParam.NewParamValue;
						m_TokenToSearchFor = "Cool_SP=";
					} else if (CurrParam.ParamNr == 3) {
						NewConfLine = "Cool_SP_ES=" + CurrParam.NewParamValue;
						m_TokenToSearchFor = "Cool_SP_ES=";
					}

					m_LineNumber = 0;
					m_FxTypeToChange = ChangeFunctionType.PID_FUNCTION;
				}

				m_NewConfLineForSccFile = NewConfLine;
			}
			catch {

				m_NewConfLineForSccFile = "";
			}
		}


		// ///////////////////////////////////////////////////////////////////////////
		//  Find the index of the line to change in the DUP list
		// ///////////////////////////////////////////////////////////////////////////
		private void SearchDupListForFileOffset()
		{
			// Finds the FxId line, then the first later line starting with the token, then counts
			// m_LineNumber lines further on.
			string FunctionSearchToken = "FxId=" + m_CurrentParamToChange.FxId.ToString();
            bool FoundFunction = false;
			bool FoundParam = false;

			int LineCounter = 0;

            m_DupListIndexToRewriteFrom = 0; 
			try {
				for (int i = 0; i < m_DupFileList.Count; i++) {
					if (!FoundFunction) {
						//
						//  waiting for function ID
						//
						if (m_DupFileList[i].StartsWith(FunctionSearchToken)) {
							//
							// Function found
							//
							FoundFunction = true;
						}
					} else {
						//
						//  waiting for param ID
						//
						if (!FoundParam) {
							string TempString = (m_DupFileList[i]).Trim();
							//
							// Look for the correct param token
							//
							if (TempString.StartsWith(m_TokenToSearchFor)) {
								//
								// Param Found
								//
								FoundParam = true;

								//
								//  Check if there is lines between the function ID and the param
								//
								if (m_LineNumber == 0) {
									//
									//  Param is placed directly after function id
									//
									m_DupListIndexToRewriteFrom = i;
									// Setting i past the end ends the loop once the position is
									// known.
									i = m_DupFileList.Count;
								} else {
									// When the target lies after the token, LineCounter is the
									// absolute list index to reach. The loop then keeps scanning
									// until i equals it. If the list ends first, the command is
									// dropped below.
									LineCounter = (int)(m_LineNumber + i);
								}
							}
						}
						//
						//  Waiting for the correct line number
						//
						else {
							//
							//  Line was between function ID and the param
							//
							if (LineCounter == i) {
								//
								//  Line countet is equal the item count
								//  The we have found the correct postition
								//
								m_DupListIndexToRewriteFrom = i;
								i = m_DupFileList.Count;
							}
						}
					}
				}

				//
				//  Did we find the function ID and the param...
				//
				if (!FoundFunction || !FoundParam || (m_LineNumber != 0 && m_DupListIndexToRewriteFrom != LineCounter)) {
					// Empties the line when the function or token was missing, or when the list
					// ended before the counted line. For example, a token at index 40 with offset
					// 3 needs index 43 to exist.
					m_NewConfLineForDupFile = "";
				}
			}
			catch {
			}
		}


		// ///////////////////////////////////////////////////////////////////////////
		//  Find the index of the line to change in the SCC list
		// ///////////////////////////////////////////////////////////////////////////
		private void SearchSccListForFileOffset()
		{
			// Same scan as the DUP search, over the untrimmed SCC list; each line is trimmed only
			// for the token test.
			string FunctionSearchToken = "FxId=" + m_CurrentParamToChange.FxId.ToString();
			bool FoundFunction = false;
			bool FoundParam = false;

			int LineCounter = 0;

            m_SccListIndexToRewriteFrom = 0; 
			try {
				for (int i = 0; i < m_SccFileList.Count; i++) {
					if (!FoundFunction) {
						//
						//  waiting for function ID
						//
						if (m_SccFileList[i].StartsWith(FunctionSearchToken)) {
							//
							// Function found
							//
							FoundFunction = true;
						}
					} else {
						//
						//  waiting for param ID
						//
						if (!FoundParam) {
							string TempString = (m_SccFileList[i]).Trim();
							//
							// Look for the correct param token
							//
							if (TempString.StartsWith(m_TokenToSearchFor)) {
								//
								// Param Found
								//
								FoundParam = true;

								//
								//  Check if there is lines between the function ID and the param
								//
								if (m_LineNumber == 0) {
									//
									//  Param is placed directly after function id
									//
									m_SccListIndexToRewriteFrom = i;
									i = m_SccFileList.Count;
								} else {
									// The stored index is LineCounter - 1, one before the counted
									// line, so offset 1 replaces the token line itself. A token at
									// index 40 with offset 1 gives index 40.
									LineCounter = (int)(m_LineNumber + i);
								}
							}
						}
						//
						//  Waiting for the correct line number
						//
						else {
							//
							//  Line was between function ID and the param
							//
							if (LineCounter == i) {
								//
								//  Line countet is equal the item count
								//  The we have found the correct postition
								//
								m_SccListIndexToRewriteFrom = (i - 1);
								i = m_SccFileList.Count;
							}
						}
					}
				}

				//
				//  Did we find the function ID and the param...
				//
				if (!FoundFunction || !FoundParam) {
					// Only a missing function or token empties the SCC line.
					m_NewConfLineForSccFile = "";
				}
			}
			catch {
			}
		}


		// ///////////////////////////////////////////////////////////////////////////
		//  Write the changed DUP list to the DUP file
		// ///////////////////////////////////////////////////////////////////////////
		private void UpdateDupFile()
		{
			DUPWriteFileCounter++;

			lock (m_DupFileList) {
				try {
					// Nothing is written when the line already holds the new text, so repeating a
					// change costs no write.
					if (m_DupFileList[m_DupListIndexToRewriteFrom] != m_NewConfLineForDupFile) {
                        // Opening the writer truncates the file, and then the whole list is
                        // written back line by line.
                        System.IO.StreamWriter outputFile = new System.IO.StreamWriter(m_DupFileToChangePath);
						m_DupFileList[m_DupListIndexToRewriteFrom] = m_NewConfLineForDupFile;

						List<string> tmpList = m_DupFileList;

						for (int i = System.Convert.ToInt32(0); i < m_DupFileList.Count; i++) {
							outputFile.WriteLine(tmpList[i]);
						}
						outputFile.Flush();
						outputFile.Close();
						tmpList = null;
					}
				}
				catch {
				}
			}
		}


		// ///////////////////////////////////////////////////////////////////////////
		//  Write the changed SCC list to the SCC file
		// ///////////////////////////////////////////////////////////////////////////
		private void UpdateSccFile()
		{
			SCCWriteFileCounter++;

			lock (m_SccFileList) {
				try {
					// Same rewrite as UpdateDupFile, for the SCC list and file; untouched lines
					// keep their original spacing.
					if (m_SccFileList[m_SccListIndexToRewriteFrom] != m_NewConfLineForSccFile) {
                        System.IO.StreamWriter outputFile = new System.IO.StreamWriter(m_SccFileToChangePath);
						m_SccFileList[m_SccListIndexToRewriteFrom] = m_NewConfLineForSccFile;

						List<string> tmpList = m_SccFileList;

						for (int i = System.Convert.ToInt32(0); i < m_SccFileList.Count; i++) {
							outputFile.WriteLine(tmpList[i]);
						}
						outputFile.Flush();
						outputFile.Close();
						tmpList = null;
					}
				}
				catch {
				}
			}
		}


		// ///////////////////////////////////////////////////////////////////////////
		//  Convert from ANALINK to TEM
		// ///////////////////////////////////////////////////////////////////////////
		private double GetTemperature_From_Analink(double analinkvalue, double min, double max)
		{
			// Maps a raw value of 0 to 255 linearly onto min to max, rounds it to half units and
			// multiplies by ten. Raw 128 over 0 to 50 gives 25.098, which rounds to 25.0 and
			// returns 250.
			double valuee = System.Convert.ToDouble((analinkvalue * (max - min) / 255) + min);
			return Analink_Tem_GetHalfDegreePrecision(valuee);
		}


		// ///////////////////////////////////////////////////////////////////////////
		//  Convert from ANALINK to TEM  (HalfDegree)
		// ///////////////////////////////////////////////////////////////////////////
		private double Analink_Tem_GetHalfDegreePrecision(double val)
		{
			double fraction, decimalValue;
			// Floor rather than truncation, so negative values also round to the nearest half:
			// -3.2 floors to -4 with fraction 0.8 and returns -30.
			short intValue = (short)Math.Floor(val);
			// The fraction is the part after the point, measured from the integer below. Example:
			// 22.7 gives intValue 22 and fraction 0.7, which selects 22.5.
			fraction = val - intValue;
			decimalValue = 0;

			// The cut points are 0.25 and 0.75: 0.25 rounds down, 0.26 goes to .5 and 0.76 rounds
			// up.
			if (fraction <= 0.25)
				decimalValue = intValue;
			if (fraction > 0.25 && fraction <= 0.75)
				decimalValue = intValue + 0.5;
			if (fraction > 0.75)
				decimalValue = intValue + 1;

			// Multiplying by ten turns the half step into a whole number; 22.5 gives 225.
			return (decimalValue * 10);
		}


		// ///////////////////////////////////////////////////////////////////////////
		//  Convert from ANALINK to HUM
		// ///////////////////////////////////////////////////////////////////////////
		private double GetHumidity_From_Analink(double analinkvalue, double min, double max)
		{
			// Same linear map as the temperature version; raw 100 over 0 to 100 gives 39.2157,
			// which returns 395.
			double valuee = System.Convert.ToDouble((analinkvalue * (max - min) / 255) + min);
			return Analink_Hum_GetHalfDegreePrecision(valuee);
		}


		// ///////////////////////////////////////////////////////////////////////////
		//  Convert from ANALINK to HUM (HalfDegree)
		// ///////////////////////////////////////////////////////////////////////////
		private double Analink_Hum_GetHalfDegreePrecision(double val)
		{
			double fraction, decimalValue;
			// The fraction is measured from the truncated integer. Example: 45.8 gives intValue 45
			// and fraction 0.8, which selects 46.
			int intValue = (int)val;
			fraction = val - intValue;
			decimalValue = 0;

			// The lower cut point is 0.17 here, so a fraction of 0.2 already rounds to .5.
			if (fraction <= 0.17)
				decimalValue = intValue;
			if (fraction > 0.17 && fraction <= 0.75)
				decimalValue = intValue + 0.5;
			if (fraction > 0.75)
				decimalValue = intValue + 1;

			return (decimalValue * 10);
		}


		// ///////////////////////////////////////////////////////////////////////////
		//  Convert from ANALINK to LUX
		// ///////////////////////////////////////////////////////////////////////////
		private double GetLux_From_Analink(double analinkvalue, double min, double max, double scaling)
		{
			double valuee;

			// Both mappings are logarithmic. The 1 to 100000 range uses a fixed curve; other
			// ranges use the Scale value and multiply by min.
			if (min == 1 && max == 100000) {
				// Raw 125 gives 127 * 3 / 127 = 3, then 10^3 * 0.1 = 100.
				valuee = System.Convert.ToDouble((analinkvalue + 2) * 3 / 127);
				valuee = (Math.Pow(10, valuee)) * 0.1;
				valuee = Math.Round(valuee, 0);
			} else {
				// Raw 255 with scale 3 and min 10 gives 3, then 10^3 * 10 = 10000.
				valuee = System.Convert.ToDouble((analinkvalue) * scaling / 255);
				valuee = Math.Pow(10, valuee) * min;
				valuee = Math.Round(valuee, 0);
			}

			return valuee;

		}


		// ///////////////////////////////////////////////////////////////////////////
		//  Get range, scaling and unit of an ANALINK function from the SCC list
		// ///////////////////////////////////////////////////////////////////////////
		private FunctionInformation GetAnalinkInformationFromSCCFile(int FunctionID)
		{
			// Scans from the function's FxId line for the first RangeMax, RangeMin, Scale and
			// EngUnit lines, in any order, and returns as soon as all four are set.
			bool foundfunction = false;
			bool foundrangemax = false;
			bool foundrangemin = false;
			bool foundscaling = false;
			bool foundengunit = false;

			string RangeMaxToken = "RangeMax";
			string RangeMinToken = "RangeMin";
			string ScaleToken = "Scale";
			string EngUnitToken = "EngUnit";

			string TempString;
			FunctionInformation Ana = new FunctionInformation();
			Ana.ValidData = false;
			string FunctionSearchToken = "FxId=" + FunctionID.ToString();

			try {
				for (int i = 0; i < m_SccFileList.Count; i++) {
					if (!foundfunction) {
						TempString = (m_SccFileList[i]).Trim();
						if (TempString.StartsWith(FunctionSearchToken)) {
							foundfunction = true;
						}
					} else {
						if (!foundrangemax) {
							TempString = (m_SccFileList[i]).Trim();
							if (TempString.StartsWith(RangeMaxToken)) {
								foundrangemax = true;
								// A value that does not convert throws, and the catch returns the
								// information marked invalid.
								Ana.Range_Max = System.Convert.ToInt32(GetValueFromLine(TempString));
							}
						}
						if (!foundrangemin) {
							TempString = (m_SccFileList[i]).Trim();
							if (TempString.StartsWith(RangeMinToken)) {
								foundrangemin = true;
								Ana.Range_Min = System.Convert.ToInt32(GetValueFromLine(TempString));
							}
						}
						if (!foundscaling) {
							TempString = (m_SccFileList[i]).Trim();
							if (TempString.StartsWith(ScaleToken)) {
								foundscaling = true;
								Ana.Scaling = System.Convert.ToInt32(GetValueFromLine(TempString));
							}
						}

						if (!foundengunit) {
							TempString = (m_SccFileList[i]).Trim();
							if (TempString.StartsWith(EngUnitToken)) {
								foundengunit = true;
								Ana.Unit = GetValueFromLine(TempString);
							}
						}

						// ValidData is true only when all four values were found. Reaching the
						// list end first, or a conversion error, returns it false with whatever
						// had been filled.
						if (foundrangemax && foundrangemin && foundscaling && foundengunit) {
							Ana.ValidData = true;
							return Ana;
						}

					}
				}
			}
			catch {
			}

			Ana.ValidData = false;
			return Ana;
		}


		// ///////////////////////////////////////////////////////////////////////////
		//  Get the sensor type of a function from the SCC list
		// ///////////////////////////////////////////////////////////////////////////
		private FunctionInformationSensorType GetSensorTypeFromSCCFile(int FunctionID)
		{
			// Same scan as GetAnalinkInformationFromSCCFile, for the first SensorType line after
			// the FxId line.
			bool foundfunction = false;
			bool foundsensortype = false;

			string SensorTypeToken = "SensorType";

			string TempString;
			FunctionInformationSensorType Ana = new FunctionInformationSensorType();
			Ana.ValidData = false;
			string FunctionSearchToken = "FxId=" + FunctionID.ToString();

			try {
				for (int i = 0; i < m_SccFileList.Count; i++) {
					if (!foundfunction) {
						TempString = (m_SccFileList[i]).Trim();
						if (TempString.StartsWith(FunctionSearchToken)) {
							foundfunction = true;
						}
					} else {
						if (!foundsensortype) {
							TempString = (m_SccFileList[i]).Trim();
							if (TempString.StartsWith(SensorTypeToken)) {
								foundsensortype = true;
								Ana.SensorType = System.Convert.ToInt16(GetValueFromLine(TempString));
							}
						}

						if (foundsensortype) {
							Ana.ValidData = true;
							return Ana;
						}

					}
				}
			}
			catch {
			}

			// Reached when no SensorType line follows the FxId line or its value did not convert;
			// SensorType is then not set here.
			Ana.ValidData = false;
			return Ana;
		}


		// ///////////////////////////////////////////////////////////////////////////
		//  Function for getting a string value from SCC file
		//  Input: "RangeMax=100,0"
		// ///////////////////////////////////////////////////////////////////////////
		private string GetValueFromLine(string input)
		{
			try {
				// Returns the part between the first and second '=', trimmed, so RangeMax=100,0
				// gives 100,0. A line without '=' throws, and an empty string is returned.
				string[] tempstring = input.Split('=');
				return tempstring[1].Trim();
			}
			catch {
				return "";
			}
		}


		/////////////////////////////////////////////////////////////////////////////
		////
		//// Function for setting debugger IP
		/////////////////////////////////////////////////////////////////////////////
		public static bool CheckForDebugSupport()
		{
			// Reads three lines from the debug file into global settings: the debugger
			// destination, its port and the function id to debug.
			bool NewPortOpened = false;

			try {
				// Without the file it returns false and leaves the global settings untouched.
				if (File.Exists("\\NandFlash\\FTPServer\\debug.txt")) {
					System.IO.StreamReader ConfigFile = new System.IO.StreamReader("\\NandFlash\\FTPServer\\debug.txt");
					GlobalApplicationConfigClass.StringDebuggerDestinationIP = ConfigFile.ReadLine();
					// Port and id must parse as integers. If either fails, the method returns
					// false, but values already read stay set.
					GlobalApplicationConfigClass.StringDebuggerDestinationPort = System.Convert.ToInt32(ConfigFile.ReadLine());
					GlobalApplicationConfigClass.FunctionIdToDebug = System.Convert.ToInt32(ConfigFile.ReadLine());
					ConfigFile.Close();
					NewPortOpened = true;
				}
			}
			catch {
				//
				//  Can't open the file
				//  do nothing
				//
				NewPortOpened = false;
			}

			return NewPortOpened;
		}


		/////////////////////////////////////////////////////////////////////////////
		//  Debug functions
		/////////////////////////////////////////////////////////////////////////////
		private void LocalDebug(string str)
		{

		}
	}
}
