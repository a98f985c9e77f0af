/*
 * Turns command requests into ExeComCmd event arguments raised to Comm_Command_Irq subscribers,
 * and separately keeps a list of UDP replies from controllers sorted by address. The IssueCommand
 * overloads fill a ComCommand, SendCommand copies its fields into an ExeComCmd, and OnModuleChange
 * invokes the handler chain synchronously on the caller's thread. The event accessors swap the
 * shared delegate field atomically. AddNewUdp grows the reply list, getUpdListString formats it
 * and ClearUdpList replaces it.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Collections.Generic;
using Common;

namespace ZendeZo.Communication
{
    public class ComCommandCenter
    {
        /// <summary>
        /// Snapshot of one command handed to event handlers; its fields are readonly and set only
        /// by the constructor.
        /// </summary>
        public class ExeComCmd : EventArgs
        {
            public readonly int CommandNumber;
            public readonly int Target;
            public readonly bool FileTarget;
            public readonly string CommandString, CommandSourceFile;

            /// <summary>
            /// Parameter order differs from field order: the data string comes second and the
            /// target index third, and OnSDcard lands in FileTarget.
            /// </summary>
            public ExeComCmd(int CmdNumber, string CmdData, int TargetIndex, string SourceFile, bool OnSDcard)
            {
                this.CommandNumber = CmdNumber;
                this.CommandString = CmdData;
                this.CommandSourceFile = SourceFile;
                this.FileTarget = OnSDcard;
                this.Target = TargetIndex;
            }
        }
        
        public class ComCommand
        {
            private int m_command;
            private bool m_TargetDir;
            private string m_Data, m_SourceFile;
            private int m_SelectTarget;
            public int SelectTarget
            {
                get { return m_SelectTarget; }
                set { m_SelectTarget = value; }
            }

            public string SourceFile
            {
                get { return m_SourceFile; }
                set { m_SourceFile = value; }
            }

            public bool TargetDir
            {
                get { return m_TargetDir; }
                set { m_TargetDir = value; }
            }
            public String Data
            {
                get { return m_Data; }
                set { m_Data = value; }
            }
            public int Command
            {
                get { return m_command; }
                set { m_command = value; }
            }

            /// <summary>
            /// Command starts at -1, so a command whose action is never set carries -1 into
            /// ExeComCmd.
            /// </summary>
            public ComCommand()
            {
                Command = -1;
                TargetDir = false;
                Data = null;
                SourceFile = null;
                SelectTarget = 0;
            }

            /// <summary>
            /// Copies from the argument, not from this instance; the receiver's own values are
            /// ignored.
            /// </summary>
            public ComCommand MakeCopy(ComCommand ToCopy)
            {
                ComCommand copyThis = new ComCommand();

                copyThis.Command = ToCopy.Command;
                copyThis.Data = ToCopy.Data;
                copyThis.SourceFile = ToCopy.SourceFile;
                copyThis.TargetDir = ToCopy.TargetDir;
                copyThis.SelectTarget = ToCopy.SelectTarget;
                return copyThis;
            }
        }

        /// <summary>
        /// Re-sorted by address text after every successful add.
        /// </summary>
        List<UdpReplys> m_ListOfUdps = new List<UdpReplys>();

        /// <summary>
        /// Contains relies on default struct equality, so two replies count as duplicates only when
        /// both the description text and the endpoint (address and port) are equal.
        /// </summary>
        public struct UdpReplys
        {
            private string m_ControllerDescription;
            private IPEndPoint m_EndPoint;
            public IPEndPoint EndPoint
            {
                get { return m_EndPoint; }
                set { m_EndPoint = value; }
            }
            public string ControllerDescription
            {
                get { return m_ControllerDescription; }
                set { m_ControllerDescription = value; }
            }
            public UdpReplys(string Text, IPEndPoint Ep)
            {
                m_ControllerDescription = Text;
                m_EndPoint = Ep;
            }
        }

        public delegate void commandDelegate(Object a, ExeComCmd CommandCenter_Command);
        private commandDelegate m_CommandEvent;
        public event commandDelegate Comm_Command_Irq
        {
            add
            {
                commandDelegate handler = m_CommandEvent;
                commandDelegate prev;

                // Reads the field, builds the combined delegate, and installs it only if the field
                // still holds what was read; otherwise it retries, so a concurrent add or remove
                // is not lost.
                do
                {
                    prev = handler;
                    commandDelegate next = (commandDelegate)Delegate.Combine(prev, value);
                    handler = System.Threading.Interlocked.CompareExchange(
                    ref m_CommandEvent, next, prev);
                } while ((object)handler != (object)prev);
            }
            remove
            {
                commandDelegate handler = m_CommandEvent;
                commandDelegate prev;

                do
                {
                    prev = handler;
                    commandDelegate next = (commandDelegate)
                    Delegate.Remove(prev, value);
                    handler = System.Threading.Interlocked.CompareExchange(
                    ref m_CommandEvent, next, prev);
                } while ((object)handler != (object)prev);
            }
        }

        /// <summary>
        /// With no subscribers the command is dropped without any signal to the caller.
        /// </summary>
        public void OnModuleChange(object a, ExeComCmd IrqReason)
        {
            if (m_CommandEvent != null)
            {
                m_CommandEvent(a, IrqReason);
            }
        }

        public void SendCommand(ComCommand Command)
        {            
            // TargetDir becomes FileTarget and SelectTarget becomes Target.
            ExeComCmd TmpComCmd = new ExeComCmd(Command.Command, Command.Data, Command.SelectTarget, Command.SourceFile, Command.TargetDir);
            OnModuleChange(this, TmpComCmd);
        }

        /// <summary>
        /// SelectTarget keeps its default of 0.
        /// </summary>
        public void IssueCommand(ComandList Action, string Data, string SourceFile, bool ForSdCard)
        {
            ComCommand Command = new ComCommand();
            Command.Data = Data;
            Command.Command = (int)Action;
            Command.SourceFile = SourceFile;
            Command.TargetDir = ForSdCard;
            SendCommand(Command);
        }

        /// <summary>
        /// SelectTarget stays 0.
        /// </summary>
        public void IssueCommand(ComandList Action, string Data, bool ForSdCard)
        {
            ComCommand Command = new ComCommand();
            Command.Data = Data;
            Command.Command = (int)Action;
            Command.SourceFile = null;
            Command.TargetDir = ForSdCard;
            SendCommand(Command);
        }

        /// <summary>
        /// Data and SourceFile stay null and TargetDir stays false.
        /// </summary>
        public void IssueCommand(ComandList Action, Int32 Target)
        {
            ComCommand Command = new ComCommand();
            Command.Command = (int)Action;
            Command.SelectTarget = Target;
            SendCommand(Command);
        }
        #region UDP

        public void AddNewUdp(string Text, IPEndPoint Ep)
        {
            // Trimming spaces, CR and LF before the duplicate check makes "Ctrl\r\n" and "Ctrl"
            // match.
            UdpReplys tmp = new UdpReplys(Text.Trim(new char[] { ' ', '\r', '\n' }), Ep);
            if (!m_ListOfUdps.Contains(tmp))
            {

                m_ListOfUdps.Add(tmp);
                this.m_ListOfUdps = OrderedList(m_ListOfUdps);
            }
            
        }

        public void AddNewUdp(string Text, string MAC, String FW, String ipType, IPEndPoint Ep)
        {
            // Normalizes the MAC, e.g. "aa-bb-cc-dd-ee-ff" becomes "AA:BB:CC:DD:EE:FF"; the stored
            // description is then "Text;MAC;FW;ipType".
            String TmpMAC = MAC.Replace('-', ':').ToUpper();
            UdpReplys tmp = new UdpReplys(Text.Trim(new char[] { ' ', '\r', '\n' })
                                        + ";" + TmpMAC 
                                        + ";" + FW 
                                        + ";" + ipType, Ep);
            if (!m_ListOfUdps.Contains(tmp))
            {

                m_ListOfUdps.Add(tmp);
                this.m_ListOfUdps = OrderedList( m_ListOfUdps);
            }
        }
        /// <summary>
        /// Orders the list with various IP addresses
        /// </summary>
        /// <param name="origine">Unordered List</param>
        /// <returns>Ordered List</returns>
        private List<UdpReplys> OrderedList(List<UdpReplys> origine)
        {
            // Sorts in place and returns the same instance, so the caller's assignment keeps the
            // same list; List.Sort is unstable, so entries with equal addresses have no fixed
            // order.
            origine.Sort(CompareEndPointValue);
            return origine;
        }
        /// <summary>
        /// Used for sorting
        /// </summary>
        /// <param name="x">left side of comparison</param>
        /// <param name="y">right side of Comparison</param>
        /// <returns>sort value</returns>
        static int CompareEndPointValue(UdpReplys x, UdpReplys y)
        {     
            return String.Compare(x.EndPoint.Address.ToString(), y.EndPoint.Address.ToString(), true);
        }

        public String[] getUpdListString()
        {
            // With an empty list the result is a one-element array whose element is null, not an
            // empty array.
            var AddressList = new String[1];
            if (m_ListOfUdps.Count > 0)
            {
                AddressList = new String[m_ListOfUdps.Count];

                for (int Index = 0; Index < m_ListOfUdps.Count; Index++)
                {
                    UdpReplys TmpUdpReplySave = m_ListOfUdps[Index];
                    AddressList[Index] = TmpUdpReplySave.EndPoint.Address.ToString() + " : " + TmpUdpReplySave.ControllerDescription;
                }
            }
            return AddressList;
        }

        public void ClearUdpList()
        { 

            // Assigns a fresh list rather than clearing the old one in place.
            this.m_ListOfUdps = new List<UdpReplys>();
        }

        #endregion

    }
}
