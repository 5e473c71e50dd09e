using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using CommonLib;
using CommonMultiMonitor;
using Xunit;

namespace CommonMultiMonitor.Tests
{
	public class FormMultipleMonitorTests
	{
		private DataCenter m_Site = Program.LoadSite(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "site.xml"));

		private List<RequestObj> m_lstRequest = new List<RequestObj>();

		private FormMultipleMonitor OpenForm()
		{
			FormMultipleMonitor form = Program.CreateForm(m_Site);
			form.SetRequest(delegate (ref RequestObj ReqObj)
			{
				m_lstRequest.Add(ReqObj);
				return 0;
			});
			form.Show();
			return form;
		}

		[Fact]
		public void OpensWithScreenAndTitle()
		{
			using (FormMultipleMonitor form = OpenForm())
			{
				Assert.Equal(2u, form.nScreenID);
				Assert.Equal("Multi Monitor 1", form.Controls["FormHeader"].Controls["MultiMonTitle2"].Text);
				Assert.True(Screen.PrimaryScreen.Bounds.Contains(form.Bounds));
			}
		}
	}
}
