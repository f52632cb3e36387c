/*
 * A tab page where the user ticks form checkboxes and picks a target folder, then copies the
 * chosen form files from the install folder held in a shared CConfigInfo into that folder. The
 * constructor ticks every box and fills the folder from the first default path that exists. Browse
 * updates svLytecFormDir and the text box. processOK2, or the hidden OK button, checks that the
 * folder exists and then calls copyForms, which maps each ticked box to file names and passes each
 * one to copyAForm. A missing folder or a failed copy shows a message box.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using System.IO;

using ConfigInfoName;  // where info on dirs are found.

namespace configCM
{
	/// <summary>
	/// Summary description for GetFormFolder.
	/// </summary>
	public partial class GetFormFolder : TabPage
	{
		/// <summary>
		/// Target folder for the copies. It is set by the constructor default, by BrowseDialog on
		/// OK and by processOK2 from the text box, and it is read by ValidateFormDir and copyAForm.
		/// </summary>
		private System.String svLytecFormDir;
		/// <summary>
		/// Built once in the constructor and reused, so each browse opens at the last selected
		/// path.
		/// </summary>
		private System.Windows.Forms.FolderBrowserDialog fbd;
		/// <summary>
		/// Shared settings object; only its install folder is read here, as the copy source.
		/// </summary>
		private ConfigInfoName.CConfigInfo cmConfig;
		private System.Windows.Forms.Button getFormDirBrowse;
		private System.Windows.Forms.TextBox inputFormFolder;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button OKButton;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.CheckBox formNYMcaid;
		private System.Windows.Forms.CheckBox formNYEMPMcare;
		private System.Windows.Forms.CheckBox formPAMcare;
		private System.Windows.Forms.CheckBox formCareCore;
		private System.Windows.Forms.CheckBox formNJMcare;
		private System.Windows.Forms.CheckBox formNYBlue;
		private System.Windows.Forms.CheckBox formNYGHIMcare;
		private System.Windows.Forms.Button SkipCopyButton;
		private System.Windows.Forms.CheckBox NYSecMCare;
		private System.Windows.Forms.Button unCheckBtn;
		private System.Windows.Forms.Button checkAllBtn;
		// Required designer variable.
		private System.ComponentModel.Container components = null;

		public GetFormFolder(ref CConfigInfo cmConfigIn )
		{
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();
				// Must follow InitializeComponent, because the checkboxes exist only after it
				// runs.
				doCheckAll();
				// OK and SKIP COPY start hidden, so their handlers run only if other code shows
				// them; processOK2 does the same check and copy without them.
				OKButton.Visible = false;
				SkipCopyButton.Visible = false;
				// make visible later, when using other methods
				cmConfig = cmConfigIn;

				// If no default folder exists this is empty, which leaves the text box blank and
				// gives the browser no preset path.
				svLytecFormDir = setFormFolderDefault();
				inputFormFolder.Text = svLytecFormDir;

				//
				// Certain site may store Lytec in other than default, browse for it
				//
				fbd = new FolderBrowserDialog();
				fbd.Description = "Select the folder which holds your Lytec forms";
				fbd.ShowNewFolderButton = true;
				fbd.SelectedPath = svLytecFormDir ;
			}
			catch
			{
				// Releases whatever InitializeComponent already created before passing the failure
				// on, so no half-built page is left behind.
				Dispose();
				throw;
			}
			return;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				if ( components != null )
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		public bool processOK2( )
		{
			// pass back if OK
			bool
				breturn = true;

			// Reads the text box first, so a path typed by hand is used as well as one picked with
			// Browse. For example, typing D:\Forms and then calling this copies into D:\Forms if
			// that folder exists.
			svLytecFormDir = inputFormFolder.Text;
			if ( this.ValidateFormDir() == true)
			{
				// copyForms runs only once the folder is known to exist. A missing folder has
				// already shown its own message, so only copy failures are reported here.
				if ( this.copyForms() == false )
				{
					showAMessage( "Some forms did not copy. Please reinstall. Form Directory: "
						+ svLytecFormDir , "Severe ERROR some Lytec forms did not copy" );
					breturn = false;
				}
			}
			else
			{
				breturn = false;
			}
			return breturn;
		}

		private void showFolders(object sender, System.EventArgs e)
		{
			// Validation runs even after Cancel, so a missing folder is reported again.
			this.BrowseDialog();
			this.ValidateFormDir();
		}

		private void process_OK(object sender, System.EventArgs e)
		{
			// Uses svLytecFormDir as last set by the constructor or by Browse; text typed into the
			// box is not read here.
			if ( this.ValidateFormDir() == true)
			{
				if ( this.copyForms() == false )
				{
					showAMessage( 
						"Some forms did not copy. Please reinstall. Form Directory: "
						+ svLytecFormDir , 
						"Severe ERROR some Lytec forms did not copy"  );
				}
			}

			this.startSetClaimsData();
		}

		private void processSkipCopyButton(object sender, System.EventArgs e)
		{
			this.startSetClaimsData();
		}

		private void processUnCheckBtn(object sender, System.EventArgs e)
		{
			doUnCheckAll();
		}

		private void processCheckBtn(object sender, System.EventArgs e)
		{
			doCheckAll();
		}

		/// <summary>
		/// Clears all eight boxes, including NYSecMCare, so a copy run afterwards copies nothing.
		/// </summary>
		private void doUnCheckAll( )
		{
			formNYMcaid.CheckState			= System.Windows.Forms.CheckState.Unchecked;
			formNYEMPMcare.CheckState		= System.Windows.Forms.CheckState.Unchecked;
			formPAMcare.CheckState			= System.Windows.Forms.CheckState.Unchecked;
			formCareCore.CheckState			= System.Windows.Forms.CheckState.Unchecked;
			formNJMcare.CheckState			= System.Windows.Forms.CheckState.Unchecked;
			formNYBlue.CheckState			= System.Windows.Forms.CheckState.Unchecked;
			formNYGHIMcare.CheckState		= System.Windows.Forms.CheckState.Unchecked;
			NYSecMCare.CheckState			= System.Windows.Forms.CheckState.Unchecked;
		}
			
		private void doCheckAll( )
		{
			formNYMcaid.CheckState			= System.Windows.Forms.CheckState.Checked;
			formNYEMPMcare.CheckState		= System.Windows.Forms.CheckState.Checked;
			formPAMcare.CheckState			= System.Windows.Forms.CheckState.Checked;
			formCareCore.CheckState			= System.Windows.Forms.CheckState.Checked;
			formNJMcare.CheckState			= System.Windows.Forms.CheckState.Checked;
			formNYBlue.CheckState			= System.Windows.Forms.CheckState.Checked;
			formNYGHIMcare.CheckState		= System.Windows.Forms.CheckState.Checked;
			NYSecMCare.CheckState			= System.Windows.Forms.CheckState.Checked;
				
		}


		private void startSetClaimsData()
		{
		}

		/// <summary>
		/// Each ticked box copies its file and the matching _sec file. For formNYEMPMcare and
		/// formNYGHIMcare, the _sec file is copied only if NYSecMCare is also ticked, and
		/// NYSecMCare on its own copies nothing. A failed copy does not stop the later ones; it
		/// only makes the result false. Example: with formNYMcaid and formNYGHIMcare ticked and
		/// NYSecMCare clear, three files are tried, and one failure gives false.
		/// </summary>
		private bool copyForms( )
		{
			bool
				breturn = true;

			if ( formNYMcaid.CheckState == System.Windows.Forms.CheckState.Checked )
			{
				if ( this.copyAForm("edi_medicaid.lns") == false)
				{
					breturn = false;
				}

				if ( this.copyAForm("edi_medicaid_sec.lns") == false)
				{
					breturn = false;
				}
			}

			if ( formNJMcare.CheckState == System.Windows.Forms.CheckState.Checked )
			{
				if ( this.copyAForm("edi_nj_medicare.lns") == false)
				{
					breturn = false;
				}

				if ( this.copyAForm("edi_nj_medicare_sec.lns") == false)
				{
					breturn = false;
				}
			}

			if ( formNYEMPMcare.CheckState == System.Windows.Forms.CheckState.Checked )
			{
				if ( this.copyAForm("edi_emp_medicare.lns") == false)
				{
					breturn = false;
				}

				if ( NYSecMCare.CheckState == System.Windows.Forms.CheckState.Checked )
				{
					if ( this.copyAForm("edi_emp_medicare_sec.lns") == false)
					{
						breturn = false;
					}
				}
			}

			if ( formNYGHIMcare.CheckState == System.Windows.Forms.CheckState.Checked )
			{
				if ( this.copyAForm("edi_ghi_medicare.lns") == false)
				{
					breturn = false;
				}

				if ( NYSecMCare.CheckState == System.Windows.Forms.CheckState.Checked )
				{
					if ( this.copyAForm("edi_ghi_medicare_sec.lns") == false)
					{
						breturn = false;
					}
				}
			}

			if ( formPAMcare.CheckState == System.Windows.Forms.CheckState.Checked )
			{
				if ( this.copyAForm("edi_pa_medicare.lns") == false )
				{
					breturn = false;
				}

				if ( this.copyAForm("edi_pa_medicare_sec.lns") == false )
				{
					breturn = false;
				}
			}

			if ( formCareCore.CheckState == System.Windows.Forms.CheckState.Checked )
			{
				if ( this.copyAForm("edi_carecore.lns") == false)
				{
					breturn = false;
				}

				if ( this.copyAForm("edi_carecore_sec.lns") == false)
				{
					breturn = false;
				}
			}

			if ( formNYBlue.CheckState == System.Windows.Forms.CheckState.Checked )
			{
				if ( this.copyAForm("edi_blue.lns") == false)
				{
					breturn = false;
				}
				
				if ( this.copyAForm("edi_blue_sec.lns") == false)
				{
					breturn = false;
				}
			}
			
			return breturn;
		}

		/// <summary>
		/// Copies one form from the install folder into the form folder, over an older copy there.
		/// Returns false when it could not be copied; the callers show the message.
		/// </summary>
		private bool copyAForm( string formName )
		{
			// pass back if OK
			bool
				breturn = true;

			try
			{
				// Overwrite is true, so an existing copy is replaced. Any exception, such as a
				// missing source file, a missing target folder or a locked file, becomes false. If
				// the install folder is empty, Path.Combine yields only the file name, so the
				// source is looked up relative to the current directory.
				File.Copy( Path.Combine( cmConfig.getInstallFld(), formName ),
					Path.Combine( svLytecFormDir, formName ), true );
			}
			catch
			{
				breturn = false;
			}
			return breturn;
		}
	    		
		private void showAMessage( string message, string caption  )
		{
			// Every caption gets the same prefix, so all messages from this page share one title
			// start.
			caption = "GetFormFolder Dialog: " + caption;
			MessageBox.Show( message, caption, MessageBoxButtons.OK );
		}

		private bool ValidateFormDir()
		{
			// pass back if OK
			bool
				breturn = false;

			// Only existence is checked here; writability is tested later, by the copy itself. An
			// empty path, as left when no default was found, fails this check and shows the
			// message.
			if ( Directory.Exists(svLytecFormDir) == true)
			{
				breturn = true;
			} 
			else 
			{ 
				showAMessage( "Form Directory: " + svLytecFormDir
					+ " does not exist.  Select another folder.",
				  "Lytec Form Directory not found" );
			}
			return breturn;
		}

		/// <summary>
		/// Candidates under c:\program files are tried in the listed order, newest first, and the
		/// first one that exists wins. For example, if both the 2009 and 2007 folders exist, the
		/// 2009 one is returned. If none of them exist, the empty string is returned.
		/// </summary>
		private System.String setFormFolderDefault( )
		{
			String		sbreturn = null;

			// default to empty string
			sbreturn = "";
			
			//
			// default to the c:\\program files folder
			// 
			
			// for Lytec redistributed version 
			
			if ( Directory.Exists("c:\\program files\\Lytec 2009") == true)
			{
				sbreturn = "c:\\program files\\Lytec 2009";
			}
			else if ( Directory.Exists("c:\\program files\\Lytec 2008") == true)
			{
				sbreturn = "c:\\program files\\Lytec 2008";
			}
			else if ( Directory.Exists("c:\\program files\\Lytec 2007") == true)
			{
				sbreturn = "c:\\program files\\Lytec 2007";
			}
			else if ( Directory.Exists("c:\\program files\\NDCLytec 2006") == true)
			{
				sbreturn = "c:\\program files\\NDCLytec 2006";
			}
			else if ( Directory.Exists("c:\\program files\\NDCLytec 2005") == true)
			{
				sbreturn = "c:\\program files\\NDCLytec 2005";
			}
			else if ( Directory.Exists("c:\\program files\\NDCLytec") == true)
			{
				sbreturn = "c:\\program files\\NDCLytec";
			}
			else if ( Directory.Exists(
				"c:\\program files\\lytec systems\\lytec medical xe") == true)
			{
				sbreturn = "c:\\program files\\lytec systems\\lytec medical xe";
			}
			else if ( Directory.Exists(
				"c:\\program files\\lytec systems\\lytec medical 2001r4") == true)
			{
				sbreturn = "c:\\program files\\lytec systems\\lytec medical 2001r4";
			}
			else if ( Directory.Exists(
				"c:\\program files\\lytec systems\\lytec medical 2001") == true)
			{
				sbreturn = "c:\\program files\\lytec systems\\lytec medical 2001";
			}
			
			// default other wise
			
			return sbreturn;
		}

		// Browse dialog box for Lytec Form directory
		private void BrowseDialog()
		{
			// Only an OK result changes the folder; Cancel keeps the previous path and text.
			DialogResult result = fbd.ShowDialog();
			if (result == DialogResult.OK)
			{
				svLytecFormDir = fbd.SelectedPath;
				inputFormFolder.Text = svLytecFormDir ;
			}
		}
#region Windows Form Designer generated code
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.getFormDirBrowse = new System.Windows.Forms.Button();
			this.inputFormFolder = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.OKButton = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.formNYMcaid = new System.Windows.Forms.CheckBox();
			this.formNYEMPMcare = new System.Windows.Forms.CheckBox();
			this.formPAMcare = new System.Windows.Forms.CheckBox();
			this.formCareCore = new System.Windows.Forms.CheckBox();
			this.formNJMcare = new System.Windows.Forms.CheckBox();
			this.formNYBlue = new System.Windows.Forms.CheckBox();
			this.formNYGHIMcare = new System.Windows.Forms.CheckBox();
			this.SkipCopyButton = new System.Windows.Forms.Button();
			this.NYSecMCare = new System.Windows.Forms.CheckBox();
			this.unCheckBtn = new System.Windows.Forms.Button();
			this.checkAllBtn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// getFormDirBrowse
			// 
			this.getFormDirBrowse.Location = new System.Drawing.Point(465, 233);
			this.getFormDirBrowse.Name = "getFormDirBrowse";
			this.getFormDirBrowse.Size = new System.Drawing.Size(75, 23);
			this.getFormDirBrowse.TabIndex = 11;
			this.getFormDirBrowse.Text = "Browse";
			this.getFormDirBrowse.UseVisualStyleBackColor = true;
			this.getFormDirBrowse.Click += new System.EventHandler(this.showFolders);
			// 
			// inputFormFolder
			// 
			this.inputFormFolder.Location = new System.Drawing.Point(12, 233);
			this.inputFormFolder.Name = "inputFormFolder";
			this.inputFormFolder.Size = new System.Drawing.Size(447, 20);
			this.inputFormFolder.TabIndex = 10;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(12, 210);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(313, 16);
			this.label1.TabIndex = 9;
			this.label1.Text = "Select the folder that holds your Lytec forms:";
			// 
			// OKButton
			// 
			this.OKButton.Location = new System.Drawing.Point(241, 279);
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new System.Drawing.Size(75, 23);
			this.OKButton.TabIndex = 12;
			this.OKButton.Text = "OK";
			this.OKButton.UseVisualStyleBackColor = true;
			this.OKButton.Click += new System.EventHandler(this.process_OK);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(22, 20);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(190, 16);
			this.label2.TabIndex = 0;
			this.label2.Text = "Check the forms you need:";
			// 
			// formNYMcaid
			// 
			this.formNYMcaid.AutoSize = true;
			this.formNYMcaid.Location = new System.Drawing.Point(42, 48);
			this.formNYMcaid.Name = "formNYMcaid";
			this.formNYMcaid.Size = new System.Drawing.Size(87, 17);
			this.formNYMcaid.TabIndex = 1;
			this.formNYMcaid.Text = "NY Medicaid";
			this.formNYMcaid.UseVisualStyleBackColor = true;
			// 
			// formNYEMPMcare
			// 
			this.formNYEMPMcare.AutoSize = true;
			this.formNYEMPMcare.Location = new System.Drawing.Point(42, 71);
			this.formNYEMPMcare.Name = "formNYEMPMcare";
			this.formNYEMPMcare.Size = new System.Drawing.Size(142, 17);
			this.formNYEMPMcare.TabIndex = 2;
			this.formNYEMPMcare.Text = "NY Downstate Medicare";
			this.formNYEMPMcare.UseVisualStyleBackColor = true;
			// 
			// formPAMcare
			// 
			this.formPAMcare.AutoSize = true;
			this.formPAMcare.Location = new System.Drawing.Point(42, 143);
			this.formPAMcare.Name = "formPAMcare";
			this.formPAMcare.Size = new System.Drawing.Size(87, 17);
			this.formPAMcare.TabIndex = 7;
			this.formPAMcare.Text = "PA Medicare";
			this.formPAMcare.UseVisualStyleBackColor = true;
			// 
			// formCareCore
			// 
			this.formCareCore.AutoSize = true;
			this.formCareCore.Location = new System.Drawing.Point(42, 166);
			this.formCareCore.Name = "formCareCore";
			this.formCareCore.Size = new System.Drawing.Size(70, 17);
			this.formCareCore.TabIndex = 8;
			this.formCareCore.Text = "CareCore";
			this.formCareCore.UseVisualStyleBackColor = true;
			// 
			// formNJMcare
			// 
			this.formNJMcare.AutoSize = true;
			this.formNJMcare.Location = new System.Drawing.Point(42, 120);
			this.formNJMcare.Name = "formNJMcare";
			this.formNJMcare.Size = new System.Drawing.Size(86, 17);
			this.formNJMcare.TabIndex = 6;
			this.formNJMcare.Text = "NJ Medicare";
			this.formNJMcare.UseVisualStyleBackColor = true;
			// 
			// formNYBlue
			// 
			this.formNYBlue.AutoSize = true;
			this.formNYBlue.Location = new System.Drawing.Point(42, 94);
			this.formNYBlue.Name = "formNYBlue";
			this.formNYBlue.Size = new System.Drawing.Size(94, 17);
			this.formNYBlue.TabIndex = 4;
			this.formNYBlue.Text = "NY Blue Cross";
			this.formNYBlue.UseVisualStyleBackColor = true;
			// 
			// formNYGHIMcare
			// 
			this.formNYGHIMcare.AutoSize = true;
			this.formNYGHIMcare.Location = new System.Drawing.Point(190, 71);
			this.formNYGHIMcare.Name = "formNYGHIMcare";
			this.formNYGHIMcare.Size = new System.Drawing.Size(128, 17);
			this.formNYGHIMcare.TabIndex = 3;
			this.formNYGHIMcare.Text = "NY Queens Medicare";
			this.formNYGHIMcare.UseVisualStyleBackColor = true;
			// 
			// SkipCopyButton
			// 
			this.SkipCopyButton.Location = new System.Drawing.Point(372, 278);
			this.SkipCopyButton.Name = "SkipCopyButton";
			this.SkipCopyButton.Size = new System.Drawing.Size(75, 23);
			this.SkipCopyButton.TabIndex = 13;
			this.SkipCopyButton.Text = "SKIP COPY";
			this.SkipCopyButton.UseVisualStyleBackColor = true;
			this.SkipCopyButton.Click += new System.EventHandler(this.processSkipCopyButton);
			// 
			// NYSecMCare
			// 
			this.NYSecMCare.AutoSize = true;
			this.NYSecMCare.Location = new System.Drawing.Point(319, 71);
			this.NYSecMCare.Name = "NYSecMCare";
			this.NYSecMCare.Size = new System.Drawing.Size(142, 17);
			this.NYSecMCare.TabIndex = 14;
			this.NYSecMCare.Text = "NY Secondary Medicare";
			this.NYSecMCare.UseVisualStyleBackColor = true;
			// 
			// unCheckBtn
			// 
			this.unCheckBtn.Location = new System.Drawing.Point(465, 133);
			this.unCheckBtn.Name = "unCheckBtn";
			this.unCheckBtn.Size = new System.Drawing.Size(75, 23);
			this.unCheckBtn.TabIndex = 15;
			this.unCheckBtn.Text = "UnCheck All";
			this.unCheckBtn.UseVisualStyleBackColor = true;
			this.unCheckBtn.Click += new System.EventHandler(this.processUnCheckBtn);
			// 
			// checkAllBtn
			// 
			this.checkAllBtn.Location = new System.Drawing.Point(465, 180);
			this.checkAllBtn.Name = "checkAllBtn";
			this.checkAllBtn.Size = new System.Drawing.Size(75, 23);
			this.checkAllBtn.TabIndex = 16;
			this.checkAllBtn.Text = "Check All";
			this.checkAllBtn.UseVisualStyleBackColor = true;
			this.checkAllBtn.Click += new System.EventHandler(this.processCheckBtn);
			// 
			// GetFormFolder
			// 
			this.ClientSize = new System.Drawing.Size(552, 325);
			this.Controls.Add(this.checkAllBtn);
			this.Controls.Add(this.unCheckBtn);
			this.Controls.Add(this.NYSecMCare);
			this.Controls.Add(this.SkipCopyButton);
			this.Controls.Add(this.formNYGHIMcare);
			this.Controls.Add(this.formNYBlue);
			this.Controls.Add(this.formNJMcare);
			this.Controls.Add(this.formCareCore);
			this.Controls.Add(this.formPAMcare);
			this.Controls.Add(this.formNYEMPMcare);
			this.Controls.Add(this.formNYMcaid);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.OKButton);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.inputFormFolder);
			this.Controls.Add(this.getFormDirBrowse);
			this.Name = "GetFormFolder";
			this.Text = "Install Lytec Forms";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
#endregion
	}
}
