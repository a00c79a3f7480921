using System;

namespace BCLCDRemoteControl
{
    /// <summary>
    /// Event class contains the updated status.
    /// </summary>
    public class StatusEvent : EventArgs
    {
        /// <summary>
        /// Sets the status text.
        /// </summary>
        public string status = "";

        /// <summary>
        /// Constructor.
        /// </summary>
        public StatusEvent(string s)
        {
            // Null is stored as given, replacing the empty-string default, so handlers should not
            // assume status is non-null.
            status = s;
        }
    }
}
