// Stand-in for the Empowering Technology launcher's framework: its skinned Windows Forms controls
// (Alririo.Empowering.Windows.Forms). Each derives from its System.Windows.Forms namesake and gives
// its own properties their plainest effect.
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Alririo.Empowering.Windows.Forms
{
	public class UserControl : System.Windows.Forms.UserControl
	{
	}

	public class BaseWidget : Form
	{
	}

	public class Dialog : Form
	{
		private Font captionFont;

		/// <summary>The font of the dialog's caption (the window manager draws the caption here).</summary>
		public Font CaptionFont
		{
			get { return captionFont ?? Font; }
			set { captionFont = value; }
		}
	}

	public class Button : System.Windows.Forms.Button
	{
		private bool autoResizeWithText;
		private Color disableTextColor = SystemColors.GrayText;

		/// <summary>The launcher's buttons are dark with white text.</summary>
		public Button()
		{
			BackColor = Color.FromArgb(0, 70, 140);
			ForeColor = Color.White;
			FlatStyle = FlatStyle.Flat;
		}

		/// <summary>Widens the button to its text.</summary>
		public bool AutoResizeWithText
		{
			get { return autoResizeWithText; }
			set { autoResizeWithText = value; FitText(); }
		}

		/// <summary>An icon shown before the text.</summary>
		public Image ButtonIcon
		{
			get { return Image; }
			set { Image = value; TextImageRelation = TextImageRelation.ImageBeforeText; }
		}

		public Color DisableTextColor
		{
			get { return disableTextColor; }
			set { disableTextColor = value; Invalidate(); }
		}

		public TextRenderingHint TextRendering { get; set; }

		private void FitText()
		{
			if (!autoResizeWithText)
				return;
			int width = TextRenderer.MeasureText(Text, Font).Width + 24 + (Image != null ? Image.Width : 0);
			if (width > Width)
				Width = width;
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			FitText();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			e.Graphics.TextRenderingHint = TextRendering;
			base.OnPaint(e);
			if (!Enabled)
			{
				Rectangle face = Rectangle.Inflate(ClientRectangle, -3, -3);
				using (SolidBrush back = new SolidBrush(BackColor))
					e.Graphics.FillRectangle(back, face);
				TextRenderer.DrawText(e.Graphics, Text, Font, face, disableTextColor,
					TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
			}
		}
	}

	public class Label : System.Windows.Forms.Label
	{
		private bool drawLine;
		private Image image2;

		/// <summary>Draws a line under the text.</summary>
		public bool DrawLine
		{
			get { return drawLine; }
			set { drawLine = value; Invalidate(); }
		}

		/// <summary>A second image, drawn at the right when ImageCount is 2.</summary>
		public Image Image2
		{
			get { return image2; }
			set { image2 = value; Invalidate(); }
		}

		public uint ImageCount { get; set; }

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (drawLine)
				using (Pen pen = new Pen(ForeColor))
					e.Graphics.DrawLine(pen, 0, Height - 1, Width, Height - 1);
			if (image2 != null && ImageCount > 1)
				e.Graphics.DrawImage(image2, Width - image2.Width, (Height - image2.Height) / 2);
		}
	}

	public class RadioButton : System.Windows.Forms.RadioButton
	{
		/// <summary>Sizes the control to its text.</summary>
		public bool AutoResize
		{
			get { return AutoSize; }
			set { AutoSize = value; }
		}
	}

	public class CheckBox : System.Windows.Forms.CheckBox
	{
		/// <summary>Sizes the control to its text.</summary>
		public bool AutoResize
		{
			get { return AutoSize; }
			set { AutoSize = value; }
		}
	}

	public class TextBox : System.Windows.Forms.TextBox
	{
	}

	public class ListView : System.Windows.Forms.ListView
	{
		/// <summary>Draws the lines between the columns.</summary>
		public bool ColumnSplitter
		{
			get { return GridLines; }
			set { GridLines = value; }
		}
	}

	public class ProgressBar : System.Windows.Forms.ProgressBar
	{
		/// <summary>The bar's value as a percentage of its range.</summary>
		public int Percentage
		{
			get { return Maximum == Minimum ? 0 : (Value - Minimum) * 100 / (Maximum - Minimum); }
			set { Value = Minimum + (Maximum - Minimum) * Math.Max(0, Math.Min(100, value)) / 100; }
		}
	}

	/// <summary>
	/// An image button of a group: a click checks it and unchecks its sibling ImageRadios; it shows the
	/// image of its state and, when TextVisiable, its text.
	/// </summary>
	public class ImageRadio : Control
	{
		private bool isChecked;
		private bool hovered;

		public Image DisabledImage { get; set; }
		public Image HoveredImage { get; set; }
		public Image NormalImage { get; set; }
		public Image PressedImage { get; set; }

		public bool TextVisiable { get; set; }

		public ImageRadio()
		{
			Size = new Size(160, 40);
		}

		public bool Checked
		{
			get { return isChecked; }
			set
			{
				isChecked = value;
				if (value && Parent != null)
					foreach (Control sibling in Parent.Controls)
						if (sibling != this && sibling is ImageRadio)
							((ImageRadio)sibling).Checked = false;
				Invalidate();
			}
		}

		protected override void OnClick(EventArgs e)
		{
			Checked = true;
			base.OnClick(e);
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			hovered = true;
			Invalidate();
			base.OnMouseEnter(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			hovered = false;
			Invalidate();
			base.OnMouseLeave(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Image image = !Enabled ? DisabledImage : isChecked ? PressedImage : hovered ? HoveredImage : NormalImage;
			int left = 0;
			if (image != null)
			{
				e.Graphics.DrawImage(image, 0, (Height - image.Height) / 2, image.Width, image.Height);
				left = image.Width + 4;
			}
			if (TextVisiable)
				TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(left, 0, Width - left, Height), ForeColor,
					TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
			base.OnPaint(e);
		}
	}

	public static class MessageBox
	{
		public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return System.Windows.Forms.MessageBox.Show(owner, text, caption, buttons, icon);
		}
	}
}
