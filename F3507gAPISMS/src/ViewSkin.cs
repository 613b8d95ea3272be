/*
 * Holds a set of System.Drawing colors as static, assignable fields that any code in the assembly
 * can read or replace at runtime.
 */
using System.Drawing;

namespace F3507gAPI_SMS {
    internal static class ViewSkin {
        internal static Color TextColor                 = Color.Black;
        /// <summary>
        /// Starts as the same color as TextColor but is a separate field, so reassigning one leaves
        /// the other unchanged.
        /// </summary>
        internal static Color TextDisconnectedColor     = Color.Black;
        internal static Color TextConnectedColor        = Color.LimeGreen;
        internal static Color BackgroundColor           = Color.WhiteSmoke;
        internal static Color ButtonColor               = Color.WhiteSmoke;
        internal static Color TextBoxBackgroundColor    = Color.White;
        internal static Color ToolStripColor            = Color.Gainsboro;
    }
}
