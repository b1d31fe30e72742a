/*
 * Holds a mail body as literal text or as a path to a text or HTML file, and Type decides which of
 * the two SsmMail reads. With Text, SsmMail uses BodyText and ignores Path. With fromFile or
 * fromHtml, it loads Path and ignores BodyText. Each constructor sets one source together with its
 * type, and the other source keeps its empty default.
 */
using System;
namespace CyriMex {
    /// <summary>
    /// 邮件内容存取类
    /// </summary>
    public class SsmMailBody : IDisposable {
        #region 定义私有变量
        private string _BodyText = "";
        private string _BodyPath = "";
        private BodyType _Type = BodyType.Text;
        #endregion

        #region 构造函数定义
        /// <summary>
        /// 空构造函数
        /// </summary>
        public SsmMailBody() {

        }
        /// <summary>
        /// 邮件内容，默认类别为文本
        /// </summary>
        /// <param name="BodyText">邮件文本</param>
        public SsmMailBody(string BodyText) {
            // Type is set to Text explicitly, so this body is sent as BodyText.
            _BodyText = BodyText;
            _Type = BodyType.Text;
        }
        /// <summary>
        /// 邮件内容为外部文件或者外部Html类别时
        /// </summary>
        /// <param name="BodyPath">邮件内容路径</param>
        /// <param name="Type">邮件类型</param>
        public SsmMailBody(string BodyPath, BodyType Type) {
            // If Type is Text, the path is stored but never read, and SsmMail sends the empty
            // BodyText instead.
            _BodyPath = BodyPath;
            _Type = Type;
        }
        #endregion

        #region 构造函数析构函数
        ~SsmMailBody() {
            Dispose();
        }
        #endregion

        #region 定义组件属性

        /// <summary>
        /// 邮件文本
        /// </summary>
        public string BodyText {
            get {
                return _BodyText;
            }
            set {
                _BodyText = value;
            }
        }

        /// <summary>
        /// 邮件内容路径
        /// </summary>
        public string Path {
            get {
                return _BodyPath;
            }
            set {
                _BodyPath = value;
            }
        }

        /// <summary>
        /// 邮件类型(Text,fromFile,fromHtml)
        /// </summary>
        public BodyType Type {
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
            // Type goes back to Text while BodyText becomes null, so a disposed body that is still
            // used is read as text with a null value.
            _BodyPath = null;
            _BodyText = null;
            _Type = BodyType.Text;
        }
        #endregion
    }
}
