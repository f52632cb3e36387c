/*
 * Tests drive the main window and its GetFormFolder page through their real controls and buttons.
 * Each test gets a fresh install folder, seeded with a .lns and a _sec.lns file per form name, and
 * an empty form folder that copies land in; Dispose deletes both. A 100 ms timer closes any dialog
 * that opens and appends its caption and text to messages, so modal boxes never block a test and
 * their wording can be asserted. Each test calls start to build the window over the install
 * folder, then sets the folder text box and clicks buttons or calls processOK2 directly.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

using ConfigInfoName;

// WinForms under Mono must not run on two threads at once.
[assembly: CollectionBehavior( DisableTestParallelization = true )]

namespace configCM.Tests
{
	/// <summary>
	/// Drives the main window and its GetFormFolder page as a user would. Each modal dialog is
	/// closed by a timer, which keeps its caption and text in messages.
	/// </summary>
	public class GetFormFolderTests : IDisposable
	{
		/// <summary>
		/// Seven names, each seeded as two files, so copying every form yields 14 files.
		/// </summary>
		private static readonly System.String[] forms = { "edi_medicaid", "edi_nj_medicare",
			"edi_emp_medicare", "edi_ghi_medicare", "edi_pa_medicare", "edi_carecore", "edi_blue" };
		/// <summary>
		/// xUnit builds a new instance per test, so these initializers give each test its own
		/// folders.
		/// </summary>
		private System.String installFld = newFolder();
		private System.String formFld = newFolder();
		private System.String messages = "";
		/// <summary>
		/// A WinForms timer ticks on the UI thread, so it still fires while a modal dialog runs its
		/// own message loop.
		/// </summary>
		private Timer closer = new Timer();
		private MainForm main;
		private GetFormFolder page;

		public GetFormFolderTests()
		{
			foreach ( System.String form in forms )
			{
				File.WriteAllText( Path.Combine( installFld, form + ".lns" ), form );
				File.WriteAllText( Path.Combine( installFld, form + "_sec.lns" ), form );
			}
			closer.Interval = 100;
			closer.Tick += new EventHandler( this.closeDialog );
			closer.Start();
		}

		public void Dispose()
		{
			closer.Stop();
			if ( main != null )
			{
				main.Dispose();
			}
			Directory.Delete( installFld, true );
			Directory.Delete( formFld, true );
		}

		private static System.String newFolder()
		{
			System.String folder = Path.Combine( Path.GetTempPath(), Path.GetRandomFileName() );
			Directory.CreateDirectory( folder );
			return folder;
		}

		private void start()
		{
			CConfigInfo cmConfig = new CConfigInfo();
			cmConfig.setInstallFld( installFld );
			main = new MainForm( ref cmConfig );
			main.Show();
			// The page is the first control added to the tab control.
			page = (GetFormFolder) main.Controls[ "tabControl1" ].Controls[ 0 ];
		}

		private Control find( System.String name )
		{
			return page.Controls[ name ];
		}

		private void tick( System.String name, bool isChecked )
		{
			( (CheckBox) find( name ) ).Checked = isChecked;
		}

		private System.String[] copied()
		{
			// Names are sorted so comparisons do not depend on the order the directory lists them
			// in.
			return Directory.GetFiles( formFld ).Select( Path.GetFileName ).OrderBy( f => f ).ToArray();
		}

		private void closeDialog( object sender, EventArgs e )
		{
			foreach ( Form form in Application.OpenForms )
			{
				// Only forms other than the main window are treated as dialogs.
				if ( form != main )
				{
					// Mono's message box keeps its text in this field.
					FieldInfo text = form.GetType().GetField( "msgbox_text",
						BindingFlags.NonPublic | BindingFlags.Instance );
					// For a form without that field only its caption is recorded.
					messages += form.Text + ": " + ( text == null ? "" : text.GetValue( form ) ) + "\n";
					form.Close();
					// Closing a form changes OpenForms, so one dialog is closed per tick and later
					// ticks take any others.
					return;
				}
			}
		}

		[Fact]
		public void StartTicksEveryFormAndDetectsTheNewestFormFolder()
		{
			System.String before = Directory.GetCurrentDirectory();
			// The folders created below are made with the form folder as current directory;
			// finally restores the old one even when an assert fails.
			Directory.SetCurrentDirectory( formFld );
			try
			{
				start();
				Assert.Equal( "", find( "inputFormFolder" ).Text );
				main.Dispose();

				Directory.CreateDirectory( "c:\\program files\\NDCLytec 2005" );
				Directory.CreateDirectory( "c:\\program files\\Lytec 2007" );
				start();
				// With both folders present, the 2007 one is chosen.
				Assert.Equal( "c:\\program files\\Lytec 2007", find( "inputFormFolder" ).Text );
				Assert.All( page.Controls.OfType<CheckBox>(), box => Assert.True( box.Checked ) );
				Assert.Equal( 8, page.Controls.OfType<CheckBox>().Count() );
			}
			finally
			{
				Directory.SetCurrentDirectory( before );
			}
		}

		[Fact]
		public void OKInTheMainWindowCopiesTheTickedFormsAndCloses()
		{
			// A stale copy in the target must be overwritten by the installed file.
			File.WriteAllText( Path.Combine( formFld, "edi_blue.lns" ), "older" );
			start();
			find( "inputFormFolder" ).Text = formFld;
			( (Button) main.Controls[ "OKButton" ] ).PerformClick();

			Assert.Equal( forms.SelectMany( f => new[] { f + ".lns", f + "_sec.lns" } ).OrderBy( f => f ),
				copied() );
			Assert.Equal( "edi_blue", File.ReadAllText( Path.Combine( formFld, "edi_blue.lns" ) ) );
			Assert.True( main.IsDisposed );
			// An empty log means no dialog appeared during the copy.
			Assert.Equal( "", messages );
		}

		[Fact]
		public void CheckButtonsAndNYSecondaryMedicareDecideWhatIsCopied()
		{
			start();
			find( "inputFormFolder" ).Text = formFld;
			( (Button) find( "unCheckBtn" ) ).PerformClick();
			Assert.All( page.Controls.OfType<CheckBox>(), box => Assert.False( box.Checked ) );
			tick( "NYSecMCare", true );
			Assert.True( page.processOK2() );
			// With only NYSecMCare ticked nothing is copied, yet processOK2 still reports success.
			Assert.Empty( copied() );

			tick( "NYSecMCare", false );
			tick( "formNYEMPMcare", true );
			tick( "formNYGHIMcare", true );
			Assert.True( page.processOK2() );
			// Without NYSecMCare, each ticked form copies just its main file.
			Assert.Equal( new[] { "edi_emp_medicare.lns", "edi_ghi_medicare.lns" }, copied() );

			tick( "NYSecMCare", true );
			Assert.True( page.processOK2() );
			// NYSecMCare adds the _sec file of each ticked form: 2 main + 2 secondary = 4.
			Assert.Equal( 4, copied().Length );

			( (Button) find( "checkAllBtn" ) ).PerformClick();
			Assert.True( page.processOK2() );
			// Check all ticks every box: 7 forms × 2 files = 14.
			Assert.Equal( 14, copied().Length );
			Assert.Equal( "", messages );
		}

		[Fact]
		public void OKReportsAMissingFolderAndFormsThatDidNotCopy()
		{
			System.String missing = Path.Combine( formFld, "missing" );
			start();
			find( "inputFormFolder" ).Text = missing;
			( (Button) main.Controls[ "OKButton" ] ).PerformClick();
			Assert.False( main.IsDisposed );
			Assert.Contains( "Form Directory: " + missing + " does not exist.", messages );

			messages = "";
			// With one source file gone, 13 of the 14 copies succeed and processOK2 returns false.
			File.Delete( Path.Combine( installFld, "edi_blue_sec.lns" ) );
			find( "inputFormFolder" ).Text = formFld;
			Assert.False( page.processOK2() );
			Assert.Contains( "Some forms did not copy", messages );
			Assert.Equal( 13, copied().Length );
		}

		[Fact]
		public void BrowseCancelledKeepsTheTextBoxAndChecksTheOldFolderAgain()
		{
			start();
			find( "inputFormFolder" ).Text = formFld;
			( (Button) find( "getFormDirBrowse" ) ).PerformClick();

			Assert.Equal( formFld, find( "inputFormFolder" ).Text );
			System.String[] shown = messages.Split( new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries );
			// The timer closes the folder browser first, then the dialog from the folder check
			// that follows.
			Assert.Equal( 2, shown.Length );
			Assert.Contains( "Form Directory:  does not exist.", shown[ 1 ] );
		}
	}
}
