using System.Net.Mail;

namespace CyriMex.Mail {
	/// <summary>
	/// Class used to define the address types.
	/// </summary>
	enum AddressType {
		/// <summary>
		/// Used to designate a To address.
		/// </summary>
		To = 1,
		/// <summary>
		/// Used to designate a Cc address.
		/// </summary>
		Cc = 2,
		/// <summary>
		/// Used to designate a Bcc address.
		/// </summary>
		Bcc = 3
	}
}
