using System;
using System.Drawing;
using System.Windows.Forms;
using TordeRio.EDS.Windows.Forms;

namespace FingerPrintExample
{
	/// <summary>
	/// Does the part of another program's form: one FingerPrint, started with the strategy the
	/// command line names (Fsu, CSP, PSD, Enc, Dec), printing what it reports, a line each; and one
	/// OptionPackWebSiteLinkLabel.
	/// </summary>
	static class Program
	{
		[STAThread]
		static void Main(string[] args)
		{
			FingerPrintStrategy strategy = (FingerPrintStrategy)Enum.Parse(typeof(FingerPrintStrategy), args[0]);
			Form form = new Form();
			form.Text = "FingerPrint example";
			form.ClientSize = new Size(360, 130);
			FingerPrint reader = new FingerPrint();
			reader.Location = new Point(6, 6);
			form.Controls.Add(reader);
			OptionPackWebSiteLinkLabel link = new OptionPackWebSiteLinkLabel();
			link.Text = "Option pack";
			link.Location = new Point(10, 104);
			form.Controls.Add(link);
			form.Shown += delegate
			{
				reader.Start(strategy,
					(su, def) => Console.WriteLine("success " + su + " " + def),
					code => Console.WriteLine("failed " + code),
					code => Console.WriteLine("timeout " + code));
			};
			form.FormClosed += delegate { reader.Stop(); };
			Application.Run(form);
		}
	}
}
