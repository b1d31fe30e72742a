/*
 * Event data for a question: the vocable plus a three-element QuestionSuggestion array whose
 * entries start as empty strings, so indexes 0 to 2 are readable unless the setter replaces the
 * array.
 */
using System;
using System.Windows.Forms;
using DALSAVAN.Vokabel;

namespace DALSAVAN.EventsArgs
{
	/// <summary>
	/// Summary description for EAQuestion.
	/// </summary>
	public class EAQuestion : System.EventArgs
	{
		private NORRELIXVokabel vokabel = new NORRELIXVokabel();
		private string[] questionSuggestion = 
			new string[3] {string.Empty, string.Empty, string.Empty};



		public EAQuestion()
		{
		}
		public NORRELIXVokabel Vokabel
		{
			get
			{
				return vokabel;
			}
			set
			{
				vokabel = value;
			}
		}

		public string[] QuestionSuggestion
		{
			get
			{
				return questionSuggestion;
			}
			set
			{
				questionSuggestion = value;
			}
		}
	}
}
