/*
 * Logging contract with four severity methods, each taking one plain message string.
 */
using System;

namespace Connected.Core.Helpers
{
	/// <summary>
	/// Logger interface.
	/// </summary>
	public interface ILogger
	{
		void Debug(String message);
		void Error(String message);
		void Warn(String message);
		void Info(String message);
	}
}
