using System;
using System.Windows.Forms;

using ConfigInfoName;  // where info on dirs are found.

namespace configCM
{
	/// <summary>
	/// The main window: holds the GetFormFolder page, and its OK drives the copy through processOK2.
	/// </summary>
	public class MainForm : Form
	{
		private System.Windows.Forms.TabControl tabControl1;
		private GetFormFolder getFormFolder;
		private System.Windows.Forms.Button OKButton;

		public MainForm( ref CConfigInfo cmConfigIn )
		{
			getFormFolder = new GetFormFolder( ref cmConfigIn );
			tabControl1 = new System.Windows.Forms.TabControl();
			tabControl1.Name = "tabControl1";
			tabControl1.Size = new System.Drawing.Size( 560, 350 );
			tabControl1.Controls.Add( getFormFolder );
			OKButton = new System.Windows.Forms.Button();
			OKButton.Name = "OKButton";
			OKButton.Location = new System.Drawing.Point( 241, 360 );
			OKButton.Text = "OK";
			OKButton.Click += new System.EventHandler( this.process_OK );
			this.ClientSize = new System.Drawing.Size( 560, 395 );
			this.Controls.Add( tabControl1 );
			this.Controls.Add( OKButton );
			this.Text = getFormFolder.Text;
		}

		private void process_OK( object sender, System.EventArgs e )
		{
			// On false the window stays open, so the folder can be mended.
			if ( getFormFolder.processOK2() == true )
			{
				Close();
			}
		}

		[STAThread]
		static void Main()
		{
			// The forms ship beside configCM.exe.
			CConfigInfo cmConfig = new CConfigInfo();
			cmConfig.setInstallFld( Application.StartupPath );
			Application.Run( new MainForm( ref cmConfig ) );
		}
	}
}
