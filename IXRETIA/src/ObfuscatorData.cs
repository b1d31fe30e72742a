/*
 * Holds one static Hashtable, null until something assigns it.
 */
using System.Collections;

internal class ObfuscatorData
{
	internal static Hashtable Table = null;
}
