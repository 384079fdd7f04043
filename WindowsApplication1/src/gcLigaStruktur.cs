/*
 * Shows a league hierarchy from the veltevikData web service as a tree, where each node's key is a
 * 39-character code made of 3-character segments. init builds the top level for the current
 * SportArt and then, if Recht is set, loads each ancestor level of that code in turn and selects
 * its node. Selecting a node runs the AfterSelect handler, which loads that node's children on
 * demand through LadeOrdner. getImageIndex picks each node's icon from the trailing zeros of its
 * code. Set SportArt and Recht before calling init.
 */
#region Using directives

using System;

using System.Windows.Forms;
using System.Data;
using System.ComponentModel;

#endregion

namespace WindowsApplication1
{
	public class gcLigaStruktur : System.Windows.Forms.UserControl
	{
		public System.Windows.Forms.TreeView treeView1;
		private System.Windows.Forms.ImageList imageList1;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(gcLigaStruktur));
			this.treeView1 = new System.Windows.Forms.TreeView();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			// 
			// treeView1
			// 
			this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.treeView1.ImageIndex = 0;
			this.treeView1.ImageList = this.imageList1;
            this.treeView1.Location = new System.Drawing.Point(0, 0);
			this.treeView1.Name = "treeView1";
			this.treeView1.SelectedImageIndex = 0;
			this.treeView1.Size = new System.Drawing.Size(260, 519);
			this.treeView1.TabIndex = 2;
			this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_NodeMouseDoubleClick);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "gelb.JPG");
			this.imageList1.Images.SetKeyName(1, "gruen.JPG");
			this.imageList1.Images.SetKeyName(2, "mannschaft.jpg");
			// 
			// gcLigaStruktur
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.treeView1);
			this.Name = "gcLigaStruktur";
            this.Size = new System.Drawing.Size(260, 519);
			this.ResumeLayout(false);

		}
		#endregion


		private System.ComponentModel.IContainer components = null;

		private string _User = "";
		private string _UserName = "";
        private string _SportArt = "";
		private string _Recht = "";

		public gcLigaStruktur()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}
		public string  User
		{
			get
			{
				return _User;
			}
			set
			{
				this._User = value;
			}			
		}
		public string  Recht
		{
			get
			{
				return _Recht;
			}
			set
			{
				// Any '?' becomes '0', so those segments read as empty and end the ancestor walk
				// in init.
				this._Recht = value.Replace("?", "0");
			}			
		}
		public string UserName
		{
			get
			{
				return _UserName;
			}
			set
			{
				this._UserName = value;
			}			
		}
        public string SportArt
        {
            get
            {
                return _SportArt;
            }
            set
            {
                this._SportArt = value;
            }
        }

		private void gcLigaStruktur_Load(object sender, System.EventArgs e)
		{

		}

		public void init() 
		{
            // Each service call builds a new proxy with the user name and password from the
            // application settings.
            lanviVan.veltevikData g_DataVELTEVIK = new lanviVan.veltevikData();
            g_DataVELTEVIK.Credentials = new System.Net.NetworkCredential(Properties.Settings.Default.ServiceBenutzer, Properties.Settings.Default.ServicePasswort);
            DataTable dt = null;
            // The sport picks the root code whose children form the top level: "001" for HANDBALL
            // and "002" for HANDBALLAT, padded with zeros.
            if (SportArt.ToUpper().Trim() == "HANDBALL")
            {
                dt = g_DataVELTEVIK.getLiga("001000000000000000000000000000000000000", SportArt);
            }
            else if (SportArt.ToUpper().Trim() == "HANDBALLAT")
            {
                dt = g_DataVELTEVIK.getLiga("002000000000000000000000000000000000000", SportArt);
            }
			treeView1.Nodes.Clear();
			for (int i = 0; i < dt.Rows.Count; i++)
			{
                // Keeps only rows whose characters at index 4–5 parse above 9. For example,
                // "001010…" gives "10", so that row is shown.
                if (Convert.ToInt32(dt.Rows[i]["Liga"].ToString().Substring(4, 2)) > 9)
                {
                    treeView1.Nodes.Add(dt.Rows[i]["Liga"].ToString(), dt.Rows[i]["Name"].ToString(), getImageIndex(dt.Rows[i]["Liga"].ToString()), getImageIndex(dt.Rows[i]["Liga"].ToString()));
                }
			}
			if (_Recht != "") 
			{
				// Walks the prefixes of _Recht in 3-character steps, from 6 up to the full 39. For
				// "001010020000…", it loads children of "001010" and then "001010020", each padded
				// with zeros. At 12 the prefix ends with "000", so the walk stops.
				int iPos = 6;
				while (iPos <= 39)
				{
					string sZwischenNode = _Recht.Substring(0, iPos);
					if (sZwischenNode.EndsWith("000"))
					{
						break;
					}
					// The literal has 39 zeros, so Substring(iPos) adds the 39−iPos zeros needed
					// to restore full length.
					sZwischenNode += "000000000000000000000000000000000000000".Substring(iPos);
					LadeOrdner(sZwischenNode);
					iPos += 3;
				}
				treeView1.ExpandAll();
				TreeNode[] myNodes = treeView1.Nodes.Find(_Recht, true);
				// Setting SelectedNode raises AfterSelect, which also loads the selected node's
				// own children.
				treeView1.SelectedNode = myNodes[0];
			}
		}
		private void treeView1_NodeMouseDoubleClick(object sender, System.Windows.Forms.TreeNodeMouseClickEventArgs e)
		{
		}

        /// <summary>
        /// Replaces a node's children with the service rows for its code. It runs only for codes
        /// ending in "000", and the node must already be in the tree, because Find(...)[0] needs a
        /// match.
        /// </summary>
        private void LadeOrdner(string sName)
        {

            lanviVan.veltevikData g_DataVELTEVIK = new lanviVan.veltevikData();
            g_DataVELTEVIK.Credentials = new System.Net.NetworkCredential(Properties.Settings.Default.ServiceBenutzer, Properties.Settings.Default.ServicePasswort);
            DataTable dt = null;


            if (sName.EndsWith("000"))
            {
                dt = g_DataVELTEVIK.getLiga(sName, SportArt);

                TreeNode tn = treeView1.Nodes.Find(sName, true)[0];
                tn.Nodes.Clear();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    tn.Nodes.Add(dt.Rows[i]["Liga"].ToString(), dt.Rows[i]["Name"].ToString(), getImageIndex(dt.Rows[i]["Liga"].ToString()), getImageIndex(dt.Rows[i]["Liga"].ToString()));
                }
            }
        }

        /// <summary>
        /// A code not ending in "000" gets index 2 (key "mannschaft.jpg"). One ending in "000" but
        /// not "00000" gets 1, and one ending in "00000" gets 0.
        /// </summary>
        private int getImageIndex(string sLiga)
        {
            int iReturn = 0;

            if (!sLiga.EndsWith("000"))
            {
                iReturn = 2;
            }
            else
            {
                if (!sLiga.EndsWith("00000"))
                {
                    iReturn = 1;
                }
                else 
                {
                    iReturn = 0;
                }
            }
            return iReturn;
        }

        /// <summary>
        /// Fills the top level with the children of root "001", or with the service's name search
        /// when sSuch is not empty. This top level has no column filter.
        /// </summary>
        private void ladeTreeview(string sSuch)
        {
            lanviVan.veltevikData g_DataVELTEVIK = new lanviVan.veltevikData();
            g_DataVELTEVIK.Credentials = new System.Net.NetworkCredential(Properties.Settings.Default.ServiceBenutzer, Properties.Settings.Default.ServicePasswort);
            DataTable dt = null;
            if (sSuch == "")
            {
                dt = g_DataVELTEVIK.getLiga("001000000000000000000000000000000000000", SportArt);
            }
            else 
            {
                dt = g_DataVELTEVIK.getLigaByName(sSuch, SportArt);
            }

            treeView1.Nodes.Clear();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                treeView1.Nodes.Add(dt.Rows[i]["Liga"].ToString(), dt.Rows[i]["Name"].ToString(), getImageIndex(dt.Rows[i]["Liga"].ToString()), getImageIndex(dt.Rows[i]["Liga"].ToString()));
            }

        }

        /// <summary>
        /// This is the AfterSelect handler wired up in InitializeComponent, so each selection
        /// reloads the selected node's children.
        /// </summary>
        private void treeView1_NodeMouseDoubleClick(object sender, TreeViewEventArgs e)
        {
            LadeOrdner(e.Node.Name);
        }

	}
}
