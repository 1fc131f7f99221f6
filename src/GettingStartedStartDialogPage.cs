/*
 * Builds the start page of the getting-started wizard: three large icon buttons for a new project,
 * opening a file and tutorials, above a rounded list of up to six recent projects. The constructor
 * creates the designer controls, fills the recent list from the given UrlList and then registers
 * the buttons in _ButtonList. The Load handler uses that list to flatten the buttons and space
 * them in a row. OnLayout places the recent list below that row on every layout pass, and
 * OnControlClicked turns button clicks into commands routed through CommandRouter before closing
 * the owning WizardDialog.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using TELTATRO.AppKit;
using TELTATRO.StartPageKit;
using TELTATRO.ControlsKit;
using TELTATRO.CoreKit;
using System.IO;
using TELTATRO.CatapultMdiEditorApi;

namespace TELTATRO.CatapultGettingStartedKit
{
    public class GettingStartedStartDialogPage : Dialog
    {

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button _NewButton;
        private System.Windows.Forms.Button _OpenButton;
        private System.Windows.Forms.Button _TutorialButton;
        private TELTATRO.StartPageKit.RoundCornerCellControl _RecentList;
        private System.Windows.Forms.ToolTip _ToolTip;

        /// <summary>
        /// Filled at the end of the constructor; the Load handler styles and positions buttons by
        /// their index here, so list order is screen order from left to right.
        /// </summary>
        private List<Button> _ButtonList = new List<Button>();                     //takes care of the newButton, openButton, tutorialButton

        //Variables for the Layout
        private int _BottomMargin = 10;
        private int _LeftMargin = 10;
        private int _RightMargin = 10;
        private int _TopMargin = 10;
        private int _InnerMargin = 10;
        /// <summary>
        /// Size limits for the recent list, applied in InitializeComponent; field initializers run
        /// before the constructor body, so these values are already set when it runs.
        /// </summary>
        private int _MinPodHeight = 240;
        private int _MinPodWidth = 220;
        private int _MaxPodHeight = 2048;
        private int _MaxPodWidth = 2048;

        /// <summary>
        /// Matches the 130 pixel button height from InitializeComponent; OnLayout adds it to the
        /// top offset so the recent list starts below the button row.
        /// </summary>
        private int _ButtonSideLength = 130;

        //Variables for the buttons
        private Color _ButtonColor = Color.FromArgb(0, 255, 255, 255);
        private Color _BorderColor = Color.FromArgb(255, 149, 149, 149);




        public GettingStartedStartDialogPage(UrlList urls)
        {
            InitializeComponent();

            LoadRecentList(urls);

            //fill buttonList
            _ButtonList.Add(_NewButton);
            _ButtonList.Add(_OpenButton);
            _ButtonList.Add(_TutorialButton);
        }

        #region Overridden methods

        /// <summary>
        /// Only the Open button's text is replaced here; the New and Tutorials buttons keep the
        /// text set in InitializeComponent and only get localized tooltips.
        /// </summary>
        public override void InitLocalizedStrings()
        {
            base.InitLocalizedStrings();

            _RecentList.Text = S.Get(98, "Recent Projects"); //Recent Projects
            this.Text = S.Get(13, "Start"); //Start

            _ToolTip.SetToolTip(_NewButton, S.Get(101, " New Project")); //" New Project");
            _ToolTip.SetToolTip(_OpenButton, S.Get(102, "Open")); //"Open");
            _ToolTip.SetToolTip(_TutorialButton, S.Get(110, " Tutorials")); //" Tutorials");

            _OpenButton.Text = S.Get(102, "Open"); //"Open";
        }

		/// <summary>
		/// Runs when the page loads, after the constructor has filled _ButtonList, and replaces the
		/// designer locations 12, 264 and 400 with spacing computed from the current client width.
		/// </summary>
		private void GettingStartedStartDialogPageLoad( object sender, EventArgs e )
		{
			foreach ( Button btn in _ButtonList )
			{
                btn.TabStop = false;
				btn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
				btn.FlatAppearance.BorderSize = 0;
				btn.FlatAppearance.BorderColor = _ButtonColor;
			}
            
			#region Align Start Buttons

            //Start from left and add padding between the buttons
            int startButtonLeft = _LeftMargin + this.DisplayRectangle.X;

            int startButtonAreaWidth = this.ClientRectangle.Width - (_LeftMargin + _RightMargin + _InnerMargin);
            // Dividing by Count - 1 assumes at least two buttons; with one button this divides by
            // zero. Example: width 544 - 30 = 514, minus 3*150 = 64, split over 2 gaps gives 32
            // pixels between buttons.
            int startButtonInnerGroup = _ButtonList.Count - 1;  //example: 3 buttons -> 2 inner groups.
            // Spacing uses _NewButton.Width for every button, which matches because all three are
            // 150 wide in InitializeComponent.
            int startButtonSideSpace = (startButtonAreaWidth - (_ButtonList.Count * _NewButton.Width)) / startButtonInnerGroup;

            // Y stays at the top margin for every button; only X changes inside the loop.
            Point buttonLocation = new Point(_LeftMargin, _TopMargin);

            //Add buttons to the dialog
            for (int i = 0; i < _ButtonList.Count; i++)
            {
                // Each button sits one button width plus one gap further right than the one before,
                // so with the 32 pixel gap buttons start at left, left+182 and left+364.
                buttonLocation.X = startButtonLeft + _NewButton.Width * i + startButtonSideSpace * i;

                // Point is a value type, so each button gets its own copy, and changing
                // buttonLocation on the next pass does not move earlier buttons.
                _ButtonList[i].Location = buttonLocation;
            }

			#endregion		

		}
		
		protected override void OnDialogActivated( System.EventArgs e )
		{
			base.OnDialogActivated( e );
			
			// Heading and subheading are set only when the page is shown in the wizard, not in
			// preview mode.
			if( !this.PreviewMode )
			{
				this.WizardDialog.WizardHeading = String.Format( S.Get(54, "Welcome to {0}..."), CoreKit.GlobalVariables.ProgramTitle );
				this.WizardDialog.WizardSubheading = S.Get(55, "What do you want to do first?");
			}			
		}

		/// <summary>
		/// Example with DisplayRectangle at 0,0 and the designer client size 564 by 238: left 10,
		/// top 10+0+10+130 = 150, width max(220+10, 564-30) = 534, height max(240, 238-30-150 = 58)
		/// = 240.
		/// </summary>
		protected override void OnLayout( LayoutEventArgs levent )
		{
			// Without a parent the method returns before base.OnLayout, so the child controls get
			// no layout from this pass either.
			if( this.Parent == null ) return;
			
			//Start from left and add padding between the buttons
			int recentListLeft = _LeftMargin + this.DisplayRectangle.X;
			int recentListTop = _TopMargin + this.DisplayRectangle.Y + _TopMargin + _ButtonSideLength;

			int recentListWidth;
			int minimumWidth = _RecentList.MinimumSize.Width + _InnerMargin;
			int availableWidth = this.ClientRectangle.Width - (_LeftMargin + _RightMargin + _InnerMargin);

			int recentListHeight;
			int minimumHeight = _RecentList.MinimumSize.Height;
			int availableHeight = this.ClientRectangle.Height - (_TopMargin + _BottomMargin + _InnerMargin) - recentListTop;


			recentListWidth = Math.Max( minimumWidth, availableWidth );
			recentListHeight = Math.Max( minimumHeight, availableHeight );

			//Suspend layout before altering size and location
			_RecentList.SuspendLayout();

			_RecentList.Left = recentListLeft;
			_RecentList.Top = recentListTop;

            _RecentList.Width = recentListWidth;
            // The height already leaves out the top offset, so the list ends above the bottom
            // margins; like the width, it never drops below the control's minimum.
            _RecentList.Height = recentListHeight;

            // Pinning MaximumSize to the computed size replaces the 2048 by 2048 limit from
            // InitializeComponent, so the list cannot grow past what this pass allowed.
            _RecentList.MaximumSize = new Size(recentListWidth, recentListHeight);

			//Resume layout after alterting size and location
			_RecentList.ResumeLayout( true );

			//Call the base OnLayout method so that the Controls on the Dialog gets layout...
			base.OnLayout( levent );
		}
		

        protected override bool OnControlClicked( Control c )
        {
            bool handled = false;

			if ( c == _NewButton )
			{
                Control caller = this.WizardDialog.Caller;
                // BeginInvoke queues the new-project command on the caller's message loop and
                // returns at once, so the command runs after the Close call below rather than
                // inside this click.
                caller.BeginInvoke( new Action(RunNewProjectCommand) );

                base.WizardDialog.Close();
            }

            if( c == _OpenButton )
            {
                FileOpenCommand cmd = new FileOpenCommand();
                // If the open command was not handled, the dialog stays open and the base click
                // handling is skipped.
                CommandRouter.TryInvoke( this, this, cmd, null, ref handled );

                if( !handled )
                {
                    return true;
                }

                //Close the this dialog
                base.WizardDialog.Close();
            }


            if (c == _TutorialButton)
            {
                HelpBrowseVideoTutorialsCommand cmd = new HelpBrowseVideoTutorialsCommand();
                // Unlike the Open branch, the dialog closes here whether or not the tutorial
                // command was handled.
                CommandRouter.TryInvoke(this, this, cmd, null, ref handled);

                //Close the this dialog
                base.WizardDialog.Close();
            }

            // Reached by the New and Tutorial branches and by any other control; the Open branch
            // only gets here when its command was handled.
            return base.OnControlClicked( c );
        }

        #endregion

        #region Callbacks for Control events

        /// <summary>
        /// Hooked to every recent-project cell; each cell carries its own FileOpenRecentFileCommand
        /// with the url as argument, and this handler only closes the dialog.
        /// </summary>
        private void URL_Click( object sender, EventArgs e )
        {
            //Close the this dialog
            base.WizardDialog.Close();
        }


        #endregion

        #region private methods

        /// <summary>
        /// Queued from the New button onto the caller's thread; this TryInvoke overload takes no
        /// handled flag, so the outcome is not checked here.
        /// </summary>
        public void RunNewProjectCommand()
        {
            FileNewProjectCommand cmd = new FileNewProjectCommand();
            CommandRouter.TryInvoke( this, this, cmd, null );
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Rebuilds the list from scratch, clearing old cells first. Example: with urls u1 to u10
        /// the reversed duplicate yields cells u10, u9, u8, u7, u6 and u5 in that order.
        /// </summary>
        public void LoadRecentList(UrlList urls)
        {
            base.SuspendLayout();
            _RecentList.SuspendLayout();

            _RecentList.Cells.Clear();

            //Get  clone of url list and reverse it
            UrlList urlList = urls.Duplicate();
            urlList.Reverse();

            //Generate new urllist from the clone list 
            //copying the last 6
            UrlList recentUrls = new UrlList();

            foreach (Url url in urlList)
            {
                // Stops once six urls are taken; a list of six or fewer is taken whole.
                if (recentUrls.Count >= 6)
                    break;

                recentUrls.Add(url);
            }

            foreach (Url url in recentUrls)
            {
                ControlCell cell = new ControlCell();

                cell.CellStyle = CellStyle.BigIconSingleLineTopAligned;
                cell.Command = new FileOpenRecentFileCommand();
                cell.Command.DefaultArgument = url;
                cell.Image = ExternalImageManager.Shared.GetSmallImageForExtension(url);
                cell.ToolTipText = url.ToUIString();
                cell.Text = url.ToUIString();
                cell.Cursor = Cursors.Hand;
                cell.OnCellClicked += URL_Click;

                // Entries whose file is not found on disk stay in the list but are disabled.
                if (!File.Exists(url.ToFileSystemPath()))
                {
                    cell.Enabled = false;
                }

                _RecentList.Cells.Add(cell);
            }

            // With no urls, a single disabled placeholder cell tells the user the list is empty.
            if (_RecentList.Cells.Count == 0)
            {
                ControlCell cell = new ControlCell();
                cell.CellStyle = CellStyle.BigIconSingleLineTopAligned;
                cell.Text = S.Get(82, "(The recent project list is empty)"); //(The recent project list is empty)
                cell.Enabled = false;

                _RecentList.Cells.Add(cell);
            }

            //Perform layout before resuming
            _RecentList.PerformLayout();

            //Resume layout when done loading urls
            _RecentList.ResumeLayout();

            // Pairs with base.SuspendLayout at the top; the true argument lets any layout
            // requested in the meantime run now.
            this.ResumeLayout(true);
            this.Invalidate(true);
        }

        #endregion

        #region component designer generated code
        
        protected override void Dispose( bool disposing )
        {
            if( disposing && components != null )
            {
                components.Dispose();
            }

            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this._NewButton = new System.Windows.Forms.Button();
            this._OpenButton = new System.Windows.Forms.Button();
            this._TutorialButton = new System.Windows.Forms.Button();
            this._RecentList = new TELTATRO.StartPageKit.RoundCornerCellControl();
            this.components = new System.ComponentModel.Container();
            this._ToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // _NewButton
            // 
            this._NewButton.Location = new System.Drawing.Point(12, 47);
            this._NewButton.BackColor = System.Drawing.SystemColors.Control;
            this._NewButton.BackgroundImage = global::TELTATRO.CatapultGettingStartedKit.Properties.Resources.newIcon;
            this._NewButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this._NewButton.Name = "_NewButton";
            this._NewButton.Size = new System.Drawing.Size(150, 130);
            this._NewButton.TabIndex = 0;
            this._NewButton.UseVisualStyleBackColor = true;
            this._NewButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this._ToolTip.SetToolTip(this._NewButton, "New Project");
            this._NewButton.Text = " New Project";
            this._NewButton.Font  = new Font(FontFamily.GenericSansSerif, 13.0f, FontStyle.Regular);
            this._NewButton.TextAlign = ContentAlignment.BottomCenter;
            // 
            // _OpenButton
            // 
            this._OpenButton.Location = new System.Drawing.Point(264, 47);
            this._OpenButton.BackColor = System.Drawing.SystemColors.Control;
            this._OpenButton.BackgroundImage = global::TELTATRO.CatapultGettingStartedKit.Properties.Resources.openIcon;
            this._OpenButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this._OpenButton.Name = "_OpenButton";
            this._OpenButton.Size = new System.Drawing.Size(150, 130);
            this._OpenButton.TabIndex = 2;
            this._OpenButton.UseVisualStyleBackColor = true;
            this._OpenButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this._ToolTip.SetToolTip(this._OpenButton, "Open");
            this._OpenButton.Text = "Open";
            this._OpenButton.Font = new Font(FontFamily.GenericSansSerif, 13.0f, FontStyle.Regular);
            this._OpenButton.TextAlign = ContentAlignment.BottomCenter;
            // 
            // _TutorialButton
            // 
            this._TutorialButton.Location = new System.Drawing.Point(400, 47);
            this._TutorialButton.BackColor = System.Drawing.SystemColors.Control;
            this._TutorialButton.BackgroundImage = global::TELTATRO.CatapultGettingStartedKit.Properties.Resources.tutorialsIcon;
            this._TutorialButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this._TutorialButton.Name = "_TutorialButton";
            this._TutorialButton.Size = new System.Drawing.Size(150, 130);
            this._TutorialButton.TabIndex = 3;
            this._TutorialButton.UseVisualStyleBackColor = true;
            this._TutorialButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this._ToolTip.SetToolTip(this._TutorialButton, "Tutorials");
            this._TutorialButton.Text = " Tutorials";
            this._TutorialButton.Font = new Font(FontFamily.GenericSansSerif, 13.0f, FontStyle.Regular);
            this._TutorialButton.TextAlign = ContentAlignment.BottomCenter;
            // 
            // _RecentList
            // 
            this._RecentList.MinimumSize = new System.Drawing.Size(_MinPodWidth, _MinPodHeight);
            this._RecentList.MaximumSize = new System.Drawing.Size(_MaxPodWidth, _MaxPodHeight);
            this._RecentList.Text = "Recent Projects";
            // 
            // GettingStartedStartDialogPage
            // 
            
            this.ClientSize = new System.Drawing.Size(564, 238);
            this.Controls.Add(this._TutorialButton);
            this.Controls.Add(this._OpenButton);
            this.Controls.Add(this._NewButton);
            this.Controls.Add(this._RecentList);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(560, 276);
            this.Name = "GettingStartedStartDialogPage";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.Text = "Start";
            this.Load += new System.EventHandler(this.GettingStartedStartDialogPageLoad);
            this.ResumeLayout(false);

        }

        #endregion        
    }
}
