/*
 * Shows Message in a borderless yellow popup at the bottom right of the primary screen, just above
 * the taskbar, for three seconds. ShowBox sizes a label to the measured text and the form to the
 * label, then closes the form. The calling thread is blocked for the whole time.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Threading;

namespace PrilaTro {
    class NotifyBox {
        private Form notifyBox;
        private string message;

        public string Message {
            get { return message; }
            set { message = value; }
        }

        public void ShowBox() {
            notifyBox = new Form();
            notifyBox.FormBorderStyle = FormBorderStyle.None;
            notifyBox.AllowTransparency = true;
            notifyBox.BackColor = Color.Yellow;
            notifyBox.ShowInTaskbar = false;
            

            Label lblText = new Label();
            lblText.Text = message;
            lblText.Font = new Font(FontFamily.GenericSansSerif, 11, FontStyle.Regular);
               
            
            Graphics g = notifyBox.CreateGraphics();
            lblText.Size = g.MeasureString(message, lblText.Font).ToSize();
            g.Dispose();
            lblText.Location = new Point(0, 0);
            notifyBox.Controls.Add(lblText);
            notifyBox.Size = lblText.Size;

            notifyBox.StartPosition = FormStartPosition.Manual;

            // For example, a 1920x1080 screen, a 40-pixel taskbar and a 200x20 box put the box at
            // (1720, 1020).
            notifyBox.DesktopLocation = new Point(Screen.PrimaryScreen.Bounds.Width-notifyBox.Size.Width, 
                Screen.PrimaryScreen.Bounds.Height - WindowsHelper.GetTaskbarHeigh()-notifyBox.Size.Height);

            notifyBox.Show();
            // Lets the form paint before Sleep blocks the thread, because no messages are
            // processed during the wait.
            Application.DoEvents();
            Thread.Sleep(3000);

            notifyBox.Close();
        }
    }
}
