/*
 * Keeps the clock in step with an internet time server through a low-priority background thread.
 * The thread counts five-second ticks in a counter shared with SmartHouseController.Program and
 * calls the NTP sync once the counter passes 8640, about 12 hours. The shared
 * updateInternetDataTime flag holds the counter at zero. A failed sync switches to the other of
 * two servers and moves the counter close to the limit so the retry comes soon.
 */
using System;
using System.Threading;

namespace DateTimeInternetSync
{
   public class Synchronizer
   {
      /// <summary>
      /// Starts as the primary server, and SyncInternetHours swaps it between the two hard-coded
      /// hosts after each failure.
      /// </summary>
      private string TimeServer;
      private Thread m_UpdateTimeThread = null;
      /// <summary>
      /// Prevents a second polling thread from starting; it is set only after Start returns and
      /// cleared before Abort.
      /// </summary>
      private bool AutoUpdateRunning = false;


      public Synchronizer()
      {

         //Our default primary Time Server
         TimeServer = "tick.usno.navy.mil";
      }

      //******************************************************************************
      //Enable auto update of Date and Time from Internet Time Server
      //******************************************************************************
      public void EnableInternetTime(bool NewStatus)
      {

         if (NewStatus == true)
         {
            //Enable auto update
            if (AutoUpdateRunning == false)
            {
               //Start the thread
               m_UpdateTimeThread = new Thread(CheckInternetTime);
               // A background thread, so the endless loop does not keep the process alive at exit.
               m_UpdateTimeThread.IsBackground = true;
               m_UpdateTimeThread.Priority = ThreadPriority.Lowest;
               m_UpdateTimeThread.Name = "Check Internet Time";
               m_UpdateTimeThread.Start();
               AutoUpdateRunning = true;

            }
            else
            {
               //Thread is already running, skip it
            }
         }
         else
         {
            //Disable auto update
            AutoUpdateRunning = false;

            try
            {
               //Terminate thread
               if (m_UpdateTimeThread != null)
               {
                  // Abort is the only way out of the loop in CheckInternetTime, and any exception
                  // thrown here is swallowed.
                  m_UpdateTimeThread.Abort();
                  m_UpdateTimeThread = null;
               }
               else
               {
                  //Thread wasn't running, Skip it
               }
            }
            catch
            {
            }
         }
      }

      //******************************************************************************
      //Thread that updates date and time from internet every 12 hours
      //******************************************************************************
      private void CheckInternetTime()
      {
         while (1 == 1)
         {
            if (SmartHouseController.Program.updateInternetDataTime == false)
            {
               SmartHouseController.Program.prescalerTime = 0x0000;
            }
            Thread.Sleep(5000);
            // The comparison uses the value before the increment, so a counter starting at zero
            // fires the sync on the 8641st five-second tick, about 12 hours.
            if (SmartHouseController.Program.prescalerTime++ >= 8640)
            {
               SmartHouseController.Program.prescalerTime = 0x0000;
               SyncInternetHours();
            }
         }
      }

      //******************************************************************************
      //Update date and time from internet
      //******************************************************************************
      public int SyncInternetHours()
      {
         NTPClient RetVal;
         try
         {

            RetVal = new NTPClient(TimeServer);
            RetVal.Connect(true);

         }
         catch (System.Exception Er)
         {
            Console.WriteLine("ERROR: {0}", Er.Message);
            if (TimeServer.Equals("tick.usno.navy.mil"))
            {
               // 8634 leaves seven ticks, about 35 seconds, before the next attempt against the
               // other server, unless updateInternetDataTime is false and the loop zeroes the
               // counter first.
               SmartHouseController.Program.prescalerTime = 8634;
               TimeServer = "europe.pool.ntp.org";
            }
            else
            {
               SmartHouseController.Program.prescalerTime = 8634;
               TimeServer = "tick.usno.navy.mil";
            }

            return (-1);
         }
         Console.Write(RetVal.ToString());
         return (0);
      }
   }
}
