using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using WidgetButton.Resources;
using System.Drawing.Drawing2D;

namespace WidgetButton
{
	public class WidgetButton : System.Windows.Forms.Button
	{
		#region Variables
		enum BtnState {Normal, Hovered}
		BtnState btnState = BtnState.Normal;
		private System.ComponentModel.Container components = null;
		#endregion
		
		#region Functions
		/// <summary>
		/// Measures with the control's current Font, capped at 500 pixels of layout width. Trailing
		/// spaces are counted so padded text still centres by its full width.
		/// </summary>
		private SizeF measureString(string t)
		{
			using (System.Drawing.Graphics g = CreateGraphics())
			using (StringFormat f = new StringFormat())
			{
				f.FormatFlags = StringFormatFlags.MeasureTrailingSpaces;
				return g.MeasureString(t, Font, 500, f);
			}
		}
		#endregion
		
		#region Constructor
		/// <summary>
		/// Sets a fixed bold pixel font and turns on user painting, so OnPaint draws the whole face
		/// from the slices.
		/// </summary>
		public WidgetButton()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			
			// set font
			Font = new Font("Arial", 12, FontStyle.Bold, GraphicsUnit.Pixel);
			
			// the control paints itself
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.UserPaint, true);
		}
		#endregion
		
		#region Dispose
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion
		
		#region Component Designer generated code
		private void InitializeComponent() {components = new Container();}
		#endregion
		
		#region Overrides
		/// <summary>
		/// Draws the left slice at its own size, tiles the middle slice across the gap, then draws
		/// the right slice flush with the right edge. The text goes on top last so the slices never
		/// cover it.
		/// </summary>
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			Image imgL = null, imgM = null, imgR = null;
			Brush txtBrush = null;
			
			// Set the images and text-color according to the button state
			switch (btnState)
			{
				case BtnState.Normal:
				{
					imgL = WidgetButtonResources.BtnNormalL;
					imgM = WidgetButtonResources.BtnNormalM;
					imgR = WidgetButtonResources.BtnNormalR;
					txtBrush = new SolidBrush(Color.White);
					break;
				}
				case BtnState.Hovered:
				{
					imgL = WidgetButtonResources.BtnHoveredL;
					imgM = WidgetButtonResources.BtnHoveredM;
					imgR = WidgetButtonResources.BtnHoveredR;
					txtBrush = new SolidBrush(Color.FromArgb(48, 48, 48));
					break;
				}
			}
			
			// draw left
			e.Graphics.DrawImage(imgL, 0, 0, imgL.Width, imgL.Height);
			
			// draw middle
			// The middle strip spans whatever the two end slices leave. OnSizeChanged keeps Width
			// at least the sum of the normal end slices, so this width is not negative for those
			// slices.
			Rectangle r = new Rectangle(imgL.Width, 0, Width - imgL.Width - imgR.Width, imgM.Height);
			TextureBrush middleTB = new TextureBrush(imgM, WrapMode.Tile);
			// Moves the tile origin to the strip's left edge so the pattern starts whole there
			// instead of at the control's origin.
			middleTB.TranslateTransform(r.X, r.Y);
			e.Graphics.FillRectangle(middleTB, r);
			
			// draw right
			e.Graphics.DrawImage(imgR, Width - imgR.Width, 0, imgR.Width, imgR.Height);
			
			// center the text ourselfes
			SizeF t = measureString(Text);
			r.Width = (int)Math.Round(t.Width);
			// Text wider than the button is clipped to the button width; the EllipsisCharacter
			// trimming below then shortens it.
			if (r.Width > Width) r.Width = Width;
			r.Height = (int)t.Height;
			// Shifting right by one halves the spare space. With Width 100 and text 60 wide, X is
			// 20.
			r.X = ((Width - r.Width) >> 1);
			r.Y = ((Height - r.Height) >> 1);
			StringFormat f = new StringFormat();
			f.Trimming = StringTrimming.EllipsisCharacter;
			f.FormatFlags = StringFormatFlags.NoWrap;
			e.Graphics.DrawString(Text, Font, txtBrush, r, f);
			
			// dispose of the brushes and the format
			middleTB.Dispose();
			txtBrush.Dispose();
			f.Dispose();
		}
		
		/// <summary>
		/// Clamps the size to the normal slices before building the shape. Assigning Width or
		/// Height here raises this handler again with the corrected size.
		/// </summary>
		protected override void OnSizeChanged(EventArgs e)
		{
			// Make sure the width and height of the button are not smaller than the minimum.
			if (Width < WidgetButtonResources.BtnNormalL.Width + WidgetButtonResources.BtnNormalR.Width) Width = WidgetButtonResources.BtnNormalL.Width + WidgetButtonResources.BtnNormalR.Width;
			if (Height < WidgetButtonResources.BtnNormalM.Height) Height = WidgetButtonResources.BtnNormalM.Height;
			
			// make the button rounded
			if (Region != null) {Region.Dispose(); Region = null;}
			if (Region == null)
			{
				// Starts from the full client rectangle and cuts single pixels from each corner to
				// round it. The left corners lose three pixels and the right corners lose one.
				Region myRegion = new Region(new Rectangle(0, 0, Width, Height));
				myRegion.Exclude(new Rectangle(0, 0, 1, 2)); //top left
				myRegion.Exclude(new Rectangle(1, 0, 1, 1));
				myRegion.Exclude(new Rectangle(0, Height - 2, 1, 2)); //bottom left
				myRegion.Exclude(new Rectangle(1, Height - 1, 1, 1));
				myRegion.Exclude(new Rectangle(Width - 1, 0, 1, 1)); //top right
				myRegion.Exclude(new Rectangle(Width - 1, Height - 1, 1, 1)); //bottom right
				Region = myRegion;
			}
			
			Refresh();
			RecreateHandle();
			base.OnSizeChanged(e);
		}
		
		protected override void OnMove(EventArgs e)
		{
			RecreateHandle();
			base.OnMove(e);
		}
		
		protected override void OnMouseEnter(EventArgs e)
		{
			btnState = BtnState.Hovered;
			Refresh();
			base.OnMouseEnter(e);
		}
		
		protected override void OnMouseLeave(EventArgs e)
		{
			btnState = BtnState.Normal;
			Refresh();
			base.OnMouseLeave(e);
		}
		#endregion
	}
}
