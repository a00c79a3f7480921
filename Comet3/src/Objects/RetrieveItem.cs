/*
 * Eight retrieve item kinds; SettingsReport is value 0 and so the default.
 */
namespace Comet3.Objects;

public enum RetrieveItem {
	SettingsReport,
	UserData,
	DiagnosticData,
	Alarms,
	FlowStats,
	FiveMinuteFlow,
	ChangeLog,
	EventLog
}
