using System.Net;
using System.Net.Mail;

namespace CyriMex.Mail {
	/// <summary>
	/// Sends a MailMessage through an SMTP server (port 25), logging in when a user name is given.
	/// A reply other than the expected one throws with the text "Expecting: 250 Recieved: code".
	/// </summary>
	class Smtp {
		private string server;
		private string user;
		private string password;

		public Smtp(string server, string user, string password) {
			this.server = server;
			this.user = user;
			this.password = password;
		}

		public void SendMail(MailMessage mail) {
			SmtpClient client = new SmtpClient(server);
			if (user != null && user.Length > 0) {
				client.Credentials = new NetworkCredential(user, password);
			}
			try {
				client.Send(mail.Message);
			} catch (SmtpException ex) {
				if ((int)ex.StatusCode > 0) {
					throw new SmtpException(ex.StatusCode, "Expecting: 250 Recieved: " + (int)ex.StatusCode + " " + ex.Message);
				}
				throw;
			}
		}
	}
}
