/*
 * Collects the wrapped lines of one column, each with its x and y, so the column printer can draw
 * them after wrapping is done.
 */
using System.Drawing;

namespace LorsaLio
{
	/// <summary>
	/// Description of NORRELIXToPrintedRows.
	/// </summary>
	public class NORRELIXToPrintedRows
	{
		private Font columnFont;
		private int columnId = 0;
		private string[] columnTextRow = new string[1];
		
		private float[] columnY = new float[1];
		private float[] columnX = new float[1];

		private enmPos columnAligan = enmPos.left;
		
		public NORRELIXToPrintedRows()
		{
		}
		
		/// <summary>
		/// Each line takes at least one character, so a 12-character text gets 12 slots. If it
		/// wraps into 3 lines, the other 9 text entries stay null.
		/// </summary>
		public NORRELIXToPrintedRows(int neededTextRows)
		{
			columnTextRow = new string[neededTextRows];
			
			columnY = new float[neededTextRows];
			columnX = new float[neededTextRows];
		}
		
		public int ColumnId
		{
			get{return columnId;}
			set{columnId = value;}
		}

		public string[] ColumnTextRow
		{
			get{return columnTextRow;}
			set{columnTextRow = value;}
		}
			
		public float[] ColumnY
		{
			get{return columnY;}
			set{columnY = value;}
		}
		
		public float[] ColumnX
		{
			get{return columnX;}
			set{columnX = value;}
		}
		
		public enmPos ColumnAligan
		{
			get{return columnAligan;}
			set{columnAligan=value;}
		}
		
		/// <summary>
		/// The first read with no font set creates Arial 10 and keeps it.
		/// </summary>
		public Font ColumnFont
		{
			get{
				if (columnFont != null)
					return columnFont;
				return columnFont =  new Font("Arial", 10);
			}
			set{columnFont = value;}
		}
	}
}
