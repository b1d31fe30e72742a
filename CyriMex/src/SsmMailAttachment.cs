/*
 * Describes one attachment for SsmMail: a file path and whether it is sent as an ordinary file or
 * as an image, with file as the default. SsmMail passes Path to AddAttachment or AddImage
 * according to Type.
 */
using System;
namespace CyriMex {
    /// <summary>
    /// 附件存取类
    /// </summary>
    public class SsmMailAttachment : IDisposable {
        #region 定义私有变量
        private string _Path = "";
        private AttachmentType _Type = AttachmentType.file;
        #endregion

        #region 构造函数定义
        /// <summary>
        /// 空构造函数
        /// </summary>
        public SsmMailAttachment() {

        }
        /// <summary>
        /// 发送附件,附件路径,附件类型
        /// </summary>
        /// <param name="Path">附件路径</param>
        /// <param name="Type">附件类别</param>
        public SsmMailAttachment(string Path, AttachmentType Type) {
            // Path is stored without checking that the file exists.
            _Path = Path;
            _Type = Type;
        }
        #endregion

        #region 构造函数析构函数
        ~SsmMailAttachment() {
            Dispose();
        }
        #endregion

        #region 定义组件属性

        /// <summary>
        /// 附件路径
        /// </summary>
        public string Path {
            get {
                return _Path;
            }
            set {
                _Path = value;
            }
        }

        /// <summary>
        /// 附件类型(file,image)
        /// </summary>
        public AttachmentType Type {
            get {
                return _Type;
            }
            set {
                _Type = value;
            }
        }
        #endregion

        #region 定义IDisposable函数
        public void Dispose() {
            // Returns the object to the state of a new empty instance, except that Path becomes
            // null instead of an empty string.
            _Path = null;
            _Type = AttachmentType.file;
        }
        #endregion
    }
}
