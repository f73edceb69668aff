/*
 * Provides a Label that draws in a fixed Arial 12px dark-blue style and can shorten long text.
 * When TruncateFlag is set, each Paint replaces Text with its first 26 characters, "...", and its
 * last 4 characters whenever it exceeds 30 characters.
 */
namespace TordeRio.EDS.Windows.Forms
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public class TruncateLabel : Label
    {
        /// <summary>
        /// Only text longer than this is shortened; the result is always 26 + 3 + 4 = 33
        /// characters.
        /// </summary>
        protected const int LEN_MAX = 30;
        protected const string LEN_TRUN = "...";
        private IContainer components;
        public bool TruncateFlag;
        protected string TruncateText;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            base.SuspendLayout();
            this.Font = new System.Drawing.Font("Arial", 12f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.ForeColor = System.Drawing.Color.FromArgb(3, 62, 104);
            this.TextAlign = ContentAlignment.MiddleLeft;
            this.Paint += new PaintEventHandler(this.Label_Paint);
            base.ResumeLayout(false);
        }

        public TruncateLabel()
        {
            this.InitializeComponent();
        }

        private void Label_Paint(object sender, PaintEventArgs e)
        {
            if (this.TruncateFlag)
            {
                // This overwrites Text itself, so the full text is not kept. A repaint
                // re-truncates the 33-character result, but yields the same string because its
                // head and tail are unchanged.
                this.Text = this.CutLabelTextForShort(this.Text.ToString());
            }
        }

        /// <summary>
        /// This works on the control's current Text and caches the shortened value in TruncateText.
        /// </summary>
        protected string CutLabelTextForShort(string text)
        {
            if (this.Text.Length > LEN_MAX)
            {
                string head = this.Text.Substring(0, 26);
                string tail = this.Text.Substring(this.Text.Length - 4, 4);
                this.TruncateText = head + LEN_TRUN + tail;
                return this.TruncateText;
            }
            return this.Text.ToString();
        }

        /// <summary>
        /// This applies the same rule to the given string, so a 40-character input becomes 33
        /// characters. Strings of 30 or fewer characters are returned as they are.
        /// </summary>
        public string CutTextForShort(string text)
        {
            if (text.Length > LEN_MAX)
            {
                string head = text.Substring(0, 26);
                string tail = text.Substring(text.Length - 4, 4);
                this.TruncateText = head + LEN_TRUN + tail;
                return this.TruncateText;
            }
            return text.ToString();
        }
    }
}
