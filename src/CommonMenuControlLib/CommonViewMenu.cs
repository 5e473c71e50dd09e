/*
 * Toolbar control with full-screen and sequence toggle buttons. Their captions come from the
 * language table and are refreshed on LANG_CHANGED events. Clicking full screen raises
 * UnDoFullScreenEvent, and the sequence button's sunken state is set from outside.
 */
using System;
using System.Windows.Forms;
using CommonCustomControlLib;
using CommonLib;

namespace CommonMenuControlLib
{
	public class CommonViewMenu : UserControl
	{
		public ToggleButton FullScreenBt;

		private ToggleButton SequenceBt;

		private DataCenter m_DataCenter;

		public bool bPosMode { get; set; }

		public bool bSearch { get; set; }

		public Guid PanoramaLayoutCamUID { get; set; }

		public event EventHandler UnDoFullScreenEvent;

		public CommonViewMenu()
		{
			InitializeComponent();
			// This call must follow InitializeComponent, because the buttons have to exist before
			// their text is set.
			InitLanguage();
		}

		public void SetDataCenter(DataCenter dataCenter)
		{
			m_DataCenter = dataCenter;
		}

		public void SetStateSequenceBt(bool bStop)
		{
			// true draws the sequence button sunken and false draws it flat.
			SequenceBt.ButtonToggled = bStop;
		}

		public int OnEvent(EventObj EvtObj)
		{
			if (EvtObj.m_nCommand == EVENT_TYPE.LANG_CHANGED)
			{
				InitLanguage();
			}
			return 0;
		}

		private void InitLanguage()
		{
			FullScreenBt.Text = Language.GetInstance().GetText("IDS_CMS_FULLSCREEN");
			SequenceBt.Text = Language.GetInstance().GetText("IDS_CMS_SEQUENCE");
		}

		private void FullScreenBt_Click(object sender, EventArgs e)
		{
			if (UnDoFullScreenEvent != null)
			{
				UnDoFullScreenEvent(this, e);
			}
		}

		private void InitializeComponent()
		{
			this.FullScreenBt = new CommonCustomControlLib.ToggleButton();
			this.SequenceBt = new CommonCustomControlLib.ToggleButton();
			this.SuspendLayout();
			this.FullScreenBt.ForeColor = System.Drawing.Color.White;
			this.FullScreenBt.Location = new System.Drawing.Point(0, 4);
			this.FullScreenBt.Name = "FullScreenBt";
			this.FullScreenBt.Size = new System.Drawing.Size(100, 25);
			this.FullScreenBt.TabIndex = 0;
			this.FullScreenBt.Click += new System.EventHandler(FullScreenBt_Click);
			this.SequenceBt.ForeColor = System.Drawing.Color.White;
			this.SequenceBt.Location = new System.Drawing.Point(106, 4);
			this.SequenceBt.Name = "SequenceBt";
			this.SequenceBt.Size = new System.Drawing.Size(100, 25);
			this.SequenceBt.TabIndex = 1;
			this.Controls.Add(this.FullScreenBt);
			this.Controls.Add(this.SequenceBt);
			this.Name = "CommonViewMenu";
			this.ResumeLayout(false);
		}
	}
}
