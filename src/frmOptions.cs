/*
 * A modal dialog for editing the three static drawing settings held on DrawValence. Execute loads
 * the current values into the controls and shows the dialog. OK writes back each size that parses
 * as a number, along with the checkbox state, then closes. Cancel closes without changing
 * anything. New values take effect the next time the symbols are drawn.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ESRI.ArcGIS.Desktop.AddIns;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Framework;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Display;

namespace ValenceRenderer_CSharp
{
  public class frmOptions : System.Windows.Forms.Form
  {
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.TextBox txtMarkerSize;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.TextBox txtTextSize;
    private System.Windows.Forms.Button cmdCancel;
    private System.Windows.Forms.Button cmdOK;
    private System.Windows.Forms.CheckBox chkGenericJunctions;
    private System.ComponentModel.IContainer components = null;

    public frmOptions()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.label1 = new System.Windows.Forms.Label();
      this.txtMarkerSize = new System.Windows.Forms.TextBox();
      this.label2 = new System.Windows.Forms.Label();
      this.txtTextSize = new System.Windows.Forms.TextBox();
      this.cmdCancel = new System.Windows.Forms.Button();
      this.cmdOK = new System.Windows.Forms.Button();
      this.chkGenericJunctions = new System.Windows.Forms.CheckBox();
      this.SuspendLayout();
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(12, 22);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(63, 13);
      this.label1.TabIndex = 0;
      this.label1.Text = "Marker Size";
      // 
      // txtMarkerSize
      // 
      this.txtMarkerSize.Location = new System.Drawing.Point(81, 19);
      this.txtMarkerSize.Name = "txtMarkerSize";
      this.txtMarkerSize.Size = new System.Drawing.Size(83, 20);
      this.txtMarkerSize.TabIndex = 1;
      this.txtMarkerSize.Text = "0.0";
      this.txtMarkerSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(12, 54);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(51, 13);
      this.label2.TabIndex = 2;
      this.label2.Text = "Text Size";
      // 
      // txtTextSize
      // 
      this.txtTextSize.Location = new System.Drawing.Point(81, 51);
      this.txtTextSize.Name = "txtTextSize";
      this.txtTextSize.Size = new System.Drawing.Size(83, 20);
      this.txtTextSize.TabIndex = 3;
      this.txtTextSize.Text = "0.0";
      this.txtTextSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      // 
      // cmdCancel
      // 
      this.cmdCancel.Location = new System.Drawing.Point(39, 129);
      this.cmdCancel.Name = "cmdCancel";
      this.cmdCancel.Size = new System.Drawing.Size(61, 24);
      this.cmdCancel.TabIndex = 4;
      this.cmdCancel.Text = "Cancel";
      this.cmdCancel.UseVisualStyleBackColor = true;
      this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
      // 
      // cmdOK
      // 
      this.cmdOK.Location = new System.Drawing.Point(106, 129);
      this.cmdOK.Name = "cmdOK";
      this.cmdOK.Size = new System.Drawing.Size(58, 24);
      this.cmdOK.TabIndex = 5;
      this.cmdOK.Text = "OK";
      this.cmdOK.UseVisualStyleBackColor = true;
      this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
      // 
      // chkGenericJunctions
      // 
      this.chkGenericJunctions.AutoSize = true;
      this.chkGenericJunctions.Location = new System.Drawing.Point(12, 86);
      this.chkGenericJunctions.Name = "chkGenericJunctions";
      this.chkGenericJunctions.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
      this.chkGenericJunctions.Size = new System.Drawing.Size(149, 17);
      this.chkGenericJunctions.TabIndex = 6;
      this.chkGenericJunctions.Text = "Include Generic Junctions";
      this.chkGenericJunctions.UseVisualStyleBackColor = true;
      // 
      // frmOptions
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(183, 165);
      this.Controls.Add(this.chkGenericJunctions);
      this.Controls.Add(this.cmdOK);
      this.Controls.Add(this.cmdCancel);
      this.Controls.Add(this.txtTextSize);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.txtMarkerSize);
      this.Controls.Add(this.label1);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "frmOptions";
      this.ShowIcon = false;
      this.Text = "Draw Valence Options";
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    /// <summary>
    /// Call this rather than ShowDialog on its own, since only this method fills the boxes;
    /// otherwise they show their designer text of 0.0.
    /// </summary>
    public void Execute()
    {
      try
      {
        txtMarkerSize.Text = System.Convert.ToString(DrawValence.m_markerSymbolSize);
        txtTextSize.Text = System.Convert.ToString(DrawValence.m_markerTextSize);
        if (DrawValence.m_showGenericJunctions)
          chkGenericJunctions.Checked = true;
        else
          chkGenericJunctions.Checked = false;

        this.ShowDialog();
      }
      catch
      { }
    }

    private void cmdOK_Click(object sender, EventArgs e)
    {
      try
      {
        // A size that does not parse is skipped and its old value kept. For example, typing abc as
        // the marker size leaves that setting unchanged, while a valid text size is still saved.
        if (IsNumeric(txtMarkerSize.Text))
        {
          double dVal = System.Convert.ToDouble(txtMarkerSize.Text);
          DrawValence.m_markerSymbolSize = dVal;
        }
        if (IsNumeric(txtTextSize.Text))
        {
          double dVal = System.Convert.ToDouble(txtTextSize.Text);
          DrawValence.m_markerTextSize = dVal;
        }
        DrawValence.m_showGenericJunctions = chkGenericJunctions.Checked;

        this.Close();
      }
      catch
      { }
    }

    bool IsNumeric(string value)
    {
      bool retVal = false;

      try
      {
        System.Convert.ToDouble(value);
        retVal = true;
      }
      catch
      { }

      return retVal;
    }

    private void cmdCancel_Click(object sender, EventArgs e)
    {
      this.Close();
    }
  }
}
