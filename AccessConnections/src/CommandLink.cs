using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Runtime.InteropServices;
using ACCOMWrapperLib;
using System.Globalization;
using Access_Connections.Resource;
using System.Windows.Media.Animation;
using System.Windows.Interop;
using System.Xml.Schema;
using System.Collections;

namespace Access_Connections
{
    /// <summary>
    /// Windows Forms button drawn as a native command link, with optional note text, shield or
    /// icon.
    /// </summary>
    public class CommandLink : System.Windows.Forms.Button
    {
        // BCM_SETNOTE is a constant used in the call to SendMessage() to set
        //  the note below the text in the command button.

        public const int BCM_SETNOTE = (0x1600 + 0x0009);

        // BCM_SETSHIELD is a constant used in the call to SendMessage() to
        //  make a command button look like a UAC-type control.

        public const int BCM_SETSHIELD = (0x1600 + 0x000C);

        // Win32 constant that is used with SendMessage() when we are sending a
        //  command button the BM_SETIMAGE message.

        public const int BM_SETIMAGE = 247;

        // Win32 constant that tells the button it will receive a bitmap in its
        //  BM_SETIMAGE method.

        public const int IMAGE_ICON = 1;

        // Backing fields for properties.

        private System.Drawing.Bitmap _Image = null;
        private bool                  _ShieldIcon = false;
        private string                _Note = null;

        // SendMessage(), a Win32 method used to send window messages from the OS to
        //  a window.
        [DllImport("user32.dll", CharSet = CharSet.Unicode)] public static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, String lParam);
        [DllImport("user32.dll", CharSet = CharSet.Unicode)] public static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);
        [DllImport("user32.dll", CharSet = CharSet.Unicode)] public static extern IntPtr SendMessage(IntPtr hWnd, int Msg, int wParam, IntPtr lParam);

        /// <summary>
        /// Constructor sets the FlatStyle to <b>System</b>, which is required to
        /// display a command-button style and accept the BCM_SETNOTE and BM_SETIMAGE
        /// messages.
        /// </summary>

        public CommandLink() : base()
        {
            // Must be System so the native control paints itself and handles the command-link
            // messages.
            this.FlatStyle = System.Windows.Forms.FlatStyle.System;
        }

        /// <summary>
        /// This overrides a ButtonBase method and adds the BS_COMMANDLINK flag to the SetStyle call so 
        /// that the underlying window creation code knows the button is to be a command button.
        /// </summary>

        protected override System.Windows.Forms.CreateParams CreateParams
        {
            get
            {
                System.Windows.Forms.CreateParams Params = base.CreateParams;
                // 0x0E is BS_COMMANDLINK; it is added on top of the base style bits when the
                // handle is created.
                Params.Style |= 0x0E;

                return Params;
            }
        }

        /// <summary>
        /// A command-line style button can only have a flat style since it uses a
        /// Win32 button control, so this hides the base FlatStyle property to
        /// force the type to System.
        /// </summary>
        /// 
        /// <value>
        /// The only value that can be set is System, since that is required for
        /// the command button behavior. However, a get will return the flat
        /// style.
        /// </value>

        new public System.Windows.Forms.FlatStyle FlatStyle
        {
            get { return base.FlatStyle;  }
            set { base.FlatStyle = value; }
        }

        /// <summary>
        /// Command-link buttons have an embedded icon that is either the small
        /// shield icon when ShieldIcon is true or a programmer-provided 32x32 bitmap
        /// otherwise.
        /// </summary>

        public System.Drawing.Bitmap Image
        {
            get { return this._Image;        }

            set
            {
                this._Image = value;

                // While the shield is shown it takes the icon slot, so the bitmap is only pushed
                // when there is no shield.
                if (!this.ShieldIcon)
                    this.SetImage();
            }
        }

        /// <summary>
        /// If a command button end user related, shielding is turned on
        /// and no bitmap is required.
        /// </summary>

        public bool ShieldIcon
        {
            get {  return this._ShieldIcon; }

            set
            {
                // If the new value is the same as the old, return.

                if (value == this._ShieldIcon)
                    return;

                // Otherwise set the property and send the message to update
                //  the button.

                this._ShieldIcon = value;
                // Reading Handle creates the native control if it does not exist yet.
                SendMessage(this.Handle, BCM_SETSHIELD, IntPtr.Zero, new IntPtr((value == true) ? 1 : 0));

                // Turning the shield off puts the stored bitmap back, or clears the image when
                // none is set.
                if (!this._ShieldIcon)
                    this.SetImage();
            }
        }

        /// <summary>
        /// Sets the note under the main text of the command button.
        /// </summary>

        public string Note
        {
            get { return this._Note; }

            set
            {
                this._Note = value;
                SendMessage(this.Handle, BCM_SETNOTE, IntPtr.Zero, value);
            }
        }

        /// <summary>
        /// Sends a window message to set the image in the command button
        /// </summary>

        private void SetImage()
        {
            // A null Image sends a zero handle, which clears the icon. Each call makes a new HICON
            // from the bitmap.
            IntPtr pIcon = (this.Image == null) ? IntPtr.Zero : this.Image.GetHicon();
            SendMessage(this.Handle, BM_SETIMAGE, IMAGE_ICON, pIcon);
        }
    }
}
