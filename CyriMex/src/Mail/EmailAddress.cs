namespace CyriMex.Mail {
	/// <summary>
	/// A mail address with its display name.
	/// </summary>
	class EmailAddress {
		public string Address;
		public string Name;

		public EmailAddress(string address, string name) {
			Address = address;
			Name = name;
		}
	}
}
