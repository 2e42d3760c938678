namespace Elsavel.Client.Agent
{
    using System.Drawing;
    using System.Windows.Forms;

    partial class WebViewBasedSSOForm
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Microsoft.Web.WebView2.WinForms.WebView2 browserControl;
        private System.Windows.Forms.Timer tmrBrowseTimeout;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            browserControl = new Microsoft.Web.WebView2.WinForms.WebView2();
            tmrBrowseTimeout = new System.Windows.Forms.Timer(this.components);
            SuspendLayout();
            // 
            // browserControl
            // 
            browserControl.Dock = DockStyle.Fill;
            browserControl.Location = new Point(0, 1);
            browserControl.Name = "browserControl";
            browserControl.Size = new Size(786, 599);
            browserControl.TabIndex = 0;
            browserControl.ZoomFactor = 1D;
            // 
            // tmrBrowseTimeout
            // 
            tmrBrowseTimeout.Tick += new System.EventHandler(tmrBrowseTimeout_Tick);
            // 
            // WebViewBasedSSOForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            ClientSize = new Size(786, 600);
            Controls.Add(browserControl);
            Name = "WebViewBasedSSOForm";
            Controls.SetChildIndex(browserControl, 0);
            ResumeLayout(false);
        }
    }
}
