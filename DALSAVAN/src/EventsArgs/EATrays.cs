/*
 * Event data holding a category and a count for each of nine trays, at indexes 0 to 8.
 */
using System;
using System.Windows.Forms;
using NORRELIXTools;

namespace DALSAVAN.EventsArgs
{
	/// <summary>
	/// Summary description for EATrays.
	/// </summary>
	public class EATrays: System.EventArgs
	{
		private string categorie = string.Empty;
		private int[] countTrays = new int[9];

		public EATrays()
		{
		}
		public string Categorie
		{
			get
			{
				return categorie;
			}
			set
			{
				categorie = value;
			}
		}

		public int[] CountTrays
		{
			get
			{
				return countTrays;
			}
			set
			{
				countTrays = value;
			}
		}

        /// <summary>
        /// These helpers index the array directly, so an index outside 0–8 throws
        /// IndexOutOfRangeException, and SubCountTray does not stop at zero.
        /// </summary>
        public int CountTray(int index)
        {
            return countTrays[index];
        }

        public void AddCountTray(int index)
        {
            countTrays[index]++;
        }

        public void SubCountTray(int index)
        {
            countTrays[index]--;
        }
	}
}
