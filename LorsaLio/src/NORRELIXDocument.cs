/*
 * Holds what gets printed: a fixed number of body rows plus one header and one footer row, and the
 * paging state the print-page handler uses. Offset is the index of the next body row to print, and
 * PageNumber counts pages so far.
 */
using System;
using System.Drawing.Printing;

namespace LorsaLio
{
	/// <summary>
	/// Description of NORRELIXDocument.
	/// </summary>
	public class NORRELIXDocument : PrintDocument
	{
		private NORRELIXText[] textrows;

		public NORRELIXText[] TextRows
		{
			get{return textrows;}
			set{textrows = value;}
		}
		
		private NORRELIXText headerrow;

		public NORRELIXText HaederRow
		{
			get{return headerrow;}
			set{headerrow = value;}
		}
	
		private NORRELIXText footerrow;

		public NORRELIXText FooterRow
		{
			get{return footerrow;}
			set{footerrow = value;}
		}
		
		private int pageNumber = 0;
		private int offset = 0;

		internal int PageNumber
		{
			get{return pageNumber;}
			set{pageNumber = value;}
		}
		
		internal int Offset
		{
			get{return offset;}
			set{offset = value;}
		}
		
		public NORRELIXDocument(string anz)
		{
			// anz is parsed as an integer, so "3" gives three row slots, each null until assigned.
			TextRows = new NORRELIXText[Convert.ToInt32(anz)];
			HaederRow = new NORRELIXText();
			FooterRow = new NORRELIXText();
		}
	}
}
