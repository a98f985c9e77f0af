using System.Threading;

namespace SystemTimerEvents
{
    /// <summary>
    /// Raises m_SecondEvent once a second on a timer thread while the object is alive.
    /// </summary>
    public class SystemTimerEventsClass
    {
        public event OneSecondPastHandler m_SecondEvent;

        private Timer m_SecondTimer;

        public SystemTimerEventsClass()
        {
            m_SecondTimer = new Timer(OnSecondTimer, null, 1000, 1000);
        }

        private void OnSecondTimer(object State)
        {
            OneSecondPastHandler Handler = m_SecondEvent;
            if (Handler != null)
            {
                Handler();
            }
        }
    }
}
