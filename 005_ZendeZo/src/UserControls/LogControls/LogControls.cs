/*
 * Delegate types for picking a log entry and for moving to the next or previous entry.
 */
using System.Data.SqlClient;

using ConfigLoader;

namespace ZendeZo.UserControls.LogControls
    {
    public delegate void SelectedLog(LogInformation logData);
    public delegate void SelectNext(object me);
    public delegate void SelectPrevious(object me);
    }
