using System.Windows.Forms;
using System.ComponentModel;
using PrilaTro.Data;

namespace PrilaTro {
    class Program {
        public static void Main(string[] args) {
            enmType autoMode = enmType.Settings;
            frmVT2Reminder vt2Reminder;

            // Later flags win, so with -h -d the mode is Daily. Unknown arguments are ignored, and
            // with no arguments the mode stays Settings.
            if (args.Length > 0) {
                foreach (string arg in args) {
                    if (arg == "-q") autoMode = enmType.Logon;
                    else if (arg == "-h") autoMode = enmType.Hourly;
                    else if (arg == "-d") autoMode = enmType.Daily;
                    else if (arg == "-w") autoMode = enmType.Weeckly;

                }
            }

            vt2Reminder = new frmVT2Reminder(autoMode);
            vt2Reminder.Closing += new CancelEventHandler(vt2Reminder_Closing);
            // Runs the message loop without a main form, so the process ends only through
            // Application.ExitThread when the reminder closes.
            Application.Run();
            // Removes the tray icon while the display is still open; Mono's finalizer fails later.
            vt2Reminder.Dispose();
        }

        protected static void vt2Reminder_Closing(object sender, CancelEventArgs e) {
            if (!e.Cancel)
                Application.ExitThread();
        }
    }
}
