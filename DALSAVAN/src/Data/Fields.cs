/*
 * Keeps Field objects in an ArrayList and offers two kinds of lookup: by list position (GetField,
 * Remove) and by each field's own Index value (GetFieldByIndex, RemoveByFieldIndex).
 */
using System;
using System.Collections;

namespace DALSAVAN.Data
{
	/// <summary>
	/// Summary description for Fields.
	/// </summary>
	public class Fields
	{
		private ArrayList list = new ArrayList();
		private int count = 0;

		public ArrayList List
		{
			get
			{
				return list;
			}
			set
			{
				list = value;
			}
		}
		public int Count
		{
			get
			{
				return List.Count;
			}
		}
		public bool Add(Field field)
		{
			bool success = true;
			try
			{
				list.Add(field);
			}
			catch
			{
				success = false;
			}
			return success;
		}
		public bool Remove(int Index)
		{
			bool success = true;
			try
			{
				Field feld = (Field) list[Index];
				List.Remove(feld);
			}
			catch
			{
				success = false;
			}
			return success;
		}
		public bool RemoveByFieldIndex(int Index)
		{
			bool success = true;
			try
			{
				// When no field has that Index, Remove receives null, removes nothing, and the
				// method still returns true.
				List.Remove(this.GetFieldByIndex(Index));
			}
			catch
			{
				success = false;
			}
			return success;
		}
		public Field GetField(int Index)
		{
			Field field = null;
			try
			{
				// An out-of-range position is caught and yields null.
				field = (Field) list[Index];
			}
			catch
			{

			}
			return field;
		}
		public Field GetFieldByIndex(int Index)
		{
			Field field = null;
			foreach(Object feld in list)
			{
				Field F = (Field) feld;
				// Returns the first field whose Index matches, or null when none does.
				if(Index == F.Index)
				{
					field = F;
					break;
				}
			}
			return field;
		}
	}
}
