/*
 * Holds the settings for one outgoing mail, which are sender, receivers, subject, body,
 * attachments, SMTP server and credentials, and sends it through the CyriMex.Mail classes.
 * sendMail calls sendTheMail, which turns the SsmMailAddress, SsmMailBody and SsmMailAttachment
 * values into a CyriMex.Mail.MailMessage and passes it to send. send creates a new Smtp object for
 * each attempt and calls itself again for two specific reply errors, counting attempts in
 * sendActionCount, which sendTheMail resets first. Failures come back as false rather than as
 * exceptions. Dispose, also run by the finalizer, clears most settings.
 */
using System;

namespace CyriMex {
    /// <summary>
    /// Ssm优化版本邮件发送组件
    /// </summary>
    public class SsmMail : IDisposable {
        #region 定义在邮件发送中SendMail函数的执行次数计数器
        /// <summary>
        /// SendMail函数执行次数计数器
        /// </summary>
        private int sendActionCount = 0;
        #endregion

        #region 定义组件参数私有变量
        /// <summary>
        /// 邮件体
        /// </summary>
        private SsmMailBody _Body = new SsmMailBody();
        /// <summary>
        /// 主题
        /// </summary>
        private string _Subject = "";
        /// <summary>
        /// 收件人
        /// </summary>
        private SsmMailAddress[] _Receivers = null;
        /// <summary>
        /// 发件人地址
        /// </summary>
        private string _FromAddress = "";
        /// <summary>
        /// 发件人姓名
        /// </summary>
        private string _FromName = "";
        /// <summary>
        /// Smtp服务器
        /// </summary>
        private string _SmtpServer = "";
        /// <summary>
        /// 用户名
        /// </summary>
        private string _Username = "";
        /// <summary>
        /// 密码
        /// </summary>
        private string _Password = "";
        /// <summary>
        /// 邮件优先级
        /// </summary>
        private MailPriority _Priority = MailPriority.Normal;
        /// <summary>
        /// 邮件附件
        /// </summary>
        private SsmMailAttachment[] _Attachments = null;
        /// <summary>
        /// 邮件存储路径
        /// </summary>
        private string _path = "";
        /// <summary>
        /// 邮件上传成功后的文件保存路径
        /// </summary>
        private string _storagePath = "";
        /// <summary>
        /// 使用发送邮件的程序名称
        /// </summary>
        private string _ProfileName = "";
        /// <summary>
        /// 日志路径
        /// </summary>
        private string _LogPath = "";
        /// <summary>
        /// 上传成功后邮件的存储文件名
        /// </summary>
        private string _FileName = "";
        #endregion

        #region 类构造函数
        /// <summary>
        /// 空构造函数
        /// </summary>
        public SsmMail() {

        }
        /// <summary>
        /// 发送邮件
        /// </summary>
        /// <param name="fromName">邮件发送者名</param>
        /// <param name="fromAddress">邮件发送者地址</param>
        /// <param name="reseviers">邮件接收者</param>
        /// <param name="subject">邮件主题</param>
        /// <param name="mailBody">邮件主体</param>
        /// <param name="smtpServer">Smtp服务器地址</param>
        /// <param name="userName">发送邮件的用名</param>
        /// <param name="password">密码</param>
        /// <param name="attachments">附件</param>
        /// <param name="storagePath">送信成功后邮件在服务器上存放位置</param>
        /// <param name="pritority">优先度</param>
        /// <param name="profileName">发送者程序名</param>
        /// <param name="logPath">日志文件存储路径</param>
        public SsmMail(string fromName, string fromAddress, SsmMailAddress[] reseviers, string subject, SsmMailBody mailBody, string smtpServer, string userName, string password, SsmMailAttachment[] attachments, string storagePath, MailPriority pritority, string profileName, string logPath) {
            // No argument is checked here, so a null receivers array or a null body is stored as
            // given and only shows up later, when sendMail returns false.
            FromName = fromName;
            FromAddress = fromAddress;
            Receivers = reseviers;
            Subject = subject;
            Body = mailBody;
            SmtpServer = smtpServer;
            Username = userName;
            Password = password;
            Attachments = attachments;
            StoragePath = storagePath;
            Priority = pritority;
            ProfileName = profileName;
            LogPath = logPath;
            // The current local time's ticks are read as a time span, so ToString gives a day
            // count followed by hh:mm:ss.fffffff. This line must come after the ProfileName
            // assignment, because the file name starts with ProfileName.
            TimeSpan now = new TimeSpan(System.DateTime.Now.Ticks);
            _FileName = ProfileName + "_" + now.ToString() + ".ssm";
        }
        /// <summary>
        /// 发送自定义格式Mail
        /// </summary>
        /// <param name="mailFilePath">邮件路径</param>
        /// <param name="profileName">发送者程序名</param>
        /// <param name="logPath">日志文件存储路径</param>
        public SsmMail(string mailFilePath, string profileName, string logPath) {
            // Only these three values are set, so Receivers stays null and Body keeps its empty
            // text. Receivers must be assigned before sendMail is called, or sendMail returns
            // false. _FileName stays empty.
            MailFilePath = mailFilePath;
            ProfileName = profileName;
            LogPath = logPath;
        }
        #endregion

