using System;

namespace RemoteControl
{
    /// <summary>
    /// Extends EventArgs to carry a single control character (the button command).
    /// </summary>
    public class CommandEventArgs : EventArgs
    {
        /// <summary>Control character to transmit.</summary>
        public char charToSend = ' ';

        public CommandEventArgs(char c)
        {
            // This is the only constructor, so the space default is always overwritten.
            charToSend = c;
        }
    }

    /// <summary>
    /// Carries a human-readable status string so the form can display it.
    /// </summary>
    public class StatusEvent : EventArgs
    {
        /// <summary>Human-readable status message.</summary>
        public string status = string.Empty;

        public StatusEvent(string s)
        {
            // No null check is made, so a null argument replaces the string.Empty default and
            // handlers receive a null status.
            status = s;
        }
    }
}
