using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;

namespace LorsaLio
{
	public class NORRELIXMultiPagePrint
	{
		/// <summary>
		/// One args instance is reused for every report, so a handler sees the latest exception
		/// only while it runs.
		/// </summary>
		private ExceptionArgs args = new ExceptionArgs();
		private TraceHandler traceHandler;
		public delegate void TraceHandler(ExceptionArgs ex);
		public event TraceHandler OnTraceHandler
		{
			add { traceHandler += value; }
			remove { traceHandler -= value; }
		}
		
		private NORRELIXDocument doc;
		
		public NORRELIXDocument Doc
		{
			get{
				return doc;
			}
			set{
				doc = value;
			}
		}
		
		private PrintPreviewDialog dlgPreview = new PrintPreviewDialog();
		private float x=0,y=0;
		/// <summary>
		/// The full text of each row that is being printed in pieces, put back once its last piece
		/// is printed, so a later preview or print shows the whole row again.
		/// </summary>
		private Hashtable orgTexts = new Hashtable();
		
		public NORRELIXMultiPagePrint() {
			}
		
		/// <summary>
		/// The handler is removed before it is added, so showing the dialogs several times never
		/// attaches it twice.
		/// </summary>
		private void Printing() {
			this.doc.PrintPage -= 
				new PrintPageEventHandler(this.OnPrintPage);
			this.doc.PrintPage += 
				new PrintPageEventHandler(this.OnPrintPage);
		}
	
		public Font ShowFontDialog(){
			FontDialog dlgfont = new FontDialog();
			try {
				dlgfont.ShowDialog();
			} catch (Exception ex) {
				args.Ex=ex;
				if (traceHandler != null) traceHandler(args);
			}
			// The dialog's Font is returned even when the dialog is cancelled.
			return dlgfont.Font;
		}
		
		public void ShowPrint(){
			Printing();
			try { 
				// a preview the user closed is disposed, so a new one is shown
				if (dlgPreview.IsDisposed)
					dlgPreview = new PrintPreviewDialog();
				// appication icon
				dlgPreview.Icon = new System.Drawing.Icon(Assembly.GetExecutingAssembly().GetManifestResourceStream("LorsaLio.img.show.ico"));
				dlgPreview.Document = doc;
				dlgPreview.Show();
			}
			catch (Exception ex) {
				args.Ex=ex;
				if (traceHandler != null) traceHandler(args);
			}
		}
		
		public void Print() {
			Printing();
			try {
				PrintDialog dlgPrint = new PrintDialog();
				dlgPrint.Document = doc;
				if (dlgPrint.ShowDialog() == DialogResult.OK) {
					doc.Print();
				}
			} catch (Exception ex) {
				args.Ex=ex;
				if (traceHandler != null) traceHandler(args);
			}
		}
		
		/// <summary>
		/// calculate row split characters
		/// </summary>
		private string CheckLength(ref string text, Font font, enmPos pos, PrintPageEventArgs e, string split) {
			string buffer = string.Empty;
			bool retBool = true;
			
			while (retBool) {
				// The text is consumed one character at a time, and the loop stops only when the
				// buffer is at least as wide as the limit.
				buffer += text.Substring(0, 1);
				text = text.Remove(0, 1);
				
				// The split argument is a fraction such as "0,5", so this compares the text
				// against that share of the margin width.
				if ( 
				    		Convert.ToSingle(e.MarginBounds.Width) 
				    		* Convert.ToSingle(split) 
				    		<= (int)e.Graphics.MeasureString(buffer, font).Width ) {
					retBool = false;
				}
			}
			// check left/right for ' '; not in middle
			if (buffer.LastIndexOf(' ') > 0) {				
				retBool=true;
				while (retBool) {
					text = buffer.Substring(buffer.Length-1, 1) + text;
					buffer = buffer.Remove(buffer.Length-1, 1);
					if (buffer.LastIndexOf(' ') == buffer.Length-1) {
						// For right alignment the trailing space also goes back to the remaining
						// text, so the printed piece ends flush with the margin.
						if (pos == enmPos.right) {
							text = buffer.Substring(buffer.Length-1, 1) + text;
							buffer = buffer.Remove(buffer.Length-1, 1);
						}
						retBool = false;
					}
				
				}	
			}
			return buffer;
		}
			
		/// <summary>
		/// calculate row split characters
		/// </summary>
		private string CheckLength(ref NORRELIXText text, PrintPageEventArgs e) {
			string buffer = string.Empty;
			bool retBool = true;
			
			while (retBool) {
				buffer += text.Text.Substring(0, 1);
				text.Text = text.Text.Remove(0, 1);

				if ( e.MarginBounds.Width 
				    		<= (int)e.Graphics.MeasureString(buffer, text.Font).Width ) {
					retBool=false;
				}
			}
			// check left/right for ' '; not in middle
			if (buffer.LastIndexOf(' ') > 0) {				
				retBool=true;
				while (retBool) {
					text.Text = buffer.Substring(buffer.Length-1, 1) + text.Text;
					buffer = buffer.Remove(buffer.Length-1, 1);
					if (buffer.LastIndexOf(' ') == buffer.Length-1) {
						if (text.Pos == enmPos.right) {
							text.Text = buffer.Substring(buffer.Length-1, 1) + text.Text;
							buffer = buffer.Remove(buffer.Length-1, 1);
						}
						retBool=false;
					}
				
				}	
			}
			return buffer;
		}
		
