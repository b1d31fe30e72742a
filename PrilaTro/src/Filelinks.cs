/*
 * Holds one link setting as a user name, an enmType value and a link path, each exposed through a
 * plain read-write property.
 */
using System;

namespace PrilaTro {
	public class Filelinks {
		private string user = string.Empty;
		/// <summary>
		/// Stays Never until Type is set.
		/// </summary>
		private enmType type = enmType.Never;
		private string linkPath = string.Empty;

		public string User {
			get { return user; }
			set { user = value; }
		}

		public enmType Type {
			get { return type; }
			set { type = value; }
		}

		public string LinkPath {
			get { return linkPath; }
			set { linkPath = value; }
		}
	}
}
