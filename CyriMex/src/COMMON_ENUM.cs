namespace CyriMex {
    /// <summary>
    /// 收件人种类：to、cc、bcc
    /// </summary>
    public enum AddressType {
        /// <summary>
        /// 邮件收取人
        /// </summary>
        to=1,
        /// <summary>
        /// 邮件抄送人
        /// </summary>
        cc=2,
        /// <summary>
        /// 邮件暗送人
        /// </summary>
        bcc=3
    }
    /// <summary>
    /// 附件类型：file、image
    /// </summary>
    public enum AttachmentType {
        /// <summary>
        /// 邮件附件
        /// </summary>
        file=0,
        /// <summary>
        /// 邮件映像
        /// </summary>
        image=1
    }

    /// <summary>
    /// 邮件类型：text、fromfile、fromhtml
    /// </summary>
    public enum BodyType {
        /// <summary>
        /// 邮件正文文本
        /// </summary>
        Text = 0,
        /// <summary>
        /// 从文件导入的邮件正文
        /// </summary>
        fromFile=1,
        /// <summary>
        /// 从Html邮件导入
        /// </summary>
        fromHtml=2
    }

    /// <summary>
    /// 邮件优先级：Highest、High、Normal、Low、Lowest
    /// </summary>
    public enum MailPriority {
        /// <summary>
        /// 邮件优先度为: 最高
        /// </summary>
        Highest=0,
        /// <summary>
        /// 邮件优先度为: 高
        /// </summary>
        High=1,
        /// <summary>
        /// 邮件优先度为: 中
        /// </summary>
        Normal=2,
        /// <summary>
        /// 邮件优先度为: 低
        /// </summary>
        Low=3,
        /// <summary>
        /// 邮件优先度为: 最低
        /// </summary>
        Lowest=4
    }
}