		/// <summary>
		/// Print one row
		/// </summary>
		private bool Print(NORRELIXText text, PrintPageEventArgs e, float x, float y) {
			try {
				int lengthText = (int)e.Graphics.MeasureString(text.Text, text.Font).Width;

				if (e.MarginBounds.Width < lengthText) {
					if (!orgTexts.Contains(text))
						orgTexts.Add(text, text.Text);
					while (e.MarginBounds.Width < lengthText) {
						// CheckLength takes the leading piece off text.Text, so each pass prints
						// the next part of the row.
						string strPrint = CheckLength(ref text, e);
						float xOffset=0;
						
						if (text.Pos != enmPos.left) {
							xOffset = e.MarginBounds.Width 
								- e.Graphics.MeasureString(strPrint, text.Font).Width;
							if (text.Pos == enmPos.center) {
								xOffset /= 2;
							}
						}
						e.Graphics.DrawString(strPrint, text.Font, Brushes.Black, x+xOffset, y);
						
						// A body row returns false, so the caller does not advance Offset and the
						// rest of the row is printed from the next line, on the next page if this
						// one is full. Header and footer print all their pieces here, one a line.
						if (y >= e.MarginBounds.Top && y+text.Font.GetHeight(e.Graphics) < e.MarginBounds.Bottom) {
							return false;
						}
						y += text.Font.GetHeight(e.Graphics);
						lengthText = (int)e.Graphics.MeasureString(text.Text, text.Font).Width;
					}	
				}
				if (e.MarginBounds.Width >= lengthText) {
					float xOffset = 0;
					
					if (text.Pos != enmPos.left) {
						text.Text = text.Text.Trim();
						xOffset = e.MarginBounds.Width 
						- e.Graphics.MeasureString(text.Text, text.Font).Width;
						
						if (text.Pos == enmPos.center) {
							xOffset /= 2;
						}
					}
					e.Graphics.DrawString(text.Text, text.Font, Brushes.Black, x+xOffset, y);
					text.Text = text.Text.Trim();
					if (orgTexts.Contains(text)) {
						text.Text = (string)orgTexts[text];
						orgTexts.Remove(text);
					}
				}
			} catch (Exception ex) {
				args.Ex=ex;
				if (traceHandler != null) traceHandler(args);
			} 
			
			return true;
		}
		
		/// <summary>
		/// Print one complete Columns
		/// </summary>
		private bool Print(NORRELIXText text, PrintPageEventArgs e, float x, ref float y, string[] split) {
			try {
				
				float _tmpY = y;
				float _maxReach = y;
				
				// Text and ColumnPos are both split on SpliterChar, and each needs at least as
				// many parts as ColumnSize.
				string[] tmpStrings = text.Text.Split(text.SpliterChar);
				string[] strAign = text.ColumnPos.Split(text.SpliterChar);
				for (int i = 0; i < split.Length; i ++) {
					// calculate string length (all columns)
					split[i] = "0" + NumberFormatInfo.CurrentInfo.NumberDecimalSeparator + split[i];
					
					if (tmpStrings[i] != string.Empty) {
						int lengthText = (int)e.Graphics.MeasureString(tmpStrings[i], text.Font).Width;
						
						
						y = _tmpY;
						// The column share becomes "0<decimal separator><n>", so "25" reads as 0.25
						// of the margin width in any culture.
						// calculate text rows (one and more): the text is wrapped until it is used
						// up, and each line takes at least one character
						NORRELIXToPrintedRows rowPrint = new NORRELIXToPrintedRows(tmpStrings[i].Length);
						rowPrint.ColumnAligan = text.Pos;
						rowPrint.ColumnFont = text.Font;
						rowPrint.ColumnId = i;
						rowPrint.ColumnY[0] = y;
						// origin alignment
						int srow = 0;
						while (tmpStrings[i] != string.Empty) {
							string strPrint = string.Empty;
							if (Convert.ToSingle(lengthText) > Convert.ToSingle(e.MarginBounds.Width) * Convert.ToSingle(split[i])) {
								strPrint = CheckLength(ref tmpStrings[i], text.Font, text.Pos, e, split[i]);
							} else {
								strPrint = tmpStrings[i];
								tmpStrings[i] = string.Empty;
							}
							float xOffset = 0;
										
							// alignment
							if (text.Pos != enmPos.left
							    || strAign[i] != string.Empty) {
								// A non-empty ColumnPos entry triggers offset alignment; "^"
								// centres the text, and any other non-empty value right-aligns it.
								xOffset = Convert.ToSingle(e.MarginBounds.Width) * Convert.ToSingle(split[i])
									- e.Graphics.MeasureString(strPrint, text.Font).Width;
						
								if (text.Pos == enmPos.center	|| strAign[i] == "^") {
									xOffset /= 2;
								}
							}
							
							rowPrint.ColumnTextRow[srow] = strPrint.Trim() ; 
							rowPrint.ColumnX[srow] = x+xOffset;
							// set Y distance
							rowPrint.ColumnY[srow]= y;
							
							y = y + text.Font.GetHeight(e.Graphics);
							if (y>_maxReach)
								_maxReach=y;
							srow++;
							lengthText = (int)e.Graphics.MeasureString(tmpStrings[i], text.Font).Width;
						}
						
						for (int row = 0; row < rowPrint.ColumnTextRow.Length; row ++) {				
							e.Graphics.DrawString(rowPrint.ColumnTextRow[row], 
						                      rowPrint.ColumnFont, 
						                      Brushes.Black, 
						                      rowPrint.ColumnX[row],
						                      rowPrint.ColumnY[row]);
						}
					}
					x+=e.MarginBounds.Width*Convert.ToSingle(split[i]);
				}
				// y ends at the bottom of the tallest column, so the next row starts below all of
				// them.
				y=_maxReach;
			} catch (Exception ex) {
				args.Ex=ex;
				if (traceHandler != null) traceHandler(args);
			} 
			return true;
		}
		
