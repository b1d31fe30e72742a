/*
 * Holds one recipient: an address, a display name, and whether it is a to, cc or bcc entry, with
 * to as the default. For each receiver, SsmMail reads Address and Type and casts Type to the
 * matching CyriMex.Mail value. SsmMail does not pass Name on.
 */
using System;
namespace CyriMex {
    /// <summary>
    /// 用于存取收取件人地址
    /// </summary>
    public class SsmMailAddress : IDisposable {
        #region 定义私有变量
        private string _Address = "";
        private string _Name = "";
        private AddressType _Type = AddressType.to;
        #endregion

        #region 构造函数定义
        /// <summary>
        /// 空构造函数
        /// </summary>
        public SsmMailAddress() {

        }
        /// <summary>
        /// 接收者姓,地址,种类
        /// </summary>
        /// <param name="Name">姓名</param>
        /// <param name="Address">地址</param>
        /// <param name="Type">种类</param>
        public SsmMailAddress(string Name, string Address, AddressType Type) {
            // Values are stored without checks, so null strings and any AddressType value are
            // accepted.
            _Name = Name;
            _Address = Address;
            _Type = Type;
        }
        #endregion

        #region 析构构造函数
        ~SsmMailAddress() {
            Dispose();
        }
        #endregion

        #region 定义组件属性

        /// <summary>
        /// 电子邮件地址
        /// </summary>
        public string Address {
            get {
                return _Address;
            }
            set {
                _Address = value;
            }
        }

        /// <summary>
        /// 姓名
        /// </summary>
        public string Name {
            get {
                return _Name;
            }
            set {
                _Name = value;
            }
        }

        /// <summary>
        /// 电子邮件类别(To,CC,BCC)
        /// </summary>
        public AddressType Type {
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
            // default(AddressType) is 0, which is none of the declared members. A new instance
            // starts with to instead.
            this._Type = default(AddressType);
            this._Name = null;
            this._Address = null;
        }
        #endregion
    }
}
