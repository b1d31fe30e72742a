/*
 * Describes one printed row: its text, alignment, font and column layout. ColumnSize lists column
 * widths separated by SpliterChar. A single value, such as the default "100", prints the row as
 * plain wrapped text. Several values print it as columns, where each value n is read as the
 * fraction 0.n of the margin width, so "25" is a quarter.
 */
using System.Drawing;

namespace LorsaLio
{
	public enum enmPos
	{
		left,
		center,
		right
	}
	
	public enum enmType
	{
		header,
		textbody,
		footer
	}
	
	/// <summary>
	/// Printing text row class
	/// </summary>
	/// <seealso cref="System.Drawing.Printing"/>
	public class NORRELIXText
	{
		private char spliterChar = '|';
		
		public char SpliterChar
		{
			get{return spliterChar;}
			set{spliterChar = value;}
		}

		
		private string text;

		public string Text
		{
			get{return text;}
			set{text = value;}
		}
		
		private enmPos pos = enmPos.left;

		public enmPos Pos
		{
			get{return pos;}
			set{pos = value;}
		}

		private string fontFamilyName = "Arial";

		private int fontSize = 10;
		private Font font;

		/// <summary>
		/// The first read with no font set creates Arial 10, and later reads reuse it.
		/// </summary>
		public Font Font
		{
			get{
				if (font != null)
					return font;
				return font = new Font(fontFamilyName, fontSize);
			}
			set{font = value;}
		}

		private enmType type = enmType.textbody;

		public enmType Type
		{
			get{return type;}
			set{type = value;}
		}

		private string columnSize = "100";

		public string ColumnSize
		{
			get{return columnSize;}
			set{columnSize = value;}
		}
		
		/// <summary>
		/// Holds one alignment mark per column, split by SpliterChar: "^" centres that column, and
		/// any other non-empty mark right-aligns it.
		/// </summary>
		private string columnPos="";

		public string ColumnPos
		{
			get{return columnPos;}
			set{columnPos = value;}
		}
		
	}
}
