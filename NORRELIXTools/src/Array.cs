using System;

namespace NORRELIXTools
{
	/// <summary>
	/// Hilfsfunktionen für Arrays.
	/// </summary>
	public class Array
	{
		/// <summary>
		/// Liefert ein neues Array ohne das Element an der Stelle index.
		/// </summary>
		public string[] Remove(string[] array, int index)
		{
			string[] result = new string[array.Length - 1];
			System.Array.Copy(array, 0, result, 0, index);
			System.Array.Copy(array, index + 1, result, index, array.Length - index - 1);
			return result;
		}
	}
}
