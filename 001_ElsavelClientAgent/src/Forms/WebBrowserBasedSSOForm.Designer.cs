namespace Elsavel.Client.Agent.Forms
{
  partial class WebBrowserBasedSSOForm
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if(disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.wbcWebBrowser = new System.Windows.Forms.WebBrowser();
      this.SuspendLayout();
      // 
      // wbcWebBrowser
      // 
      this.wbcWebBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
      this.wbcWebBrowser.IsWebBrowserContextMenuEnabled = false;
      this.wbcWebBrowser.Location = new System.Drawing.Point(0, 1);
      this.wbcWebBrowser.MinimumSize = new System.Drawing.Size(20, 20);
      this.wbcWebBrowser.Name = "wbcWebBrowser";
      this.wbcWebBrowser.ScriptErrorsSuppressed = true;
      this.wbcWebBrowser.Size = new System.Drawing.Size(800, 449);
      this.wbcWebBrowser.TabIndex = 1;
      // 
      // WebBrowserBasedSSOForm
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.wbcWebBrowser);
      this.Name = "WebBrowserBasedSSOForm";
      this.Controls.SetChildIndex(this.wbcWebBrowser, 0);
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.WebBrowser wbcWebBrowser;
  }
}
