using System;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Checksum;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Tar;
using System.IO;

namespace GalriNia
{
    public class RarLib
    {
        #region Enumerations
        public enum enmSuffix
        {
            rar,
            zip,
        }
        public enum enmRarLevel
        {
            speichern = 0, //That means No compression
            sehr_schnell = 1, //Lowest Level of compression	
            schnell = 3,
            normal = 5,
            gut = 7,
            sehr_gut = 9,
        }
        #endregion

        #region private fields
        private string suffix;
        private string password;
        private enmRarLevel rarLevel;
        
        #endregion

        #region public properties
        /// <summary>
        /// Enthält die gewünschte Enndung
        /// </summary>
        public string Suffix
        {
            set
            {
                // A leading dot is added when missing, so "zip" and ".zip" both give ".zip".
                if (value.StartsWith("."))
                {
                    this.suffix = value;
                }
                else
                {
                    this.suffix = "." + value;
                }
            }
            get { return this.suffix; }
        }

        /// <summary>
        /// Enthält das vergebene Passwort
        /// </summary>
        public string Password
        {
            set { this.password = value; }
            get { return this.password; }
        }

        /// <summary>
        /// Installiert den gewünschten Komprimierungsgrad
        /// </summary>
        public enmRarLevel RarLevel
        {
            set { this.rarLevel = value; }
            get { return this.rarLevel; }
        }
        #endregion

        /// <summary>
        /// Priparieren der notwendige Variable
        /// </summary>
        public RarLib()
        {
            // The default suffix is ".rar" even though the content is a ZIP archive.
            this.suffix = "." + enmSuffix.rar;
            this.password = "PLACEHOLDER_PASSWORD";
            this.rarLevel = enmRarLevel.sehr_gut;
        }

        /// <summary>
        /// Starten des Zipprosseses
        /// </summary>
        /// <param name="CurrentFileName">full-qualifizierte Dateiname der Datei die komprimiert werden soll.</param>
        /// <returns>komprimierte Datei</returns>
        public string ZipFile(string CurrentFileName)
        {
            Crc32 crc32 = new Crc32();
            //ZIP Data einlesen
            FileStream FSO = File.OpenRead(CurrentFileName);
            // The archive is written next to the source with the suffix appended, e.g. "a.txt"
            // becomes "a.txt.rar"; an existing file of that name is overwritten.
            ZipOutputStream zs = new ZipOutputStream(File.Create(CurrentFileName + Suffix));
            // The enum values 0 to 9 map directly onto the deflate level, with 0 meaning stored
            // without compression.
            zs.SetLevel((int)RarLevel);

            // The whole file is buffered in memory, so its length must fit in a single byte array.
            byte[] buffer = new byte[FSO.Length];
            FSO.Read(buffer, 0, buffer.Length);

            // Useres abch ipm Header speichern
            ZipEntry zipEntry = new ZipEntry(GetFileName(CurrentFileName));
            zipEntry.DateTime = System.DateTime.Now;
            zs.Password = Password;
            zipEntry.Size = FSO.Length;
            FSO.Close();

            // Serstellen eine CRC Prüfsumme (CYRCLE redundant check)
            crc32.Reset();
            // The CRC and size are set on the entry before PutNextEntry, so the header carries
            // them ahead of the data.
            crc32.Update(buffer);
            zipEntry.Crc = crc32.Value;

            zs.PutNextEntry(zipEntry);

            zs.Write(buffer, 0, buffer.Length);
            zs.Finish();
            zs.Close();
            return CurrentFileName + Suffix;
        }

        /// <summary>
        /// Liest die gewünschte Datei ein und entpackt sie.
        /// </summary>
        /// <param name="FileName">Voller komprimierter Dateipfad der zu entpackenden Datei.</param>
        /// <returns></returns>
        public bool UnZipFile(string FileName)
        {
            // Stays false unless every step of unpacking and renaming has completed.
            bool Success = false;
            // Zu entpackende Datei einlesen
            ZipInputStream s = new ZipInputStream(File.OpenRead(FileName));
            s.Password = Password;
            
            string fileName = string.Empty;
            FileStream fileStream = null;
            try
            {
                ZipEntry theEntry;
                while ((theEntry = s.GetNextEntry()) != null)
                {
                    fileName = Path.GetFileName(theEntry.Name);
                    // create file
                    if (fileName != String.Empty)
                    {
                        // Nur ein Eintrag passt an die Stelle des Archivs
                        if (fileStream != null)
                            throw new IOException("Das Archiv enthält mehr als eine Datei.");
                        // dateiname.zipx.tmp wird angelegt 
                        fileStream = File.Create(FileName + ".tmp");

                        int size = 2048;
                        byte[] data = new byte[2048];
                        while (true)
                        {
                            // Read returns 0 only when the current entry is exhausted, which ends
                            // the copy loop.
                            size = s.Read(data, 0, data.Length);
                            if (size > 0)
                            {
                                fileStream.Write(data, 0, size);
                            }
                            else
                            {
                                // Wenn keine Daten mehr im ZipStream sind wird Loop verlassen
                                break;
                            }
                        }
                        fileStream.Close();
                    }
                }
                // The input stream must be closed before the archive can be replaced, since the
                // open handle would block it.
                s.Close();  
                // *.ZIPX ersetzt die *.ZIP; ohne *.ZIPX bleibt die *.ZIP unverändert
                File.Copy(FileName + ".tmp", FileName, true);
                // *.ZIPX wird gelöscht
                File.Delete(FileName + ".tmp");
                Success = true;
            }
            catch
            {
                if (FileName != String.Empty)
                {
                    if (fileStream != null || s != null)
                    {
                        // Zurücksetzen 
                        if (s != null)
                        {
                            s.Close();
                        }
                        s = null;
                        if (fileStream != null)
                        {
                            fileStream.Close();
                        }
                        // On any failure once the streams are closed, the .tmp file is deleted
                        // and the archive is kept as it was.
                        File.Delete(FileName + ".tmp");
                    }
                }
            }
            return Success;
        }
        /// <summary>
        /// Der volle Dateipfad wird in den Dateinamen mit Endung umgewandelt.
        /// </summary>
        /// <param name="Fullname"></param>
        /// <returns></returns>
        private string GetFileName(string Fullname)
        {
            //Dateiname aus vollem Dateinamen extrahieren
            string Temp = Fullname.Substring(Fullname.LastIndexOf("\\") + 1);
            // Underscores are stripped from the entry name, e.g. "C:\x\my_file.txt" is stored as
            // "myfile.txt".
            return Temp.Replace("_",string.Empty);
        }

    }
}