        #region 析构函数
        /// <summary>
        /// Reuses Dispose, which only drops references to strings, arrays and objects.
        /// </summary>
        ~SsmMail() {
            Dispose();
        }
        #endregion

        #region 发送邮件函数(SendMail)
        /// <summary>
        /// 发送邮件方法
        /// </summary>
        public bool sendMail() {
            // true means Smtp.SendMail returned without throwing. Any exception raised while
            // building or sending the mail becomes false.
            return sendTheMail();
        }
        #endregion

        #region 添加附件函数(AddAttachment)
        /// <summary>
        /// 添加附件
        /// </summary>
        /// <param name="o">附件对象</param>
        public void AddAttachment(object o) {
            // The array grows by one on each call. count is the new length, which is 1 when there
            // are no attachments yet.
            int count = 1;
            if (Attachments != null) {
                count = Attachments.Length + 1;
            }
            SsmMailAttachment[] newAttachments = new SsmMailAttachment[count];
            // The new item always goes into slot 0. The cast throws InvalidCastException for an
            // object that is not an SsmMailAttachment. A null argument passes the cast and is
            // stored, and sendTheMail then returns false when it reads that entry's Type.
            newAttachments[0] = ((SsmMailAttachment)(o));
            if (Attachments != null) {
                foreach (SsmMailAttachment Attach in Attachments) {
                    // The decrement inside the index fills slots from the end down to 1, so the
                    // existing items come out in reverse order. Example: with [A, B], adding C
                    // sets count to 3, slot 0 gets C, A goes to slot 2 and B to slot 1, giving [C, B, A].
                    newAttachments[count = count - 1] = Attach;
                }
            }
            // Attachments is replaced by a fresh array, so an array obtained earlier from the
            // getter keeps its old contents and length.
            Attachments = new SsmMailAttachment[newAttachments.Length];
            newAttachments.CopyTo(Attachments, 0);
        }
        #endregion

        #region 发送邮件函数的具体实现(sendTheMail)
        /// <summary>
        /// 发送邮件函数(真正有用的发送邮件函数)
        /// </summary>
        private bool sendTheMail() {
            bool result;
            try {
                CyriMex.Mail.EmailAddress from = new CyriMex.Mail.EmailAddress(FromAddress, FromName);
                CyriMex.Mail.MailMessage mail = new CyriMex.Mail.MailMessage();
                mail.From = from;
                foreach (SsmMailAddress o in Receivers) {
                    // This cast relies on CyriMex.AddressType and CyriMex.Mail.AddressType having
                    // the same numeric values (to=1, cc=2, bcc=3). A null Receivers throws here
                    // and is reported as false.
                    mail.AddRecipient(o.Address, ((CyriMex.Mail.AddressType)(o.Type)));
                }
                mail.Subject = Subject;
                // Body.Type selects exactly one body source. Text copies BodyText, while fromFile
                // and fromHtml load Body.Path through the matching MailMessage method. Any other
                // value leaves the body unset. A null Body throws here, and the call returns
                // false.
                if (((Body.Type) == (BodyType.Text))) {
                    mail.Body = Body.BodyText;
                } else {
                    if (((Body.Type) == (BodyType.fromFile))) {
                        mail.GetBodyFromFile(Body.Path);
                    } else {
                        if (((Body.Type) == (BodyType.fromHtml))) {
                            mail.GetHtmlBodyFromFile(Body.Path);
                        }
                    }
                }
                // Attachments may be null or empty, and then this block is skipped. Entries of
                // type file go to AddAttachment and entries of type image go to AddImage. Entries
                // of any other type are skipped.
                if (((Attachments != null)
                            && (Attachments.Length > 0))) {
                    foreach (SsmMailAttachment attach in Attachments) {
                        if (((attach.Type)
                                    == (AttachmentType.file))) {
                            mail.AddAttachment(attach.Path);
                        } else {
                            if (((attach.Type) == (AttachmentType.image))) {
                                mail.AddImage(attach.Path);
                            }
                        }
                    }
                }
                // Resetting the shared counter before the first attempt gives each sendTheMail
                // call its own retry budget. Without it, retries used by an earlier send would
                // count against this one.
                sendActionCount = 0;
                result = send(mail);
            } catch (Exception) {
                result = false;
            }
            return result;
        }
        #endregion

