using System;
using System.Security.Principal;
using System.Security.Cryptography;
using System.Threading;
using CyriMex;

namespace BRALANEX
{
    class Programm : RCMain
    {
        string OldCostumerNumber = String.Empty;
        string NewCostumerNumber = String.Empty;
        Int64 serialNo = 0;
        char cr = Convert.ToChar(13);
        string line = "**************************************************************************";
        string emptyLine = String.Empty;

        #region properties
        internal String SerialNo
        {
            set
            {
                // Convert.ToInt64 throws FormatException on non-digit text and turns null into 0.
                // The value also replaces the base volumeSerialNumber, so a later CreateCostumerNo
                // derives the customer number from it instead of from the disk.
                this.serialNo = Convert.ToInt64(value);
                this.volumeSerialNumber = this.serialNo;
            }
        }


        #endregion

        #region internal methods
        internal void Wait(int durationTime)
        {
            System.Threading.Thread.Sleep(durationTime);
        }

        internal String Line
        {
            get { return line; }
        }

        internal String EmptyLine
        {
            get { return emptyLine; }
        }

        internal void ShowWait()
        {
            ShowWait(35);
        }

        internal void ShowWait(int durationTime)
        {
            int i = 0;
            // The do-while with <= runs durationTime + 2 times at 100 ms each; the default 35
            // prints 37 dots in about 3.7 seconds.
            do
            {
                Console.Write(".");
                Wait(100);
                i++;
            }
            while (i <= durationTime + 1);
        }

        internal void CostumerNumberNew()
        {
            // The old number must be read before RegSetValues overwrites it. The bool from
            // RegSetValues is dropped, so after a failed write New equals Old.
            OldCostumerNumber = this.RegReadCostumerNo();
            this.RegSetValues();
            NewCostumerNumber = this.RegReadCostumerNo();
        }

        internal void SendMail()
        {
            // cr is a bare carriage return (char 13) with no line feed, so each body line ends in
            // CR only.
            String sBody = "Anforderung neue Kundennummer!" + cr;
            sBody = sBody + "Old: " + OldCostumerNumber + cr;
            sBody = sBody + "New: " + NewCostumerNumber + cr;

            sBody = sBody + cr;
            sBody = sBody + "User:       " + System.Environment.UserName + cr;
            sBody = sBody + "Machine:    " + System.Environment.MachineName + cr;
            sBody = sBody + "CurrentDic: " + System.Environment.CurrentDirectory + cr;
            sBody = sBody + "OS:         " + System.Environment.OSVersion;

            CyriMex.SsmMail sMail = new SsmMail();
            sMail.Body = new SsmMailBody(sBody);

            Console.WriteLine(" ");
            Print("Es wird nun an den Hersteller von VT2 eine");
            Print("Mail mit der Anforderung für eine neuen Code");
            Print("gesendet!");
            Console.WriteLine(" ");
            Print("Hier für wird Ihre eMail-Adresse benötigt.");
            Console.WriteLine(" ");
            Print(this.Line);
            Print("ACHTUNG an diese Mail erfolgt die Antwort für diese Anforderung!!!");
            Print("Verwenden Sie bitte die gleiche Mail-Adresse wie bei der Registrierung.");
            Print(this.Line);
            Console.WriteLine(" ");
            Console.WriteLine(" ");
            Console.WriteLine("<< Mit Enter die Eingabe abschließen >>");

            Print("Ihre eMail: ");
            // Taken as typed; an empty line is passed on unchanged.
            sMail.FromAddress = Console.ReadLine();
            Console.WriteLine(" ");
            Print("Mail wird verschickt, bitte warten...");

            sMail.FromName = "NewCostumerNumber-VT2";
            sMail.Password = "<SMTP_PASSWORD>";
            sMail.SmtpServer = "smtp.1und1.de";
            sMail.Username = "support@vokabeltrainer.example";
            sMail.Subject = "NewCostumerNumber";

            sMail.Receivers = new SsmMailAddress[1] { new SsmMailAddress("NewCostumerNumber", "support@vokabeltrainer.example", AddressType.to) };

            sMail.Priority = MailPriority.High;
            
            // On failure the user only gets a message and has to start again; nothing is retried
            // here.
            if (!sMail.sendMail())
            {
                Console.WriteLine("Bitte den Vorgang wiederholen, die Mail konnte");
                Console.WriteLine("nicht versendet werden!");
                return;
            }
            Console.WriteLine(" ");
            Console.WriteLine("Die Anforderung wurde verschickt!");
        }

        internal void Print(String message)
        {
            Console.WriteLine("");
            // One character every 25 ms after a leading newline, so a 40-character message takes
            // about one second. A null message throws.
            for (int i = 0; i < message.Length; i++)
            {
                Console.Write(message.Substring(i,1));
                Thread.Sleep(25);
            }
        }
        #endregion
    }
}
