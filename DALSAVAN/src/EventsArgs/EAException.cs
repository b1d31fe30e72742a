using System;
using System.Windows.Forms;


namespace DALSAVAN.EventsArgs
{
	/// <summary>
	/// Summary description for EAException.
	/// </summary>
	public class EAException
	{
		/// <summary>
		/// Reused by the raising classes for every error, so each report overwrites the previous
		/// exception.
		/// </summary>
		private System.Exception ex;

		/// <summary>
		/// Ctor
		/// </summary>
		public EAException()
		{
		}
		/// <summary>
		/// Exception
		/// </summary>
		public System.Exception Ex
		{
			get
			{
				return this.ex;
			}
			set
			{
				this.ex = value;
			}
		}
	}
}
