/*
 * Builds commands for a BAM-1020 model where most items are chosen by "6|n" strings, while
 * diagnostics need an ESC-prefixed unlock followed by an ESC-prefixed PR command, joined by "|".
 * SendWithoutTerminator lets the caller choose per command whether to add a line terminator, based
 * only on the command's first character.
 */
namespace Comet3.RetrieveData.Profiles
{
    using Comet3.Objects;
    using System;

    public sealed class BAM1020Gen2RetrieveProfile : IUnterminatedCommandProfile
    {
        /// <summary>
        /// Commands that start with ESC are sent with a line terminator; all other commands,
        /// including the "6|n" menu sequences, are sent without one.
        /// </summary>
        private const char Esc = '\x1B';
        /// <summary>
        /// FactoryUnlock leads every DiagnosticData command, so those commands are the only ones
        /// here whose first character is ESC.
        /// </summary>
        private static readonly string FactoryUnlock = Esc + "PW 7111";
        private static readonly string Diagnostics = Esc + "PR 4";

        public bool SupportsItem(RetrieveItem item) =>
            item == RetrieveItem.SettingsReport ||
            item == RetrieveItem.UserData ||
            item == RetrieveItem.DiagnosticData ||
            item == RetrieveItem.Alarms ||
            item == RetrieveItem.FlowStats ||
            item == RetrieveItem.FiveMinuteFlow;

        /// <summary>
        /// An empty command counts as unterminated, and the length check keeps command[0] from
        /// throwing on empty input.
        /// </summary>
        public bool SendWithoutTerminator(RetrieveItem item, string command) =>
            command.Length <= 0 || command[0] != Esc;

        /// <summary>
        /// FlowStats and FiveMinuteFlow offer only All and New, so Last and FromDate fall back to
        /// All, and UserData Last sends "6|4" with no count. For DiagnosticData Last with
        /// CountOrHours 10, the result is the unlock string, "|", the diagnostic command and " 10".
        /// </summary>
        public string BuildCommand(RetrieveRequest request, RetrieveItem item) => item switch
        {
            RetrieveItem.SettingsReport => "4",
            RetrieveItem.UserData => request.Mode switch
            {
                RetrieveMode.All => "6|2",
                RetrieveMode.New => "6|3",
                RetrieveMode.Last => "6|4",
                RetrieveMode.FromDate => "6|2",
                _ => "6|2"
            },
            RetrieveItem.FlowStats => request.Mode switch
            {
                RetrieveMode.All => "6|5",
                RetrieveMode.New => "6|6",
                _ => "6|5"
            },
            RetrieveItem.FiveMinuteFlow => request.Mode switch
            {
                RetrieveMode.All => "6|7",
                RetrieveMode.New => "6|8",
                _ => "6|7"
            },
            RetrieveItem.Alarms => "6|9",
            RetrieveItem.DiagnosticData => request.Mode switch
            {
                RetrieveMode.New => FactoryUnlock + "|" + Diagnostics + " -1",
                RetrieveMode.Last => $"{FactoryUnlock}|{Diagnostics} {request.CountOrHours}",
                _ => FactoryUnlock + "|" + Diagnostics
            },
            _ => throw new InvalidOperationException($"Unsupported retrieve item: {item}")
        };
    }
}
