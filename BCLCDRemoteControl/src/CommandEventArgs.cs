using System;

namespace BCLCDRemoteControl
{
    /// <summary>
    /// Event class contains the char to send.
    /// </summary>
    public class CommandEventArgs : EventArgs
    {
        /// <summary>
        /// Sets the char that should be sent out.
        /// </summary>
        public char charToSend = ' ';

        /// <summary>
        /// Constructor.
        /// </summary>
        public CommandEventArgs(char c)
        {
            // The field initializer of a space is always overwritten here, so every instance
            // carries exactly the char passed by the caller.
            charToSend = c;
        }
    }

}
