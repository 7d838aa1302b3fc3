/*
 * A user control that shows a picture above a link label and acts as one button. Clicks on the
 * picture, the label or the control's own surface all go to one handler, which raises
 * GFButtonClick only while the control is enabled. Mouse enter and leave on any of the three swap
 * in a highlight background and a hand cursor, then restore the saved color. They also set a flag
 * that OnPaint reads to draw a gray border only while the mouse is over the control. Both children
 * are re-centered horizontally on load and whenever the link text changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BRIRETO.Presentation.Properties;

namespace BRIRETO.Presentation.Controls
{
  /// <summary>
  /// Button that is shown as image in label with hyperlink effect
  /// </summary>
	public class GFButton : UserControl
	{
    #region Constructors

    /// <summary>
    /// Constructor
    /// </summary>
    public GFButton()
    {
      InitializeComponent();
    }
    #endregion

		#region Properties

    public string LinkText
    {
      get { return labelHyperLink.Text; }
      // The label is AutoSize, so new text changes its width and both children must be
      // re-centered.
      set
      {
        labelHyperLink.Text = value;
        CenterControl(pictureLink);
        CenterControl(labelHyperLink);
      }
    }
    
    /// <summary>
    /// Setting the image does not re-center; the AutoSize picture is re-centered on the next
    /// LinkText set or on load.
    /// </summary>
    public Image BitMap
    {
      get { return pictureLink.Image; } 
      set { pictureLink.Image = value; }
    }
		#endregion

    #region Private fields and methods

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Mouse cursor over flag
    /// </summary>
    private bool _isOver;

    /// <summary>
    /// Store old color of control
    /// </summary>
    private Color _oldBackColor = Color.Empty;

    /// <summary>
    /// Fire Click event
    /// </summary>
    private EventHandler _GFButtonClick;
    /// <summary>
    /// Custom accessors keep subscribers in the private delegate so that Linklabel_Click can invoke
    /// them directly.
    /// </summary>
    public event EventHandler GFButtonClick
    {
      add { _GFButtonClick += value; }
      remove { _GFButtonClick -= value; }
    }

    /// <summary>
    /// Center control like label or label's picture
    /// </summary>
    /// <param name="ctrl"></param>
    private void CenterControl(Control ctrl)
    {
      // Only X changes; for example, Width 44 and a 16-pixel picture give X = (44 - 16) / 2 = 14,
      // while Y is kept.
      ctrl.Location = new Point((Width - ctrl.Size.Width) / 2, ctrl.Location.Y);
    }

    /// <summary>
    /// On link click event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Linklabel_Click(object sender, EventArgs e)
    {
      // A disabled control swallows the click, and the null check skips raising the event when
      // nobody has subscribed.
      if (Enabled)
      {
        if (_GFButtonClick != null)
          _GFButtonClick(this, e);
      }
    }

    /// <summary>
    /// On mouse enter
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnMouseEnter(object sender, EventArgs e)
    {
      // Each enter overwrites the saved color with the current one, which leave later restores.
      _oldBackColor = BackColor;
      BackColor = Color.LemonChiffon;
      Cursor = Cursors.Hand;
      _isOver = true;
      Invalidate();
    }

    /// <summary>
    /// On mouse leave
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnMouseLeave(object sender, EventArgs e)
    {
      BackColor = _oldBackColor;
      Cursor = Cursors.Default;
      _isOver = false;
      Invalidate();
    }

    /// <summary>
    /// Paint graphics
    /// </summary>
    /// <param name="e"></param>
    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);
      Color borderColor = Color.Gray;
      // When not hovered, the border is drawn in the background color, which paints over any gray
      // border left from hovering.
      if (!_isOver)
        borderColor = BackColor;
      ControlPaint.DrawBorder(e.Graphics, 
        ClientRectangle, 
        borderColor,
        1, ButtonBorderStyle.Solid,
        borderColor,
        1, ButtonBorderStyle.Solid,
        borderColor,
        1, ButtonBorderStyle.Solid,
        borderColor,
        1, ButtonBorderStyle.Solid);
    }

    /// <summary>
    /// Initialise control
    /// </summary>
    private void InitializeComponent()
    {
      this.labelHyperLink = new System.Windows.Forms.LinkLabel();
      this.pictureLink = new System.Windows.Forms.PictureBox();
      ((System.ComponentModel.ISupportInitialize)(this.pictureLink)).BeginInit();
      this.SuspendLayout();
      // 
      // labelHyperLink
      // 
      this.labelHyperLink.AutoSize = true;
      this.labelHyperLink.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
      this.labelHyperLink.Location = new System.Drawing.Point(12, 23);
      this.labelHyperLink.Name = "labelHyperLink";
      this.labelHyperLink.Size = new System.Drawing.Size(21, 13);
      this.labelHyperLink.TabIndex = 24;
      this.labelHyperLink.TabStop = true;
      this.labelHyperLink.Text = "Link";
      this.labelHyperLink.MouseLeave += new System.EventHandler(this.OnMouseLeave);
      this.labelHyperLink.Click += new System.EventHandler(this.Linklabel_Click);
      this.labelHyperLink.MouseEnter += new System.EventHandler(this.OnMouseEnter);
      // 
      // pictureLink
      // 
      this.pictureLink.Image = global::BRIRETO.Presentation.Properties.Resources.calculator;
      this.pictureLink.Location = new System.Drawing.Point(14, 6);
      this.pictureLink.Name = "pictureLink";
      this.pictureLink.Size = new System.Drawing.Size(16, 16);
      this.pictureLink.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
      this.pictureLink.TabIndex = 25;
      this.pictureLink.TabStop = false;
      this.pictureLink.MouseLeave += new System.EventHandler(this.OnMouseLeave);
      this.pictureLink.Click += new System.EventHandler(this.Linklabel_Click);
      this.pictureLink.MouseEnter += new System.EventHandler(this.OnMouseEnter);
      // 
      // GFButton
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoSize = true;
      this.Controls.Add(this.pictureLink);
      this.Controls.Add(this.labelHyperLink);
      this.Name = "GfButton";
      this.Size = new System.Drawing.Size(44, 44);
      this.MouseLeave += new System.EventHandler(this.OnMouseLeave);
      this.Click += new System.EventHandler(this.Linklabel_Click);
      this.MouseEnter += new System.EventHandler(this.OnMouseEnter);
      ((System.ComponentModel.ISupportInitialize)(this.pictureLink)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }


    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
        components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// On load
    /// </summary>
    /// <param name="e"></param>
    protected override void OnLoad(EventArgs e)
    {
      // Centering runs before base.OnLoad, so positions are set before any Load subscribers run.
      CenterControl(pictureLink);
      CenterControl(labelHyperLink);
      base.OnLoad(e);
    }
    #endregion

    private System.Windows.Forms.PictureBox pictureLink;
    private System.Windows.Forms.LinkLabel labelHyperLink;
	}
}
