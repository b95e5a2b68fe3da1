/*
 * Reports an engine boot timeline event to the agent on a thread-pool thread, only when a registry
 * flag enables it, so the caller does not wait on the request.
 */
using BrilaLix.Common;
using System;
using System.Collections.Generic;
using System.Threading;
namespace BrilaLix.Player
{
	internal class EngineStats
	{
		internal static void SendEngineBootTimelineEvent(string eventName)
		{
			if (RegistryManager.Instance.IsTimelineStats4Enabled)
			{
				ThreadPool.QueueUserWorkItem(delegate(object x)
				{
					try
					{
						// The event name travels under the key "event", sent for the current VM
						// name.
						Dictionary<string, string> dictionary = new Dictionary<string, string>();
						dictionary.Add("event", eventName);
						HTTPUtils.SendRequestToAgentAsync("sendEngineTimelineStats", dictionary, MultiInstanceStrings.VmName, 0, null, false, 1, 0);
					}
					catch (Exception ex)
					{
						// Errors are logged and not rethrown, because an exception escaping a
						// thread-pool work item would end the process.
						Logger.Error("Failed in SendEngineBootTimelineEvent. Ex: " + ex.ToString());
					}
				});
			}
		}
	}
}
