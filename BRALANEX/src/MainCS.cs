using System;
using System.Security.Cryptography;
using Microsoft.Win32;
using CyriMex;

namespace BRALANEX
{
    class MainCS
    {
        [STAThread]
        private static void Main(string[] args)
        {
            Programm NorrelixPrg = new Programm();

            try
            {
                if (args.Length > 0)
                {
                    NorrelixPrg.SerialNo = args[0];
                }
                else
                {
                    throw (new System.Exception());
                }

                Console.WriteLine(" ");

                Console.WriteLine(NorrelixPrg.Line);
                Console.WriteLine("*****          Vokabel Trainer 2.0 - Support Unterstützung           *****");
                Console.WriteLine(NorrelixPrg.Line);
                Console.WriteLine(" ");
                NorrelixPrg.Print("Der eingegebene Code wird vom Programm nicht angenommen!");
                 Console.WriteLine(" ");
                NorrelixPrg.Print("Die Kundennummer kann nun überprüft werden und an den Her-");
                NorrelixPrg.Print("steller eine Anforderung zur Überprüfund des Codes gesendent werden!");
                Console.WriteLine(" ");
                NorrelixPrg.Print("Soll der Vorgang fortgesetzt werden?");
                Console.WriteLine("");
                
                Console.Write("<J> für weiter, <N> für Abbrechen: ");

                if (Console.ReadLine().ToUpper() != "J")
                {
                    Console.WriteLine(" ");
                    Console.WriteLine("Tool wird beendet!");
                    System.Threading.Thread.Sleep(2000);
                    return;
                }

                Console.WriteLine(" ");
                Console.Write("Kundennummer wird geprüft.");
                System.Threading.Thread th = new System.Threading.Thread(NorrelixPrg.ShowWait);
                th.IsBackground = true;
                th.Start();

                NorrelixPrg.CostumerNumberNew();
                while (th.IsAlive)
                {
                    System.Threading.Thread.Sleep(500);
                }

                Console.WriteLine(" ");
                Console.WriteLine(" ");

                NorrelixPrg.SendMail();

                System.Threading.Thread.Sleep(5000);
            }
            catch
            {
                Console.WriteLine(" ");
                Console.WriteLine(NorrelixPrg.Line);
                Console.WriteLine("*****          Vokabel Trainer 2.0 - Support Unterstützung           *****");
                Console.WriteLine(NorrelixPrg.Line);
                Console.WriteLine(" ");

                Console.WriteLine("Kein gültiger Aufruf!");
                System.Threading.Thread.Sleep(5000);
            }
        }
    }
}
