using System;
using System.Collections;
using DALSAVAN.EventsArgs;
namespace DALSAVAN.User
{
	/// <summary>
	/// Summary description for User.
	/// </summary>
	public class NORRELIXUser
	{
		
	    
		private string userName;
		private string userPassword;
		private int id;

		public string UserName 
		{
			set
			{
				this.userName = value;
			}
			get
			{
				return this.userName;
			}
		}
		public string Password
		{
			set
			{
				this.userPassword = value;
			}
			get
			{
				return this.userPassword;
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
	}
	
	/// <summary>
	/// The index starts at -1, so Current throws until the first MoveNext succeeds.
	/// </summary>
	public class NORRELIXUsersEnumerator : System.Collections.IEnumerator, System.ICloneable
	{
		private NORRELIXUsers parentColl;
		private int index;
		private NORRELIXUser currentElement;
	
		public NORRELIXUsersEnumerator(NORRELIXUsers input)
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
				// Checked against the live Count, while the element itself was cached at MoveNext.
				if (this.index >= this.parentColl.Count)
					throw new System.InvalidOperationException();
				return this.currentElement;
			}
		}
		public virtual object Clone()
		{
			// The copy keeps the same position and shares the parent collection.
			return this.MemberwiseClone();
		}
		public bool MoveNext()
		{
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