        #region 发送邮件递归调用函数(send)
        /// <summary>
        /// 发送邮件函数递归调用函数，用于处理小异常后继续发送
        /// </summary>
        /// <param name="mail">MAIL对象</param>
        /// <returns>发送成功时返回true</returns>
        private bool send(CyriMex.Mail.MailMessage mail) {
            bool result;
            try {
                // A new Smtp object is created for every attempt, so a retry starts over with the
                // same server, the same credentials and the same MailMessage.
                CyriMex.Mail.Smtp smtp = new CyriMex.Mail.Smtp(SmtpServer, Username, Password);
                smtp.SendMail(mail);
                result = true;
            } catch (Exception smtpErr) {
                // Retries happen only when the exception message contains one of these two texts
                // as a substring. Any other exception returns false at once.
                if (((smtpErr.Message.IndexOf("Expecting: 250") > -1)
                            || (smtpErr.Message.IndexOf("Recieved: 334") > -1))) {
                    // The counter is incremented before the test, so failures 1 to 4 each start
                    // another recursive attempt and the fifth failure returns false. Example: five
                    // matching errors in a row produce five attempts and then false. A success on
                    // any attempt returns true back up the chain of calls.
                    if ((((sendActionCount = (sendActionCount + 1)) <= 4))) {
                        result = this.send(mail);
                    } else {
                        result = false;
                    }
                } else {
                    result = false;
                }
            }
            return result;
        }
        #endregion

        #region 定义组件属性

        /// <summary>
        /// 邮件路径
        /// </summary>
        public string MailFilePath {
            get {
                return _path;
            }
            set {
                _path = value;
            }
        }
        /// <summary>
        /// 保存路径
        /// </summary>
        public string StoragePath {
            get {
                return _storagePath;
            }
            set {
                _storagePath = value;
            }
        }
        /// <summary>
        /// 邮件正文
        /// </summary>
        public SsmMailBody Body {
            // If this is set to null, sendMail returns false, because sendTheMail reads Body.Type.
            get {
                return _Body;
            }
            set {
                _Body = value;
            }
        }

        /// <summary>
        /// 主题
        /// </summary>
        public string Subject {
            get {
                return _Subject;
            }
            set {
                _Subject = value;
            }
        }

        /// <summary>
        /// 收件人
        /// </summary>
        public SsmMailAddress[] Receivers {
            // This must be a non-null array when sendMail runs. An empty array adds no recipients,
            // and what happens next is left to Smtp.SendMail.
            get {
                return _Receivers;
            }
            set {
                _Receivers = value;
            }
        }

        /// <summary>
        /// 发件人地址
        /// </summary>
        public string FromAddress {
            get {
                return _FromAddress;
            }
            set {
                _FromAddress = value;
            }
        }

        /// <summary>
        /// 发件人姓名
        /// </summary>
        public string FromName {
            get {
                return _FromName;
            }
            set {
                _FromName = value;
            }
        }

        /// <summary>
        /// Smtp服务器
        /// </summary>
        public string SmtpServer {
            get {
                return _SmtpServer;
            }
            set {
                _SmtpServer = value;
            }
        }

        /// <summary>
        /// 用户名
        /// </summary>
        public string Username {
            get {
                return _Username;
            }
            set {
                _Username = value;
            }
        }

        /// <summary>
        /// 密码
        /// </summary>
        public string Password {
            get {
                return _Password;
            }
            set {
                _Password = value;
            }
        }

        /// <summary>
        /// 邮件级别
        /// </summary>
        public MailPriority Priority {
            get {
                return _Priority;
            }
            set {
                _Priority = value;
            }
        }

        /// <summary>
        /// 附件
        /// </summary>
        public SsmMailAttachment[] Attachments {
            // Null is allowed here. Both AddAttachment and sendTheMail treat null as having no
            // attachments.
            get {
                return _Attachments;
            }
            set {
                _Attachments = value;
            }
        }
        /// <summary>
        /// 发送邮件的程序名称
        /// </summary>
        public string ProfileName {
            get {
                return _ProfileName;
            }
            set {
                _ProfileName = value;
            }
        }
        /// <summary>
        /// 日志文件路径
        /// </summary>
        public string LogPath {
            get {
                return _LogPath;
            }
            set {
                _LogPath = value;
            }
        }
        #endregion

        #region 定义IDisposable函数
        /// <summary>
        /// Clears the message and server settings. ProfileName, LogPath, Priority and _FileName
        /// keep their values. After this call Receivers is null, so sendMail returns false. This
        /// method can run twice, once when called directly and once from the finalizer, and the
        /// second run only assigns the same nulls again.
        /// </summary>
        public void Dispose() {
            Body = null;
            Subject = null;
            Receivers = null;
            FromAddress = null;
            FromName = null;
            SmtpServer = null;
            Username = null;
            Password = null;
            Attachments = null;
            _path = null;
            _storagePath = null;
        }

        #endregion
    }
}
