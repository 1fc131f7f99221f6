/*
 * Hosts the start page as the only page of a wizard whose next, back and finish buttons are
 * hidden, leaving a show-on-launch check box and a close button. OnDialogInit fills a property bag
 * with a project folder, an action and a unique project name, taking stored registry values or
 * defaults. OnClosed writes the check box state to the caller editor's registry and the bag
 * entries to the dialog's registry. On the accept button, FinishAction picks an import method that
 * closes the dialog and queues the matching import command on the editor's main thread.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Printing;
using System.Windows.Forms;
using TELTATRO.AppKit;
using TELTATRO.ControlsKit;
using TELTATRO.CoreKit;
using TELTATRO.StartPageKit;
using TELTATRO.CatapultMdiEditorApi;

namespace TELTATRO.CatapultGettingStartedKit
{
	public class GettingStartedWizardDialog : WizardDialog
	{
		public GettingStartedWizardDialog( UrlList urls )
		{
			this.CancelWithAnimation = false;
			this.HelpSystemCSHID = "Getting_Started_Wizard";
			ShowCheckBox.Visible = true;
			ShowCheckBox.Text = S.Get(64, "Show this dialog on launch");
			
			AddPage( new GettingStartedStartDialogPage(urls), "Start" );

			NextButton.Visible = false;
			BackButton.Visible = false;
			FinishButton.Visible = false;

			WizardHeading = "";
			WizardSubheading = "";

			this.WizardDialog.MinimumSize = new Size( 594, 450 );		
			
			// With FinishAction null, a click on the accept button matches no branch in
			// OnControlClicked and is consumed without any action.
			this.FinishAction = null;

			this.Text = S.Get(83, "Getting Started");
		}	
		
		protected override void OnClosed( EventArgs e )
		{
			// The empty catch means a failure in finding the editor or writing the registry never
			// keeps base.OnClosed from running.
			try
			{
				Editor editor = this.FindCallerEditor();
				editor.Registry.Set( "ShowStartupWizard", ShowCheckBox.Checked );

				string key, value;
				
				foreach( PropertyPath path in this.PropertyBag )
				{ 
					// The segment at index 1 of each bag path becomes the registry key, paired
					// with that entry's string value.
					key = path.TryGetAt(1);
					value = this.PropertyBag.GetString( path );
					this.Registry.Set( key, value );
				}
			}
			catch
			{
			}
			
			base.OnClosed( e );
		}
		
        protected override void OnDialogInit( EventArgs e )
		{              
            Url docs = Url.UserDocumentsPath.ToUrl();

			docs.AppendFolder( SharedStrings.MyProjects );
            docs.AppendFolder( S.Get(67, "Samples") );              //Samples

			// A missing or empty stored folder falls back to the Samples folder under MyProjects
			// in the user's documents.
			string folder = this.Registry.GetString("Folder", null);

            if (string.IsNullOrEmpty(folder))
            {              
                folder = docs.ToFileSystemPath();
            }

            string name = this.Registry.GetString("Name", null);

            if (string.IsNullOrEmpty(name))
            {              
				name = S.Get(68, "SampleProject"); //SampleProject
            }

            Url folderUrl = new Url( folder );
			
			IUrl projectUrl = folderUrl.AddFolder( name );

			// The bag receives the name of the url returned here, so it can differ from the stored
			// or default name.
			projectUrl = FileSystem.Shared.GenerateUniqueUrl( projectUrl );
			
			string uniqueName = projectUrl.Name;
			
			string action = this.Registry.GetString( "Action", null );

			// Only a missing action defaults to Create; an empty stored string is kept, unlike
			// folder and name, where empty values are replaced too.
			if( action == null )
			{
				action = "Create";
			}

			this.PropertyBag = new PropertyBag( DialogPropertyPath.Delimiter );
			
			this.PropertyBag["attribute_Folder"] = folder;
			this.PropertyBag["attribute_Action"] = action;
			
			this.PropertyBag["attribute_Name"] = uniqueName;

			// Both properties refer to the same bag object, so changes made through either one
			// show in both.
			this.AcceptPropertyBag = this.PropertyBag;
			
			Editor editor = this.FindCallerEditor();
			// Defaults to unchecked when the editor registry has no ShowStartupWizard value.
			this.ShowCheckBox.Checked = editor.Registry.GetBool( "ShowStartupWizard", false );
            
			this.MakeCancelButtonCloseButton();

			base.OnDialogInit( e );				
        }

		protected override bool OnControlClicked( Control c )
		{
			if( c == this.AcceptButton )
			{				
				if( this.FinishAction == "MSWord" )
				{				
					this.StartMSWord();
					return true;
				}

				if( this.FinishAction == "Frame" )
				{				
					this.StartFrame();
					return true;
				}
				
				if( this.FinishAction == "Dita" )
				{				
					this.StartDita();
					return true;
				}	
			
				if( this.FinishAction == "Import" )
				{				
					this.StartImport();
					return true;
				}	

				if( this.FinishAction == "HHP" )
				{				
					this.StartImportHHP();
					return true;
				}	

				if( this.FinishAction == "CHM" )
				{				
					this.StartImportCHM();
					return true;
				}		

				return true;	
			}

			return base.OnControlClicked( c );
		}
	
		/// <summary>
		/// Same pattern in every Start method: look up the editor before the dialog closes with OK,
		/// then hand the import command to TryInvokeInMainThread rather than running it inside the
		/// click handler.
		/// </summary>
		protected void StartImport()
		{
			Editor editor = this.FindCallerEditor();
	
			this.CloseDialog( DialogResult.OK );

			FileImportProjectFromRHCommand cmd = new FileImportProjectFromRHCommand();
			editor.TryInvokeInMainThread( editor, null, cmd );
		}

		protected void StartImportHHP()
		{
			Editor editor = this.FindCallerEditor();
	
			this.CloseDialog( DialogResult.OK );

			FileImportProjectFromHHPCommand cmd = new FileImportProjectFromHHPCommand();
			editor.TryInvokeInMainThread( editor, null, cmd );
		}

		protected void StartImportCHM()
		{
			Editor editor = this.FindCallerEditor();
	
			this.CloseDialog( DialogResult.OK );

			FileImportProjectFromCHMCommand cmd = new FileImportProjectFromCHMCommand();
			editor.TryInvokeInMainThread( editor, null, cmd );
		}

        protected void StartMSWord()
        {
            Editor editor = this.FindCallerEditor();

            this.CloseDialog(DialogResult.OK);

            FileImportProjectFromWordCommand cmd = new FileImportProjectFromWordCommand();
            editor.TryInvokeInMainThread(editor, null, cmd);
        }

		protected void StartFrame()
		{
			Editor editor = this.FindCallerEditor();
	
			this.CloseDialog( DialogResult.OK );

			FileImportProjectFromFrameCommand cmd = new FileImportProjectFromFrameCommand();
			editor.TryInvokeInMainThread( editor, null, cmd );
		}
		
		protected void StartDita()
		{
			Editor editor = this.FindCallerEditor();
	
			this.CloseDialog( DialogResult.OK );

			FileImportProjectFromDitaCommand cmd = new FileImportProjectFromDitaCommand();
			editor.TryInvokeInMainThread( editor, null, cmd );
		}
	}
}
