using System.IO;
using System.Net.Mail;
using System.Net.Mime;

namespace CyriMex.Mail {
	/// <summary>
	/// The message handed to Smtp: sender, recipients, subject, body, attachments and images,
	/// held as a System.Net.Mail message.
	/// </summary>
	class MailMessage {
		internal System.Net.Mail.MailMessage Message = new System.Net.Mail.MailMessage();
		private EmailAddress from;

		public EmailAddress From {
			get { return from; }
			set {
				from = value;
				Message.From = new MailAddress(value.Address, value.Name);
			}
		}

		public string Subject {
			get { return Message.Subject; }
			set { Message.Subject = value; }
		}

		public string Body {
			get { return Message.Body; }
			set { Message.Body = value; }
		}

		public void AddRecipient(string address, AddressType type) {
			if (type == AddressType.Cc) {
				Message.CC.Add(address);
			} else if (type == AddressType.Bcc) {
				Message.Bcc.Add(address);
			} else {
				Message.To.Add(address);
			}
		}

		public void GetBodyFromFile(string path) {
			Message.Body = File.ReadAllText(path);
			Message.IsBodyHtml = false;
		}

		public void GetHtmlBodyFromFile(string path) {
			Message.Body = File.ReadAllText(path);
			Message.IsBodyHtml = true;
		}

		public void AddAttachment(string path) {
			Message.Attachments.Add(new Attachment(path));
		}

		/// <summary>
		/// An image goes inline, named by its file name as content id (cid:name in an HTML body).
		/// </summary>
		public void AddImage(string path) {
			Attachment image = new Attachment(path);
			image.ContentId = Path.GetFileName(path);
			image.ContentDisposition.Inline = true;
			image.ContentDisposition.DispositionType = DispositionTypeNames.Inline;
			Message.Attachments.Add(image);
		}
	}
}
