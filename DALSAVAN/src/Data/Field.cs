/*
 * Describes one column of a table definition: its name, type, size, primary key flag, and an Index
 * used for lookup in Fields.
 */
using System;

namespace DALSAVAN.Data
{
	/// <summary>
	/// Summary description for Field.
	/// </summary>
	public class Field
	{
		private int index = 0;
		private string name = string.Empty;
		private enmTyp typ = enmTyp.Integer;
		private int size = 255;
		private bool isPrimaryKey = false;

		public int Index
		{
			get
			{
				return index;
			}
			set
			{
				index = value;
			}
		}

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		public enmTyp Typ
		{
			get
			{
				return typ;
			}
			set
			{
				typ = value;
			}
		}

		public int Size
		{
			get
			{
				return size;
			}
			set
			{
				// Values outside 1–255 are ignored, and so is any size while Typ is neither String
				// nor Integer, so Typ must be set before Size; the defaults are Integer and 255.
				if(value > 0 && value < 256)
				{
					if(typ == enmTyp.String ||	typ == enmTyp.Integer)
					{
						size = value;
					}
				}
			}
		}
		public bool IsPrimaryKey
		{
			get
			{
				return isPrimaryKey;
			}
			set
			{
				isPrimaryKey = value;
			}
		}
	}
}
