/*
 * Exposes a fixed bundle version string as a read-only static field.
 */
using UnityEngine;

public static class CurrentBundleVersion
{
	public static readonly string version = "1.0";
	
}
