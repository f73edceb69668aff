using System;
using System.Drawing;
using System.Windows.Forms;

namespace WidgetButtonExample
{
	/// <summary>
	/// A form with one WidgetButton: move the mouse over it to see the hovered face.
	/// </summary>
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Form form = new Form();
			form.Text = "WidgetButton example";
			form.ClientSize = new Size(240, 100);
			WidgetButton.WidgetButton button = new WidgetButton.WidgetButton();
			button.Text = "Open";
			button.Location = new Point(60, 36);
			button.Size = new Size(120, 26);
			button.Click += delegate { MessageBox.Show(form, "Clicked"); };
			form.Controls.Add(button);
			Application.Run(form);
		}
	}
}
