using System;
using System.Windows.Forms;
using P2PWrap;

namespace P2PWrapExample
{
	/// <summary>
	/// Places the P2P user control on a form, activates it and shows in the title whether P2P is
	/// active. Needs Windows with the P2P ActiveX control registered.
	/// </summary>
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Form form = new Form();
			UserControl1 p2p = new UserControl1();
			form.Controls.Add(p2p);
			form.AutoSize = true;
			form.Shown += delegate
			{
				p2p.Activate(true);
				form.Text = "P2P active: " + p2p.IsP2PActive();
			};
			Application.Run(form);
		}
	}
}
