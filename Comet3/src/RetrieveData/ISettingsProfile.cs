/*
 * Reads and writes a device's settings as key/value pairs through a command function supplied by
 * the caller; on the write path that function may return null.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Comet3.RetrieveData
{
	// Device Programming Profiles.
	public interface ISettingsProfile
	{
		Task<Dictionary<string, string>> GetSettingsAsync(Func<string, Task<string>> executeCommand);
		Task<bool> SetSettingsAsync(
			Dictionary<string, string> settings,
			Func<string, Task<string?>> executeCommand);
	}
}
