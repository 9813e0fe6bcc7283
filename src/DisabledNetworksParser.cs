/*
 * Splits a comma-separated list of network names into its raw entries.
 */
using System;

public static class DisabledNetworksParser
{
	public static string[] Parse(string disabledNetworks)
	{
		// Empty entries are kept: "a,,b" gives three items and "" gives one.
		return disabledNetworks.Split(new[] { "," }, StringSplitOptions.None);
	}
}
