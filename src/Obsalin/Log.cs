using System;

namespace Obsalin
{
    /// <summary>
    /// One step of a run, as shown in the log list.
    /// </summary>
    public class Log
    {
        public DateTime Time { get; set; }
        public string Message { get; set; }
    }
}
