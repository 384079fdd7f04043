/*
 * Turns a finished game report into files for an external print module and then runs that module.
 * doPrint first writes the seven signature images as JPEG files, but only when the signature
 * dialog was confirmed. It then flattens the report's single values and both team tables into a
 * two-column name/value table, and merges the goal sequence with the event list into a second
 * table. Both tables are written as XML with schema into the user's Personal folder. The module
 * executable is then started and awaited, and afterwards the XML and image files are removed.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Diagnostics;
using GardeLio.Spielbericht.Tools;
using System.Runtime.InteropServices;
using System.Drawing;

namespace GardeLio.Spielbericht.Win
{
    /// <summary>
    /// Holds no state; all work happens in doPrint.
    /// </summary>
    class Print
    {
        public Print() 
        {
        }

        /// <summary>
        /// Preconditions: myTorfolge and myAnzeige each need at least one row. myGastMannschaft
        /// needs at least as many rows and columns as myHeimMannschaft, because both are read with
        /// the home table's indices. frm may be null, which skips the signature images.
        /// </summary>
        public void doPrint(Spielbericht.Win.frm_Unterschriften frm, Spiel myBericht)
        {
            // Any failure while decoding or saving an image is swallowed. The images after the
            // failing one are then not written, and printing still goes on.
            try
            {
                // Images are produced only when the signature dialog exists and was closed with
                // OK.
                if ((frm != null) && (frm.DialogResult == DialogResult.OK))
                {
                    // Each byte array is read in full as an encoded image and re-saved as JPEG at
                    // a fixed path in the drive root; the same pattern repeats for all seven
                    // signers.
                    MemoryStream MemStream = new MemoryStream(myBericht.myUnterschriftHeim, 0, myBericht.myUnterschriftHeim.Length); 
                    Image UnterschriftHeim = Image.FromStream(MemStream);
                    UnterschriftHeim.Save("c:\\UnterschriftHeim.jpg", System.Drawing.Imaging.ImageFormat.Jpeg);

                    MemoryStream MemStream2 = new MemoryStream(myBericht.myUnterschriftGast, 0, myBericht.myUnterschriftGast.Length);
                    Image UnterschriftGast = Image.FromStream(MemStream2);
                    UnterschriftGast.Save("c:\\UnterschriftGast.jpg", System.Drawing.Imaging.ImageFormat.Jpeg);

                    MemoryStream MemStream3 = new MemoryStream(myBericht.myUnterschriftMVHeim, 0, myBericht.myUnterschriftMVHeim.Length);
                    Image UnterschriftMVHeim = Image.FromStream(MemStream3);
                    UnterschriftMVHeim.Save("c:\\UnterschriftMVHeim.jpg", System.Drawing.Imaging.ImageFormat.Jpeg);

                    MemoryStream MemStream4 = new MemoryStream(myBericht.myUnterschriftMVGast, 0, myBericht.myUnterschriftMVGast.Length);
                    Image UnterschriftMVGast = Image.FromStream(MemStream4);
                    UnterschriftMVGast.Save("c:\\UnterschriftMVGast.jpg", System.Drawing.Imaging.ImageFormat.Jpeg);

                    MemoryStream MemStream5 = new MemoryStream(myBericht.myUnterschriftSchiri1, 0, myBericht.myUnterschriftSchiri1.Length);
                    Image UnterschriftSchiri1 = Image.FromStream(MemStream5);
                    UnterschriftSchiri1.Save("c:\\UnterschriftSchiri1.jpg", System.Drawing.Imaging.ImageFormat.Jpeg);

                    MemoryStream MemStream6 = new MemoryStream(myBericht.myUnterschriftSchiri2, 0, myBericht.myUnterschriftSchiri2.Length);
                    Image UnterschriftSchiri2 = Image.FromStream(MemStream6);
                    UnterschriftSchiri2.Save("c:\\UnterschriftSchiri2.jpg", System.Drawing.Imaging.ImageFormat.Jpeg);

                    MemoryStream MemStream7 = new MemoryStream(myBericht.myUnterschriftDelegierter, 0, myBericht.myUnterschriftDelegierter.Length);
                    Image UnterschriftDelegierter = Image.FromStream(MemStream7);
                    UnterschriftDelegierter.Save("c:\\UnterschriftDelegierter.jpg", System.Drawing.Imaging.ImageFormat.Jpeg);                
                }
            }
            catch (Exception)
            {
            }


            // Each row is one variable for the print module: the Variable column holds the key and
            // Wert holds the value.
            DataTable baseTable = new DataTable("llVars");
            baseTable.Columns.Add("Variable");
            baseTable.Columns.Add("Wert");

            // The date comes from the local clock at print time, in the current culture's short
            // format, not from the game.
            baseTable.Rows.Add(new object[] { "erstelltAm", "erstellt mit VELTEVIK-Spielbericht am " + System.DateTime.Now.ToShortDateString() });
            // The half-time result is the first column of the last row of myTorfolge; with an
            // empty table the index becomes -1 and this throws.
            baseTable.Rows.Add(new object[] { "HalbzeitErgebnis", myBericht.myTorfolge.Rows[myBericht.myTorfolge.Rows.Count - 1][0].ToString() });
            // The final result is the first cell of the first row of myAnzeige.
            baseTable.Rows.Add(new object[] { "EndErgebnis", myBericht.myAnzeige.Rows[0][0].ToString() });
            baseTable.Rows.Add(new object[] { "SpielDatum", myBericht.myAm });
            baseTable.Rows.Add(new object[] { "AnzahlOrdner", myBericht.myAnzahlOrdner });
            baseTable.Rows.Add(new object[] { "Bälle", myBericht.myBaelle });
            baseTable.Rows.Add(new object[] { "Beginn", myBericht.myBeginn });
            baseTable.Rows.Add(new object[] { "Bericht", myBericht.myBericht });
            baseTable.Rows.Add(new object[] { "Einspruch", myBericht.myEinspruch });
            baseTable.Rows.Add(new object[] { "EinspruchDurch", myBericht.myEinspruchDurch });
            baseTable.Rows.Add(new object[] { "EndeUm", myBericht.myEndeUm });
            baseTable.Rows.Add(new object[] { "Halle", myBericht.myHalle });
            baseTable.Rows.Add(new object[] { "LigaName", myBericht.myLigaName });
            baseTable.Rows.Add(new object[] { "PauseBis", myBericht.myPauseBis });
            baseTable.Rows.Add(new object[] { "PauseVon", myBericht.myPauseVon });
            baseTable.Rows.Add(new object[] { "Schiri1AUS", myBericht.mySchiri1AUS });
            baseTable.Rows.Add(new object[] { "Schiri1FK", myBericht.mySchiri1FK });
            baseTable.Rows.Add(new object[] { "Schiri1KM", myBericht.mySchiri1KM });
            baseTable.Rows.Add(new object[] { "Schiri2AUS", myBericht.mySchiri2AUS });
            baseTable.Rows.Add(new object[] { "Schiri2FK", myBericht.mySchiri2FK });
            baseTable.Rows.Add(new object[] { "Schiri2KM", myBericht.mySchiri2KM });
            baseTable.Rows.Add(new object[] { "SchiriAbfahrt1", myBericht.mySchiriAbfahrt1 });
            baseTable.Rows.Add(new object[] { "SchiriAbfahrt2", myBericht.mySchiriAbfahrt2 });
            baseTable.Rows.Add(new object[] { "SchiriHeimkehr1", myBericht.mySchiriHeimkehr1 });
            baseTable.Rows.Add(new object[] { "SchiriHeimkehr2", myBericht.mySchiriHeimkehr2 });
            baseTable.Rows.Add(new object[] { "SchiriTxt11", myBericht.mySchiriTxt11 });
            baseTable.Rows.Add(new object[] { "SchiriTxt21", myBericht.mySchiriTxt21 });
            baseTable.Rows.Add(new object[] { "SchiriTxt12", myBericht.mySchiriTxt12 });
            baseTable.Rows.Add(new object[] { "SchiriTxt22", myBericht.mySchiriTxt22 });
            baseTable.Rows.Add(new object[] { "Sekretaer1", myBericht.mySekretaer1 });
            baseTable.Rows.Add(new object[] { "SekretaerKosten", myBericht.mySekretaerKosten });
            baseTable.Rows.Add(new object[] { "Spielausweiskontrolle", myBericht.mySpielausweiskontrolle });
            baseTable.Rows.Add(new object[] { "Spielfeldaufbau", myBericht.mySpielfeldaufbau });
            baseTable.Rows.Add(new object[] { "Spielkleidung", myBericht.mySpielkleidung });
            baseTable.Rows.Add(new object[] { "SpielLeitungKosten", myBericht.mySpielLeitungKosten });
            baseTable.Rows.Add(new object[] { "SpielLeitung", myBericht.mySpielLeitung });
            baseTable.Rows.Add(new object[] { "Spielnummer", myBericht.mySpielnummer });
            baseTable.Rows.Add(new object[] { "Um", myBericht.myUm });
            baseTable.Rows.Add(new object[] { "ZeitNehmer1", myBericht.myZeitNehmer1 });
            baseTable.Rows.Add(new object[] { "ZeitNehmerKosten", myBericht.myZeitNehmerKosten });
            baseTable.Rows.Add(new object[] { "Zuschauer", myBericht.myZuschauer });

            // kz numbers the rows that produce MV variables, starting at 1; it advances only on
            // those rows.
            int kz = 1;
            // Every column of every home row yields variables for both teams. Example with 20
            // rows: row 0 gives the HeimMannschaft/GastMannschaft keys, rows 1 to 19 give
            // SpielerH2 to SpielerH20 (index plus one), and rows 16 to 19 additionally give
            // MVHeim1 to MVHeim4.
            for (int index = 0; index <= myBericht.myHeimMannschaft.Rows.Count - 1; index++)
            {
                 for (int index2 = 0; index2 <= myBericht.myHeimMannschaft.Columns.Count - 1; index2++)
                {

                    // Row 0 is emitted under the team-level prefix, with a space before the column
                    // name.
                    if (index == 0)
                    {
                        baseTable.Rows.Add(new object[] { "HeimMannschaft " + myBericht.myHeimMannschaft.Columns[index2].ColumnName, myBericht.myHeimMannschaft.Rows[index][index2].ToString() });
                        baseTable.Rows.Add(new object[] { "GastMannschaft " + myBericht.myGastMannschaft.Columns[index2].ColumnName, myBericht.myGastMannschaft.Rows[index][index2].ToString() });
                    }
                    if ((index > 0) && (index <= myBericht.myHeimMannschaft.Rows.Count))
                    { 
                        baseTable.Rows.Add(new object[] { "SpielerH" + (index + 1).ToString() + "_" + myBericht.myHeimMannschaft.Columns[index2].ColumnName, myBericht.myHeimMannschaft.Rows[index][index2].ToString() });
                        baseTable.Rows.Add(new object[] { "SpielerG" + (index + 1).ToString() + "_" + myBericht.myGastMannschaft.Columns[index2].ColumnName, myBericht.myGastMannschaft.Rows[index][index2].ToString() });
                    }
                    // Selects the last four rows. With fewer than five rows it includes row 0 as
                    // well, e.g. 3 rows give MVHeim1 to MVHeim3 starting at row 0.
                    if (index > myBericht.myHeimMannschaft.Rows.Count - 5)
                    {
                        baseTable.Rows.Add(new object[] { "MVHeim" + (kz).ToString() + "_" + myBericht.myHeimMannschaft.Columns[index2].ColumnName, myBericht.myHeimMannschaft.Rows[index][index2].ToString() });
                        baseTable.Rows.Add(new object[] { "MVGast" + (kz).ToString() + "_" + myBericht.myGastMannschaft.Columns[index2].ColumnName, myBericht.myGastMannschaft.Rows[index][index2].ToString() });
                    }
                }
                // kz is incremented after all columns of the row, so every column of one row
                // shares the same number.
                if (index > myBericht.myHeimMannschaft.Rows.Count - 5)
                {
                    kz++;
                }
            }

            // WriteSchema stores the column definitions with the data so a reader can rebuild the
            // table.
            baseTable.WriteXml(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\llVars.xml", System.Data.XmlWriteMode.WriteSchema);

            // Working on copies keeps the report's own tables free of the column and rows added
            // below.
            DataTable TorFolge = myBericht.myTorfolge.Copy();
            DataTable Ereignisse = myBericht.getEreignisse().Copy();
            
            TorFolge.Columns.Add("Ereignisse");

            // Event i goes into row i of the goal sequence; events beyond the number of goal rows
            // get rows of their own.
            for (int i = 0; i < Ereignisse.Rows.Count; i++)
            {
                string Temp = Ereignisse.Rows[i][0].ToString() as string;

                try
                {
                    // When row i does not exist, the indexer throws and the catch appends a row:
                    // three empty cells, then the event. For the event to land in Ereignisse, the
                    // goal table must have had exactly three columns before that column was added.
                    TorFolge.Rows[i]["Ereignisse"] = Temp;
                }
                catch
                {
                    TorFolge.Rows.Add(new object[] { "", "", "", Temp });
                }
            }
            // Renaming sets the element name used for this table in the XML instead of the
            // report's table name.
            TorFolge.TableName = "llDataTable";
            TorFolge.WriteXml(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\llDataTable.xml", System.Data.XmlWriteMode.WriteSchema);

            // The module is looked up next to the application's own executable.
            if (System.IO.File.Exists(Application.StartupPath + "/GardeLio.Win.ListLabel.exe"))
            {
                Process printProcess = new Process();
                printProcess.StartInfo.FileName = Application.StartupPath + "/GardeLio.Win.ListLabel.exe";
                printProcess.StartInfo.Arguments = "esb" + Path.DirectorySeparatorChar;
                printProcess.Start();
                // Blocks until the module exits, so the XML files are deleted only after it has
                // finished.
                printProcess.WaitForExit();
                System.IO.File.Delete(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\llVars.xml");
                System.IO.File.Delete(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + "\\llDataTable.xml");
            }
            else
            {
                // When the module is missing, this message is shown and the XML files are left in
                // the Personal folder.
                System.Windows.Forms.MessageBox.Show("Das Druckmodul wurde leider nicht gefunden. Sie können das Spiel auch ohne Presseberichte fortsetzen.");
            }

            // Only the first image file is tested. File.Delete does not throw for a missing file,
            // so the other six are removed whether or not they were written.
            if (System.IO.File.Exists("c:\\UnterschriftHeim.jpg"))
            {
                System.IO.File.Delete("c:\\UnterschriftHeim.jpg");
                System.IO.File.Delete("c:\\UnterschriftGast.jpg");
                System.IO.File.Delete("c:\\UnterschriftMVHeim.jpg");
                System.IO.File.Delete("c:\\UnterschriftMVGast.jpg");
                System.IO.File.Delete("c:\\UnterschriftSchiri1.jpg");
                System.IO.File.Delete("c:\\UnterschriftSchiri2.jpg");
                System.IO.File.Delete("c:\\UnterschriftDelegierter.jpg");
            }
        }
    }
}
