/*
 * Three parameterless timer delegates, each matched by an interface method with the same
 * signature. An implementer's OneSecondPast, OneMinutePast or OneHourPast can therefore be
 * subscribed directly.
 */
using SmartHouseController;

namespace SystemTimerEvents
{
    #region Delegates

    public delegate void OneSecondPastHandler();
    public delegate void OneMinutePastHandler();
    public delegate void OneHourPastHandler();
    #endregion

    #region Interfaces

    public interface IMinuteEventInterface
    {
        void OneMinutePast();
    }

    public interface IHourEventInterface
    {
        void OneHourPast();
    }

    public interface ISecondEventInterface
    {
        void OneSecondPast();
    }
    #endregion

}
