/*
 * A borderless window that draws its own frame: a header panel holding close, minimize, maximize
 * and restore buttons sits above a body panel, and both are placed inside a gray border whose
 * thickness is set through BorderSize. Resizing moves the panels unless bFullScreen is set, and
 * painting draws the border as nested rings. Maximize and restore swap which of those two buttons
 * is visible. OnEvent and OnResponse are virtual and return 0 here, so derived forms can override
 * them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CommonLib;

namespace CommonCustomControlLib
{
	public class CustomForm : Form
	{
		protected Panel FormHeader;

		protected Panel FormBody;

		protected Button CloseButton;

		protected Button MinimizeButton;

		protected Button MaximizeButton;

		protected Button RestoreButton;

		protected SERVICE_STATUS m_nStatus = SERVICE_STATUS.USABLE;

		public bool bFullScreen;

		private int m_nBorderSize;

		public Image CloseButtonImageSet
		{
			set
			{
				CloseButton.Image = value;
			}
		}

		public Image MinimizeButtonImageSet
		{
			set
			{
				MinimizeButton.Image = value;
			}
		}

		public Image MaximizeButtonImageSet
		{
			set
			{
				MaximizeButton.Image = value;
			}
		}

		public Image RestoreButtonImageSet
		{
			set
			{
				RestoreButton.Image = value;
			}
		}

		/// <summary>
		/// Setting the thickness repaints the border at once, but the panels only move on the next
		/// size change.
		/// </summary>
		public int BorderSize
		{
			set
			{
				m_nBorderSize = value;
				Invalidate();
			}
		}

		public bool SizeChangeMode
		{
			set
			{
				MaximizeButton.Visible = value;
			}
		}

		public CustomForm()
		{
			InitializeComponent();
		}

		public virtual int OnEvent(EventObj EvtObj)
		{
			return 0;
		}

		public virtual int OnResponse(RequestObj ResObj)
		{
			return 0;
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			if (!bFullScreen)
			{
				// Example: with BorderSize 3 on a 300-wide form, the header sits at x=3 with width
				// 294 and keeps its own height. The body starts at the header's bottom and ends 3
				// pixels above the form's bottom.
				FormHeader.SetBounds(m_nBorderSize, m_nBorderSize, base.Width - 2 * m_nBorderSize, FormHeader.Height);
				FormBody.SetBounds(m_nBorderSize, FormHeader.Bottom, FormHeader.Width, base.Height - FormHeader.Bottom - m_nBorderSize);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			// Each pass draws a 1-pixel rectangle one step further in, so a thickness of n gives n
			// rings and 0 draws nothing. The -1 keeps the outer ring's right and bottom edges
			// inside the client area.
			for (int i = 0; i < m_nBorderSize; i++)
			{
				e.Graphics.DrawRectangle(Pens.Gray, i, i, base.Width - 1 - 2 * i, base.Height - 1 - 2 * i);
			}
		}

		private void CloseButton_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void MinimizeButton_Click(object sender, EventArgs e)
		{
			base.WindowState = FormWindowState.Minimized;
		}

		private void MaximizeButton_Click(object sender, EventArgs e)
		{
			// The maximize button hides itself and shows restore, so only one of the two is
			// visible; restore starts hidden.
			base.WindowState = FormWindowState.Maximized;
			MaximizeButton.Visible = false;
			RestoreButton.Visible = true;
		}

		private void RestoreButton_Click(object sender, EventArgs e)
		{
			base.WindowState = FormWindowState.Normal;
			RestoreButton.Visible = false;
			MaximizeButton.Visible = true;
		}

		private void InitializeComponent()
		{
			this.FormHeader = new System.Windows.Forms.Panel();
			this.FormBody = new System.Windows.Forms.Panel();
			this.CloseButton = new System.Windows.Forms.Button();
			this.MinimizeButton = new System.Windows.Forms.Button();
			this.MaximizeButton = new System.Windows.Forms.Button();
			this.RestoreButton = new System.Windows.Forms.Button();
			this.FormHeader.SuspendLayout();
			this.SuspendLayout();
			this.FormHeader.Controls.Add(this.CloseButton);
			this.FormHeader.Controls.Add(this.MinimizeButton);
			this.FormHeader.Controls.Add(this.MaximizeButton);
			this.FormHeader.Controls.Add(this.RestoreButton);
			this.FormHeader.Name = "FormHeader";
			this.FormHeader.Size = new System.Drawing.Size(300, 29);
			this.FormBody.Name = "FormBody";
			this.CloseButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.CloseButton.FlatAppearance.BorderSize = 0;
			this.CloseButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.Size = new System.Drawing.Size(19, 19);
			this.CloseButton.Click += new System.EventHandler(CloseButton_Click);
			this.MinimizeButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.MinimizeButton.FlatAppearance.BorderSize = 0;
			this.MinimizeButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.MinimizeButton.Name = "MinimizeButton";
			this.MinimizeButton.Size = new System.Drawing.Size(19, 19);
			this.MinimizeButton.Click += new System.EventHandler(MinimizeButton_Click);
			this.MaximizeButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.MaximizeButton.FlatAppearance.BorderSize = 0;
			this.MaximizeButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.MaximizeButton.Name = "MaximizeButton";
			this.MaximizeButton.Size = new System.Drawing.Size(19, 19);
			this.MaximizeButton.Click += new System.EventHandler(MaximizeButton_Click);
			this.RestoreButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.RestoreButton.FlatAppearance.BorderSize = 0;
			this.RestoreButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.RestoreButton.Name = "RestoreButton";
			this.RestoreButton.Size = new System.Drawing.Size(19, 19);
			this.RestoreButton.Visible = false;
			this.RestoreButton.Click += new System.EventHandler(RestoreButton_Click);
			this.Controls.Add(this.FormBody);
			this.Controls.Add(this.FormHeader);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.ResizeRedraw = true;
			this.FormHeader.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