		/// <summary>
		/// print page
		/// </summary>
		private void OnPrintPage(object sender, PrintPageEventArgs e) {
			try {
				NORRELIXDocument tmpDoc = (NORRELIXDocument)sender;
				x = e.MarginBounds.Left;
				y = e.MarginBounds.Top;
				// PageNumber and Offset are kept on the document, so they carry over from one
				// PrintPage call to the next.
				tmpDoc.PageNumber +=1;
				
				// The header goes halfway between the page top and the top margin.
				Print(tmpDoc.HaederRow, e, x, y/2);
				
				// The row's font height is read before Offset is checked against the upper bound,
				// so the row at the current Offset must exist. Every entry of TextRows must be
				// filled in, because the array starts with null entries.
				while (y+tmpDoc.TextRows[tmpDoc.Offset].Font.GetHeight(e.Graphics) < e.MarginBounds.Bottom
				      && tmpDoc.Offset<=tmpDoc.TextRows.GetUpperBound(0)) 
				{	
					string[] splitt = tmpDoc.TextRows[tmpDoc.Offset].ColumnSize.Split(tmpDoc.TextRows[tmpDoc.Offset].SpliterChar);
					
					if (splitt.Length == 1) {
						float height = tmpDoc.TextRows[tmpDoc.Offset].Font.GetHeight(e.Graphics);
						// print text
						if (Print(tmpDoc.TextRows[tmpDoc.Offset], 
						          e, x, y)) {
							tmpDoc.Offset++;
							if (tmpDoc.Offset > tmpDoc.TextRows.GetUpperBound(0))
								break;
						}
						// the height of the row just printed
						y+=height;
					} else if (Print(tmpDoc.TextRows[tmpDoc.Offset], e, x, ref y, splitt)) {
						tmpDoc.Offset++;
						if (tmpDoc.Offset > tmpDoc.TextRows.GetUpperBound(0))
							break;
					}
				}
				// end of printing
				y=e.MarginBounds.Bottom 
					+ ((float)e.PageBounds.Bottom 
					- (float)e.MarginBounds.Bottom) /2;
				Print(tmpDoc.FooterRow, e, x, y);
				
				Font fontPrint = new Font("Arial", 8);
				float xPage = e.MarginBounds.Width 
					- e.Graphics.MeasureString("- " + tmpDoc.PageNumber + " -", fontPrint).Width;

				e.Graphics.DrawString("- " + tmpDoc.PageNumber + " -", fontPrint, 
				                      Brushes.Black, 
				                      e.MarginBounds.X + (xPage/2), 
				                      y);
				fontPrint.Dispose();
				if (tmpDoc.Offset <= tmpDoc.TextRows.GetUpperBound(0))
					e.HasMorePages = true;
				else {
					// The counters are reset after the last page, so a later preview or print
					// starts again at page 1.
					tmpDoc.Offset = 0;
					tmpDoc.PageNumber = 0;
				}
			} catch (Exception ex) {
				// the next preview or print starts again at page 1 with the rows' full texts
				foreach (DictionaryEntry org in orgTexts)
					((NORRELIXText)org.Key).Text = (string)org.Value;
				orgTexts.Clear();
				doc.Offset = 0;
				doc.PageNumber = 0;
				args.Ex=ex;
				if (traceHandler != null) traceHandler(args);
			} 
		}	
	}
}
