/*
 * Entry point that loads site data from XML, builds the multi-monitor form and starts a layout
 * sequence once the form is shown. Requests from the form are printed to the console, and a
 * DELETE_WINDOW request closes the form.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using CommonLib;
using CommonLib.Channels;

namespace CommonMultiMonitor
{
	public static class Program
	{
		[STAThread]
		private static void Main(string[] args)
		{
			// The first argument is the site file path; with no argument, site.xml beside the
			// executable is used.
			DataCenter dataCenter = LoadSite((args.Length > 0) ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "site.xml"));
			FormMultipleMonitor form = CreateForm(dataCenter);
			FormMultipleMonitor.SequenceInfo sequenceInfo = new FormMultipleMonitor.SequenceInfo();
			sequenceInfo.nSequenceDuration = 5;
			// Each config tagged Layout is cast to Layout and added to the sequence.
			sequenceInfo.lstLayout = dataCenter.GetConfigList(CONFIGURATION_TYPE.Layout).ConvertAll((BaseConfig config) => (Layout)config);
			// Starting from Shown means the sequence only begins once the window is visible.
			form.Shown += delegate
			{
				form.StartSequence(sequenceInfo);
			};
			Application.Run(form);
		}

		public static DataCenter LoadSite(string strPath)
		{
			using (StreamReader reader = new StreamReader(strPath))
			{
				// The extra types let the serializer read Layout, Camera and Recorder entries
				// stored in the base-typed lists.
				return (DataCenter)new XmlSerializer(typeof(DataCenter), new Type[3] { typeof(Layout), typeof(Camera), typeof(Recorder) }).Deserialize(reader);
			}
		}

		public static FormMultipleMonitor CreateForm(DataCenter dataCenter)
		{
			FormMultipleMonitor form = new FormMultipleMonitor(2u, 16);
			form.SetDataCenter(dataCenter);
			form.SetRequest(delegate (ref RequestObj ReqObj)
			{
				Console.WriteLine($"[REQUEST] {ReqObj.m_nCommand} {ReqObj.m_nSubCommand} screen {ReqObj.m_nScreenID} data {string.Join(", ", ReqObj.m_lstData)}");
				if (ReqObj.m_nCommand == REQ_TYPE.DELETE_WINDOW)
				{
					// BeginInvoke queues the close so that it runs after this callback returns
					// instead of inside it.
					form.BeginInvoke(new MethodInvoker(form.CloseByRequest));
				}
				return 0;
			});
			form.IsKeepLastSetting(true);
			form.SetLastLayoutInfo(dataCenter.GetConfigList(CONFIGURATION_TYPE.Layout).ConvertAll((BaseConfig config) => (BaseObj)config));
			return form;
		}
	}
}
