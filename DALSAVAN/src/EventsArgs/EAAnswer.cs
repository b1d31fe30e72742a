/*
 * Event data pairing a vocable with whether the given answer was right; the vocable starts as a
 * new NORRELIXVokabel and IsRight starts as false.
 */
namespace DALSAVAN.EventsArgs
{
	#region using
	using System;
	using System.Windows.Forms;
	using DALSAVAN.Vokabel;
	#endregion using

	/// <summary>
	/// Summary description for EAAnswer.
	/// </summary>
	public class EAAnswer : System.EventArgs
	{
		private NORRELIXVokabel vokabel = new NORRELIXVokabel();
		private bool isRight = false;

		public EAAnswer()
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

		public bool IsRight
		{
			get
			{
				return isRight;
			}
			set
			{
				isRight = value;
			}
		}
	}
}
