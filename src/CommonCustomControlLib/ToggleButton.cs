/*
 * A button that keeps a toggled flag and, while the flag is set, draws a sunken 3D border over its
 * normal look; setting the flag repaints it.
 */
using System.Windows.Forms;

namespace CommonCustomControlLib
{
	public class ToggleButton : Button
	{
		private bool m_bToggled;

		public bool ButtonToggled
		{
			get
			{
				return m_bToggled;
			}
			set
			{
				m_bToggled = value;
				Invalidate();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (m_bToggled)
			{
				ControlPaint.DrawBorder3D(e.Graphics, base.ClientRectangle, Border3DStyle.Sunken);
			}
		}
	}
}
