namespace DALSAVAN.EventsArgs {
	#region using 
	using System;
	using System.Windows.Forms;
	using DALSAVAN.User;
	#endregion using

	/// <summary>
	/// An EventArgs for the NORRELIXDataTransfer class
	/// </summary>
	public class EADataTransfer : System.EventArgs {
		/// <summary>
		/// Stays null until the transfer assigns users; ReadUserData only raises the event when at
		/// least one user exists.
		/// </summary>
		private NORRELIXUsers users = null;

		/// <summary>
		/// Ctor
		/// </summary>
		public EADataTransfer() {
		}
		/// <summary>
		/// NORRELIXUsers object
		/// </summary>
		public NORRELIXUsers Users {
			get {
				return this.users;
			}
			set {
				this.users = value;
			}
		}
	}
}
