using System.Windows.Forms;
using System.Collections;

namespace DALSAVAN.Appcode {
	/// <summary>
	/// Summary description for NORRELIXPitchNote.
	/// </summary>
	public class NORRELIXPitchNote
	{
		/// <summary>
		/// A private reference to the DALSAVANApp
		/// object
		/// </summary>
		private DALSAVAN.DALSAVANApp app;

		/// <summary>
		/// Hashtable Inhalt
		/// </summary>
		private Hashtable multilanguage;

		/// <summary>
		/// Initialisiert und Überschreibt den Standardkonstruktor
		/// </summary>
		public NORRELIXPitchNote(ref Hashtable Multilanguage)
		{
			this.multilanguage = Multilanguage;
		}

		/// <summary>
		/// Gibt die entsprechende Note zurück anhand der angegebenen
		/// Parameter
		/// </summary>
		/// <param name="answerGood">Anzahl richtiger Antworten</param>
		/// <param name="answerBad">Anzahl falscher Antworten</param>
		/// <returns>Die entsprechende Note</returns>
		public string PitchNote(double answerGood, double answerBad)
		{
			// Text entry "355" is returned unchanged when there are no answers, which also avoids
			// dividing by zero.
			string note = this.multilanguage["355"].ToString();
			double amount = answerBad + answerGood;

			if(amount == 0)
			{
				return note;
			}

			// Share of right answers in percent, e.g. 45 right and 5 wrong gives 90, which maps to
			// "2".
			double percent = (answerGood * 100) / amount;

			// School grades from "1" (best) to "6" (worst), with + and - steps; each lower bound
			// is inclusive.
			if(percent >= 98) 
			{
				note = "1";
			} 
			else if(percent < 98 && percent >= 96) 
			{
				note = "1-";
			} 
			else if(percent < 96 && percent >= 93) 
			{
				note = "2+";
			} 
			else if(percent < 93 && percent >= 89) 
			{
				note = "2";
			} 
			else if(percent < 89 && percent >= 86) 
			{
				note = "2-";
			} 
			else if(percent < 86 && percent >= 82) 
			{
				note = "3+";
			} 
			else if(percent < 82 && percent >= 77) 
			{
				note = "3";
			} 
			else if(percent < 77 && percent >= 72) 
			{
				note = "3-";
			} 
			else if(percent < 72 && percent >= 67) 
			{
				note = "4+";
			} 
			else if(percent < 67 && percent >= 61) 
			{
				note = "4";
			} 
			else if(percent < 61 && percent >= 50) 
			{
				note = "4-";
			} 
			else if(percent < 50 && percent >=30) 
			{
				note = "5";
			} 
			else if(percent < 30) 
			{
				note = "6";
			}

			return note;
		}
	}
}
