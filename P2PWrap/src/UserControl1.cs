/*
 * Wraps the AxP2PControl ActiveX control in a Windows Forms user control and forwards the host's
 * calls to it. Most calls map to control methods, but termination is requested through a
 * registered window message sent to the control's handle.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using AxP2PControlLib;

namespace P2PWrap
{
	/// <summary>
	/// Wrapper for AxP2PControl
	/// </summary>
	public class UserControl1 : System.Windows.Forms.UserControl
	{
		private System.ComponentModel.IContainer components;
		private AxP2PControlLib.AxP2PControl axP2PControl1;

		[DllImport("User32.dll")]
		public static extern uint RegisterWindowMessage(string str);

		[DllImport("User32.dll")]
		public static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

		public UserControl1()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		private void UserControl1_Load (object sender, System.EventArgs e)
		{
		}

		public void Activate (bool bActivate)
		{
			// The control is notified on deactivation too; focus moves only when activating.
			axP2PControl1.OnTabSelectionChanged(bActivate);
			if (bActivate)
			{
				axP2PControl1.Focus();
			}
		}

		public void TerminateRequested()
		{
			// The same string yields the same message id system-wide, and SendMessage delivers it
			// synchronously to the control's window, returning after it is handled.
			uint g_nrRegMsgP2PTerminateRequested = RegisterWindowMessage("g_nrRegMsgP2PTerminateRequested_");
			SendMessage(axP2PControl1.Handle, g_nrRegMsgP2PTerminateRequested, IntPtr.Zero, IntPtr.Zero);
		}

		public bool IsP2PActive()
		{
			bool		ret;
			string		strPeer;
			uint		nrCurSel;
			axP2PControl1.GetCommunityStatus(out strPeer, out nrCurSel);
			// Only the numeric output decides the result: any nonzero value counts as active, and
			// the string is ignored.
			ret = !(nrCurSel == 0);
			return ret;
		}

		public void Stop()
		{
			axP2PControl1.Stop();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControl1));
			this.axP2PControl1 = new AxP2PControlLib.AxP2PControl();
			((System.ComponentModel.ISupportInitialize)(this.axP2PControl1)).BeginInit();
			this.SuspendLayout();
			// 
			// axP2PControl1
			// 
			this.axP2PControl1.ContextMenu = null;
			this.axP2PControl1.Location = new System.Drawing.Point(0, 0);
			this.axP2PControl1.Margin = new System.Windows.Forms.Padding(0);
			this.axP2PControl1.Name = "axP2PControl1";
			this.axP2PControl1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axP2PControl1.OcxState")));
			this.axP2PControl1.Size = new System.Drawing.Size(533, 293);
			this.axP2PControl1.TabIndex = 0;
			// 
			// UserControl1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6, 12);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.Controls.Add(this.axP2PControl1);
			this.Name = "UserControl1";
			this.Size = new System.Drawing.Size(533, 293);
			this.Load += new System.EventHandler(this.UserControl1_Load);
			((System.ComponentModel.ISupportInitialize)(this.axP2PControl1)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
