/*
 * Runs one zip or unzip job from the arguments given at construction, then closes the form. The
 * first argument picks the action, the second is the archive path, and the third is the extract
 * folder or the file to add.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Ionic.Zip;

namespace WindowsApplication1
{
    public partial class frmZip : Form
    {
        string[] sArgs = null; 

        public frmZip(string[] args)
        {
            InitializeComponent();
            sArgs = args; 
        }

        private void frmZip_Load(object sender, EventArgs e)
        {
            if (sArgs[0].ToUpper() == "UNZIP")
            {
                ZipFile zip = ZipFile.Read(sArgs[1]);
                zip.ExtractAll(sArgs[2], ExtractExistingFileAction.OverwriteSilently);
            }    

            if (sArgs[0].ToUpper() == "ZIP")
            {
                // Deleting any existing archive first means the saved zip holds only the one file
                // added below.
                File.Delete(sArgs[1]); 

                ZipFile zip = new ZipFile(sArgs[1]);
                // The empty directory name puts the file at the archive root, without its folder
                // path.
                zip.AddFile(sArgs[2], "");
                zip.Save();
            }

            // The form closes whether or not the first argument matched either action.
            this.Close(); 
            

        }


    }
}
