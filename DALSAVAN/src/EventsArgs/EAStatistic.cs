/*
 * Carries the three statistic texts that NORRELIXStatistic.Statistic fills: Overall, LastDays for
 * the past seven days, and Now for rows since the day the statistic object was created; each
 * starts as an empty string.
 */
using System;
using System.Windows.Forms;
using NORRELIXTools;

namespace DALSAVAN.EventsArgs
{
	/// <summary>
	/// Summary description for EAStatistic.
	/// </summary>
	public class EAStatistic : System.EventArgs
	{
		private string now = string.Empty;
		private string lastDays = string.Empty;
		private string overall = string.Empty;

		public EAStatistic()
		{
		}

		public string Now
		{
			get
			{
				return this.now;
			}
			set
			{
				this.now = value;
			}
		}

		public string LastDays
		{
			get
			{
				return this.lastDays;
			}
			set
			{
				this.lastDays = value;
			}
		}

		public string Overall
		{
			get
			{
				return this.overall;
			}
			set
			{
				this.overall = value;
			}
		}
	}
}
