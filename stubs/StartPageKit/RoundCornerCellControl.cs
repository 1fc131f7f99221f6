// Stands in for the host's start-page controls (TELTATRO.StartPageKit): a working replacement. A
// titled pod with a rounded border that lists its cells one under another; clicking an enabled cell
// routes the cell's command, then raises the cell's OnCellClicked.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using TELTATRO.AppKit;

namespace TELTATRO.StartPageKit
{
	public enum CellStyle
	{
		BigIconSingleLineTopAligned
	}

	public class ControlCell
	{
		public CellStyle CellStyle { get; set; }
		public Command Command { get; set; }
		public Image Image { get; set; }
		public string ToolTipText { get; set; }
		public string Text { get; set; }
		public Cursor Cursor { get; set; } = Cursors.Default;
		public bool Enabled { get; set; } = true;
		public event EventHandler OnCellClicked;

		internal void Click(object sender)
		{
			if (Command != null)
				CommandRouter.TryInvoke(sender, sender, Command, Command.DefaultArgument);
			OnCellClicked?.Invoke(this, EventArgs.Empty);
		}
	}

	public class RoundCornerCellControl : UserControl
	{
		const int TitleHeight = 28, CellHeight = 26, Radius = 8;
		readonly ToolTip mToolTip = new ToolTip();
		readonly List<ControlCell> mShown = new List<ControlCell>();

		public RoundCornerCellControl()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
		}

		public List<ControlCell> Cells { get; } = new List<ControlCell>();

		[System.ComponentModel.Browsable(true)]
		public override string Text { get { return base.Text; } set { base.Text = value; Invalidate(); } }

		/// <summary>One flat button per cell, rebuilt when the cell list has changed.</summary>
		protected override void OnLayout(LayoutEventArgs e)
		{
			if (!mShown.SequenceEqual(Cells)) {
				Controls.Clear();
				mShown.Clear();
				mShown.AddRange(Cells);
				foreach (ControlCell cell in Cells) {
					var button = new Button {
						Text = cell.Text, Image = cell.Image, ImageAlign = ContentAlignment.MiddleLeft,
						TextImageRelation = TextImageRelation.ImageBeforeText, TextAlign = ContentAlignment.MiddleLeft,
						FlatStyle = FlatStyle.Flat, Enabled = cell.Enabled, Cursor = cell.Cursor, AutoEllipsis = true, TabStop = false
					};
					button.FlatAppearance.BorderSize = 0;
					button.Click += (s, a) => cell.Click(this);
					mToolTip.SetToolTip(button, cell.ToolTipText);
					Controls.Add(button);
				}
			}
			for (int i = 0; i < Controls.Count; i++)
				Controls[i].SetBounds(Radius, TitleHeight + i * CellHeight, Math.Max(0, Width - 2 * Radius), CellHeight);
			base.OnLayout(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			var r = new Rectangle(0, 0, Width - 1, Height - 1);
			using (var path = new GraphicsPath()) {
				path.AddArc(r.Left, r.Top, 2 * Radius, 2 * Radius, 180, 90);
				path.AddArc(r.Right - 2 * Radius, r.Top, 2 * Radius, 2 * Radius, 270, 90);
				path.AddArc(r.Right - 2 * Radius, r.Bottom - 2 * Radius, 2 * Radius, 2 * Radius, 0, 90);
				path.AddArc(r.Left, r.Bottom - 2 * Radius, 2 * Radius, 2 * Radius, 90, 90);
				path.CloseFigure();
				using (var pen = new Pen(Color.FromArgb(149, 149, 149)))
					e.Graphics.DrawPath(pen, path);
			}
			using (var font = new Font(Font, FontStyle.Bold))
				TextRenderer.DrawText(e.Graphics, Text, font, new Point(Radius, 6), ForeColor);
		}
	}
}
