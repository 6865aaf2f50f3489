// Stand-in for the Infragistics WinForms appearance and button types, which no registry serves:
// only the members that the project calls, on System.Windows.Forms.
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
    public enum Alpha { Default, UseAlphaLevel }
    public enum HAlign { Default, Left }
    public enum VAlign { Default, Middle }
    public enum UIElementButtonStyle { Default, Button3D }
    public enum DefaultableBoolean { Default, True, False }

    public class Appearance
    {
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public object Image { get; set; }
        public Alpha ImageAlpha { get; set; }
        public HAlign ImageHAlign { get; set; }
        public VAlign ImageVAlign { get; set; }
    }
}

namespace Infragistics.Win.Misc
{
    public class UltraButton : Button
    {
        private Appearance appearance;

        public Appearance Appearance
        {
            get { return appearance; }
            set { appearance = value; Image = value == null ? null : value.Image as Image; }
        }

        /// <summary>
        /// ButtonStyle is only stored here and changes nothing on screen, unlike Infragistics,
        /// which draws the button in that style.
        /// </summary>
        public UIElementButtonStyle ButtonStyle { get; set; }
    }

    public class UltraLabel : Label
    {
    }
}
