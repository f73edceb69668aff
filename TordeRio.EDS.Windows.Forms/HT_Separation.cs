/*
 * A two-pixel-high picture box used as a separator line. It keeps a transparent back color and a
 * stretched background image, and picks the image from the model's current series. The setup code
 * hooks the size, parent, back color and layout change events to handlers that set those values
 * back, so a change from outside is undone. Joining a parent loads the image and then forces the
 * height, and each size change reloads the image.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using System.Drawing;
using TordeRio.EDS.Windows.Forms.Properties;
using Alririo.Empowering.Windows.Forms;
using System.Drawing.Drawing2D;

#endregion

namespace TordeRio.EDS.Windows.Forms
{
    public class HT_Separation : PictureBox
    {
        #region Consts and Vars
        /// <summary>
        /// Replaces the SystemColors.Control back color that the setup code assigns.
        /// </summary>
        private readonly Color EnforceBackColor = Color.Transparent;
        private const int EnforceHeight = 2;
        private const ImageLayout EnforceBackgroundImageLayout = ImageLayout.Stretch;

        #endregion

        #region Constructors

        public HT_Separation()
        {
            InitializeComponent();
        }

        #endregion

        #region Public Methods



        public void LoadBackgroundImage()
        {
            // Only TravelMate gets its own image; any other series gets the Aspire image.
            if (AlririoModel.CurrentSeries == AlririoModel.Series.TravelMate)
            {
                BackgroundImage = Resources.Separation_TravelMate;
            }
            else
            {
                BackgroundImage = Resources.Separation_Aspire;
            }

            // The handlers ignore their arguments, so calling them with nulls reapplies the
            // transparent color and stretch layout without waiting for a change event.
            HT_Separation_BackColorChanged(null, null);
            HT_Separation_BackgroundImageLayoutChanged(null, null);
        }

        #endregion

        #region Private Methods

        private void HT_Separation_SizeChanged(object sender, EventArgs e)
        {
            // Setting Height raises SizeChanged again; the nested call sees a height of 2 and
            // skips this step, so the recursion ends.
            if (Height != EnforceHeight)
            {
                Height = EnforceHeight;
            }

            LoadBackgroundImage();
        }

        private void HT_Separation_BackgroundImageLayoutChanged(object sender, EventArgs e)
        {
            BackgroundImageLayout = EnforceBackgroundImageLayout;
        }

        private void HT_Separation_BackColorChanged(object sender, EventArgs e)
        {
            BackColor = EnforceBackColor;
        }

        private void HT_Separation_ParentChanged(object sender, EventArgs e)
        {
            LoadBackgroundImage();

            // Forces the two-pixel height in the new parent. The image is loaded a second time
            // here.
            HT_Separation_SizeChanged(null, null);
        }

        #endregion

        #region Overrides

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Control Designer Generated Code

        #region Windows Component Designer code

        /// <summary>
        /// BackColor is set before the handlers are attached, so SystemColors.Control stays until
        /// LoadBackgroundImage or a later color change applies Transparent.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            SuspendLayout();

            BackColor = SystemColors.Control;

            BackgroundImageLayoutChanged += new EventHandler(HT_Separation_BackgroundImageLayoutChanged);

            ParentChanged += new EventHandler(HT_Separation_ParentChanged);

            BackColorChanged += new EventHandler(HT_Separation_BackColorChanged);

            SizeChanged += new EventHandler(HT_Separation_SizeChanged);

            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;

        #endregion

        #endregion


    }
}
