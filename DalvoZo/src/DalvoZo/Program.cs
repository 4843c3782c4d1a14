using System;
using System.Windows.Forms;

namespace DalvoZo
{
	public static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(CreateMainForm());
		}

		/// <summary>
		/// The main window: the system's frame, of APCMain's size and title, holding one APCMain that fills it.
		/// </summary>
		public static Form CreateMainForm()
		{
			APCMain main = new APCMain();
			Form form = new Form { FormBorderStyle = FormBorderStyle.Sizable, ClientSize = main.ClientSize, Text = main.Text, StartPosition = FormStartPosition.CenterScreen };
			main.Dock = DockStyle.Fill;
			form.Controls.Add(main);
			return form;
		}
	}
}
