using System;
using DALSAVAN.EventsArgs;
namespace DALSAVAN.Vokabel
{
	/// <summary>
	/// Summary description for NORRELIXVokabel.
	/// </summary>
	public class NORRELIXVokabel
	{

		private string question;
		private string answer;
		private int id;
		private string categorie;
		private int userid;
		private int countGoodAnswers = 0;
		private int countBadAnswers = 0;
		/// <summary>
		/// A new entry starts in tray 1, with no good or bad answers counted and no mark given.
		/// </summary>
		private int tray = 1;
		private DateTime lastEdit = DateTime.Now;
		private bool removed = false;
		private int countJetAnswer = 0;
		private string mark = "ohne Wertung";
		
		public string Question 
		{
			set
			{
				this.question = value;
			}
			get
			{
				return this.question;
			}
		}
		public string Answer 
		{
			set
			{
				this.answer = value;
			}
			get
			{
				return this.answer;
			}
		}
		public int ID 
		{
			set
			{
				this.id = value;
			}
			get
			{
				return this.id;
			}
		}
		public string Categorie
		{
			set
			{
				this.categorie = value;
			}
			get
			{
				return this.categorie;
			}
		}
		public int UserID
		{
			set
			{
				this.userid = value;
			}
			get
			{
				return this.userid;
			}
		}
		public int CountGoodAnswers
		{
			get
			{
				return this.countGoodAnswers;
			}
			set
			{
				this.countGoodAnswers = value;
			}
		}
		public int CountBadAnswers
		{
			get
			{
				return this.countBadAnswers;
			}
			set
			{
				this.countBadAnswers = value;
			}
		}
		public int Tray
		{
			get
			{
				return this.tray;
			}
			set
			{
				this.tray = value;
			}
		}
		public DateTime LastEdit
		{
			get
			{
				return this.lastEdit;
			}
			set
			{
				this.lastEdit = value;
			}
		}
		public bool Removed
		{
			get
			{
				return this.removed;
			}
			set
			{
				this.removed = value;
			}
		}
		public int CountJetAnswer
		{
			get
			{
				return this.countJetAnswer;
			}
			set
			{
				this.countJetAnswer = value;
			}
		}
		public string Mark
		{
			get
			{
				return this.mark;
			}
			set
			{
				this.mark = value;
			}
		}
	}
	
	/// <summary>
	/// Walks a NORRELIXVokabels by position; index -1 means it stands before the first element.
	/// </summary>
	public class NORRELIXVokabelsEnumerator : System.Collections.IEnumerator, System.ICloneable
	{
		private NORRELIXVokabels parentColl;
		private int index;
		private NORRELIXVokabel currentElement;
	
		public NORRELIXVokabelsEnumerator(NORRELIXVokabels input)
		{
			parentColl = input;
			index = -1;
		}

		public object Current
		{
			get
			{
				if (this.index < 0)
					throw new System.InvalidOperationException();
				// Count is read live, so Current throws once the collection has shrunk below the
				// position.
				if (this.index >= this.parentColl.Count)
					throw new System.InvalidOperationException();
				return this.currentElement;
			}
		}
		/// <summary>
		/// MemberwiseClone shares parentColl and copies the position, so the clone goes on from the
		/// same element of the same collection.
		/// </summary>
		public virtual object Clone()
		{
			return this.MemberwiseClone();
		}
		public bool MoveNext()
		{
			// On an empty collection Count - 1 is -1, so this returns false at once and Current
			// keeps throwing.
			if (index < (this.parentColl.Count - 1))
			{
				index++;
				currentElement = this.parentColl[this.index];
				return true;
			}
			return false;
		}
		public void Reset()
		{
			index = -1;
			currentElement = null;
		}
	}
}
