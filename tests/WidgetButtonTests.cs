/*
 * Checks that WidgetButton paints a sliced face with centred text, changes face on hover, enforces
 * a minimum size and clips its corners, while the mouse and resize events still reach their
 * handlers. Parallel test runs are turned off for the whole assembly, since the tests share
 * Application.OpenForms and the EDS_HOME environment variable that Installation sets.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	public class WidgetButtonTests
	{
		static void Raise(Control control, string handler)
		{
			// Calls a protected On* handler through reflection to simulate the mouse without a
			// real pointer.
			typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
		}

		static Bitmap Paint(Control control)
		{
			Bitmap bitmap = new Bitmap(control.Width, control.Height);
			// Renders the control into a bitmap so pixels can be checked directly.
			control.DrawToBitmap(bitmap, new Rectangle(0, 0, control.Width, control.Height));
			return bitmap;
		}

		// The sliced face with centred text, the hovered face under the mouse, the minimum size, the rounded corners;
		// the mouse and resize events still reach their handlers.
		[Fact]
		public void PaintsSlicesTextAndHoverWithinItsMinimumRoundedShape()
		{
			using (Form form = new Form())
			{
				WidgetButton.WidgetButton button = new WidgetButton.WidgetButton();
				int entered = 0, left = 0, resized = 0;
				button.MouseEnter += delegate { entered++; };
				button.MouseLeave += delegate { left++; };
				button.Resize += delegate { resized++; };
				button.Text = "OK";
				button.Size = new Size(120, 26);
				form.Controls.Add(button);
				form.Show();

				Bitmap normal = Paint(button);
				Color face = normal.GetPixel(2, 2);
				// The middle and right-end pixels of the top row match each other and the left
				// edge, so the stretched slices form one face.
				Assert.Equal(normal.GetPixel(60, 2), normal.GetPixel(117, 2));
				Assert.Equal(face, normal.GetPixel(60, 2));
				// white text in the middle, none near the ends
				bool textInMiddle = false;
				for (int x = 45; x < 75; x++)
					for (int y = 5; y < 21; y++)
						if (normal.GetPixel(x, y).R > 200) textInMiddle = true;
				Assert.True(textInMiddle);
				// Column 20 lies outside the centred text, so all its pixels are bare face.
				for (int y = 0; y < 26; y++)
					Assert.Equal(face, normal.GetPixel(20, y));

				Raise(button, "OnMouseEnter");
				Color hovered = Paint(button).GetPixel(2, 2);
				Assert.NotEqual(face, hovered);
				Raise(button, "OnMouseLeave");
				Assert.Equal(face, Paint(button).GetPixel(2, 2));
				Assert.Equal(1, entered);
				Assert.Equal(1, left);
				Assert.NotEqual(0, resized);

			}

			WidgetButton.WidgetButton small = new WidgetButton.WidgetButton();
			small.Size = new Size(3, 4);
			// A 3 by 4 request is raised to the 12 by 26 minimum.
			Assert.Equal(new Size(12, 26), small.Size);
			// The four corner pixels fall outside the rounded region, while inner points stay
			// inside it.
			Assert.False(small.Region.IsVisible(0, 0));
			Assert.False(small.Region.IsVisible(0, 25));
			Assert.False(small.Region.IsVisible(11, 0));
			Assert.False(small.Region.IsVisible(11, 25));
			Assert.True(small.Region.IsVisible(1, 1));
			Assert.True(small.Region.IsVisible(6, 12));
		}
	}
}
