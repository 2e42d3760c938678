/*
 * Shows a dialog that lists the other signed-in users, grouped under team nodes in a checkbox
 * tree, and returns the checked member rows to the caller. Each time the form is shown, and on
 * Refresh, refreshData fetches a DataSet from Globals.AgentWebServiceStub, stores it in
 * _usersDirectory and rebuilds the tree, which drops any earlier checks. The AfterCheck handler
 * keeps the check state consistent: in multi-select mode a team check cascades to its members, and
 * in single-select mode at most one member stays checked. Closing with OK is refused until a
 * member node is checked, and SelectedUsers then reads the DataRow kept in each checked member
 * node's Tag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace Elsavel.Client.Agent
{
    /// <summary>
    /// Select Users Form
    /// </summary>
    internal sealed class SelectUsersForm : LocalizableForm
    {
        /// <summary>
        /// Result of the last fetch; null until the form is first shown, or when the fetch fails or
        /// returns nothing.
        /// </summary>
        private DataSet _usersDirectory = null;
        private System.Windows.Forms.ToolTip toolTip1;
        private Elsavel.Client.Common.UserControls.IM.ImButton refreshButton;
        private Elsavel.Client.Common.UserControls.IM.BorderTreeView tvUsers;
        private System.Windows.Forms.ToolStrip tsTop;
        private System.Windows.Forms.ToolStripLabel lblAvailableUsers;
        private System.Windows.Forms.ToolStripButton btnClearAll;
        private System.Windows.Forms.ToolStripButton btnSelectAll;
        private Elsavel.Client.Common.UserControls.IM.DialogPanel dialogPanel;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Defaults to multi-select; read by the Select All and Clear All handlers, by AfterCheck
        /// and each time the tree is rebuilt.
        /// </summary>
        private bool _allowMultipleSelections = true;

        #region Windows Form Designer generated code

        /// <summary>
        /// Constructor
        /// </summary>
        public SelectUsersForm()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // When auto-sizing is configured, the designer font is replaced by the configured font
            // name and size.
            if (Globals.SettingsManager.AutoSizeEnabled)
            {
                this.Font = new System.Drawing.Font(Globals.SettingsManager.FontName,
                    Globals.SettingsManager.FontSize);
            }

            // Adjust toolstrip buttons
            AdjustToolstripBlueButtonsOnGreyStyle(tsTop, StyleFlags.None);

            this.Text = Globals.ResourceManager.GetString("WindowTitleSelectUser");
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                // components owns toolTip1, so the tooltip is released here along with the
                // container.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            refreshButton = new Elsavel.Client.Common.UserControls.IM.ImButton();
            tvUsers = new Elsavel.Client.Common.UserControls.IM.BorderTreeView();
            tsTop = new System.Windows.Forms.ToolStrip();
            lblAvailableUsers = new System.Windows.Forms.ToolStripLabel();
            btnClearAll = new System.Windows.Forms.ToolStripButton();
            btnSelectAll = new System.Windows.Forms.ToolStripButton();
            dialogPanel = new Elsavel.Client.Common.UserControls.IM.DialogPanel();
            tsTop.SuspendLayout();
            dialogPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // refreshButton
            // 
            refreshButton.AutoSize = true;
            refreshButton.BackColor = System.Drawing.Color.Transparent;
            refreshButton.CapitalizeText = true;
            refreshButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            refreshButton.ForeColor = System.Drawing.Color.FromArgb(0, 152, 219);
            refreshButton.HoverImage = null;
            refreshButton.Location = new System.Drawing.Point(16, 10);
            refreshButton.Name = "refreshButton";
            refreshButton.PressedImage = null;
            refreshButton.RegularImage = null;
            refreshButton.Size = new System.Drawing.Size(82, 28);
            refreshButton.TabIndex = 3;
            refreshButton.UseVisualStyleBackColor = false;
            refreshButton.Click += refreshButton_Click;
            // 
            // tvUsers
            // 
            tvUsers.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            tvUsers.CheckBoxes = true;
            tvUsers.ForeColor = System.Drawing.Color.FromArgb(27, 31, 40);
            tvUsers.HotTracking = true;
            tvUsers.Indent = 24;
            tvUsers.ItemHeight = 24;
            tvUsers.LineColor = System.Drawing.Color.FromArgb(151, 151, 151);
            tvUsers.Location = new System.Drawing.Point(16, 43);
            tvUsers.Name = "tvUsers";
            tvUsers.Size = new System.Drawing.Size(468, 191);
            tvUsers.TabIndex = 4;
            tvUsers.AfterCheck += tvUsers_AfterCheck;
            // 
            // tsTop
            // 
            tsTop.BackColor = System.Drawing.Color.Transparent;
            tsTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.0F, System.Drawing.FontStyle.Bold);
            tsTop.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            tsTop.ImageScalingSize = new System.Drawing.Size(24, 24);
            tsTop.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { lblAvailableUsers, btnClearAll, btnSelectAll });
            tsTop.Location = new System.Drawing.Point(0, 0);
            tsTop.Margin = new System.Windows.Forms.Padding(0, 4, 0, 4);
            tsTop.Name = "tsTop";
            tsTop.Padding = new System.Windows.Forms.Padding(0, 4, 16, 4);
            tsTop.Size = new System.Drawing.Size(500, 32);
            tsTop.TabIndex = 7;
            tsTop.TabStop = true;
            tsTop.Text = "toolStrip1";
            // 
            // lblAvailableUsers
            // 
            lblAvailableUsers.Margin = new System.Windows.Forms.Padding(16, 1, 0, 2);
            lblAvailableUsers.Name = "lblAvailableUsers";
            lblAvailableUsers.Size = new System.Drawing.Size(119, 21);
            lblAvailableUsers.Text = "Available users";
            lblAvailableUsers.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnClearAll
            // 
            btnClearAll.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            btnClearAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            btnClearAll.ForeColor = System.Drawing.Color.FromArgb(0, 152, 219);
            btnClearAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnClearAll.Name = "btnClearAll";
            btnClearAll.Size = new System.Drawing.Size(73, 21);
            btnClearAll.Text = "Clear All";
            btnClearAll.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnClearAll.Click += btnClearAll_Click;
            // 
            // btnSelectAll
            // 
            btnSelectAll.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            btnSelectAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            btnSelectAll.ForeColor = System.Drawing.Color.FromArgb(0, 152, 219);
            btnSelectAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            btnSelectAll.Name = "btnSelectAll";
            btnSelectAll.Size = new System.Drawing.Size(80, 21);
            btnSelectAll.Text = "Select All";
            btnSelectAll.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btnSelectAll.Click += btnSelectAll_Click;
            // 
            // dialogPanel
            // 
            dialogPanel.BackColor = System.Drawing.Color.White;
            dialogPanel.Controls.Add(refreshButton);
            dialogPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            dialogPanel.Location = new System.Drawing.Point(0, 244);
            dialogPanel.Name = "dialogPanel";
            dialogPanel.Size = new System.Drawing.Size(500, 48);
            dialogPanel.TabIndex = 0;
            // 
            // SelectUsersForm
            // 
            this.AcceptButton = dialogPanel.AcceptButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = false;
            this.CancelButton = dialogPanel.CancelButton;
            this.ClientSize = new System.Drawing.Size(500, 292);
            this.Controls.Add(dialogPanel);
            this.Controls.Add(tsTop);
            this.Controls.Add(tvUsers);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectUsersForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Controls.SetChildIndex(tvUsers, 0);
            this.Controls.SetChildIndex(tsTop, 0);
            this.Controls.SetChildIndex(dialogPanel, 0);
            tsTop.ResumeLayout(false);
            tsTop.PerformLayout();
            dialogPanel.ResumeLayout(false);
            dialogPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Apply localization settings
        /// </summary>
        protected override void ApplyLocalizationSettings()
        {
            int maxWidth = 0;
            // The OK and Cancel captions, the toolbar button texts and the label text are looked
            // up by resource key; the Cancel button autosizes so that longer translations fit.
            dialogPanel.ResultText = Globals.ResourceManager.GetString("OKText");
            dialogPanel.CancelText = Globals.ResourceManager.GetString("CancelText");
            dialogPanel.CancelButton.AutoSize = true;

            refreshButton.Text = Globals.ResourceManager.GetString("LabelRefresh");
            btnSelectAll.Text = Globals.ResourceManager.GetString("LabelSelectAll");
            btnClearAll.Text = Globals.ResourceManager.GetString("LabelClearAll");
            refreshButton.Width = maxWidth;

            lblAvailableUsers.Text = Globals.ResourceManager.GetString("LabelAvailableUsers");
        }

        /// <summary>
        /// Set boolean flag indicating whether multiple user selection is allowed
        /// </summary>
        public bool AllowMultipleSelections
        {
            get
            {
                return _allowMultipleSelections;
            }
            set
            {
                // Only the toolbar buttons change here; checks that already exist stay as they
                // are, and displayUsersDirectory applies this flag again after each rebuild.
                _allowMultipleSelections = value;

                btnSelectAll.Enabled = (_allowMultipleSelections);
                btnClearAll.Enabled = (_allowMultipleSelections);
            }
        }

        /// <summary>
        /// Retrieve users directory
        /// </summary>
        public DataSet UsersDirectory
        {
            get
            {
                // Holds the whole fetched set, including the caller's own session row that the
                // tree skips, plus the IsSelectedForTextMessaging column added on fetch.
                return _usersDirectory;
            }
        }

        /// <summary>
        /// Get array of selected users
        /// </summary>
        public DataRow[] SelectedUsers
        {
            get
            {
                // Only second-level nodes count, so a checked team node adds nothing by itself;
                // the result follows tree order and is empty when nothing is checked.
                List<DataRow> selectedDataRows = new List<DataRow>();

                foreach (TreeNode node in tvUsers.Nodes)
                {
                    foreach (TreeNode childNode in node.Nodes)
                    {
                        // The tag is the DataRow from Tables[0] of _usersDirectory that the node
                        // was built from.
                        if (childNode.Checked)
                            selectedDataRows.Add(childNode.Tag as DataRow);
                    }
                }
                return selectedDataRows.ToArray();
            }
        }

        /// <summary>
        /// Refresh users directory
        /// </summary>
        /// <param name="e"></param>
        protected override void OnShown(EventArgs e)
        {
            // Loading on Shown rather than Load means the dialog is already visible while the wait
            // cursor is up. Every showing asks the service again.
            // The list goes below the strip, whose height follows its font (55 px under Mono).
            tvUsers.SetBounds(tvUsers.Left, tsTop.Bottom, tvUsers.Width, dialogPanel.Top - tsTop.Bottom - 10);
            refreshData();

            // The base call comes after the refresh, so handlers of Shown see the tree already
            // filled.
            base.OnShown(e);
        }

        /// <summary>
        /// Form closing event
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Cancel and the other results close without this check.
            if (DialogResult == DialogResult.OK)
            {
                bool userSelected = false;

                // Looks only at member nodes and stops at the first checked one; the empty-list
                // placeholder has no children, so it can never pass.
                foreach (TreeNode node in tvUsers.Nodes)
                {
                    foreach (TreeNode childNode in node.Nodes)
                    {
                        if (childNode.Checked)
                        {
                            userSelected = true;
                            break;
                        }
                    }
                    if (userSelected)
                        break;
                }

                if (!userSelected)
                {
                    // Setting Cancel keeps the dialog open; the warning text comes from resource
                    // key Msg103 and focus goes back to the tree.
                    e.Cancel = true;
                    MessageBox.Show(this, Globals.ResourceManager.GetString("Msg103"),
                        Globals.ResourceManager.GetString("ErrorText"),
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    tvUsers.Focus();
                }
            }

            base.OnClosing(e);
        }

        private void refreshButton_Click(object sender, EventArgs e)
        {
            refreshData();
        }

        /// <summary>
        /// The flag is checked again even though the button is disabled in single-select mode, so a
        /// click cannot check several users.
        /// </summary>
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            if (_allowMultipleSelections)
            {
                checkAllNodes(true);
            }
        }

        private void btnClearAll_Click(object sender, EventArgs e)
        {
            if (_allowMultipleSelections)
            {
                checkAllNodes(false);
            }
        }

        /// <summary>
        /// Shows the wait cursor during the service call and restores it in finally, even when the
        /// call fails.
        /// </summary>
        private DataSet getUsersDirectory()
        {
            DataSet usersDirectory = null;

            this.Cursor = Cursors.WaitCursor;
            try
            {
                usersDirectory = Globals.AgentWebServiceStub.GetUsersDirectory();
                if (usersDirectory != null)
                {
                    DataTable dt = usersDirectory.Tables[0];
                    // Adds the IsSelectedForTextMessaging flag column, default false, to the first
                    // table only when the service did not send it.
                    if (!dt.Columns.Contains("IsSelectedForTextMessaging"))
                    {
                        dt.Columns.Add("IsSelectedForTextMessaging", typeof(bool)).DefaultValue = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // A failed call is logged rather than thrown, so callers get null and the tree
                // shows the empty placeholder.
                Elsavel.Common.Logging.LogEvent("Failed to retrieve users directory", ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
            return usersDirectory;
        }

        private void setUsersDirectory(DataSet usersDirectory)
        {
            _usersDirectory = usersDirectory;

            // Stores the set first because displayUsersDirectory reads _usersDirectory and not a
            // parameter.
            displayUsersDirectory();
        }

        private void displayUsersDirectory()
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                // BeginUpdate stops the tree repainting during the rebuild; EndUpdate in the inner
                // finally always pairs with it.
                tvUsers.BeginUpdate();
                try
                {
                    tvUsers.Nodes.Clear();

                    if (_usersDirectory != null)
                    {
                        TreeNode node = null;

                        foreach (DataRow r in _usersDirectory.Tables[0].Rows)
                        {
                            string sessionId = r["SessionId"].ToString();
                            // The caller's own session is skipped, compared without regard to
                            // case, so users cannot pick themselves.
                            if (string.Compare(Globals.AgentWebServiceStub.CurrentSession.SessionId, sessionId, true) == 0)
                                continue;

                            string name = r["FullName"] as string;
                            string inCallStatus = r["InCallStatus"] as string;
                            string phoneExtension = r["PhoneExt"] as string;
                            string teamName = r["TeamName"] as string;

                            // The label grows in steps: a FullName of N with PhoneExt 204 and
                            // InCallStatus Busy gives "N @ 204 (Busy)", and empty parts are left
                            // out.
                            if (!string.IsNullOrEmpty(phoneExtension))
                            {
                                name += " @ " + phoneExtension;
                            }

                            if (!string.IsNullOrEmpty(inCallStatus))
                            {
                                name += " (" + inCallStatus + ")";
                            }

                            // Team nodes are keyed by team name and searched only at the top
                            // level, so rows of one team collect under a single node whatever
                            // their order.
                            TreeNode[] nodes = tvUsers.Nodes.Find(teamName, false);
                            if (nodes != null && nodes.Length > 0)
                            {
                                node = nodes[0];
                            }
                            else
                            {
                                node = tvUsers.Nodes.Add(teamName, teamName);
                            }

                            TreeNode newNode = new TreeNode(name);
                            newNode.Tag = r;

                            node.Nodes.Add(newNode);
                        }
                    }
                }
                finally
                {
                    // This runs in finally, so even a failed rebuild leaves the form in one of two
                    // states: with no nodes, OK, the toolbar and the tree are disabled and only a
                    // placeholder line from resource Msg419 is shown.
                    if (this.tvUsers.Nodes.Count == 0)
                    {
                        this.btnSelectAll.Enabled = false;
                        this.btnClearAll.Enabled = false;
                        this.dialogPanel.AcceptButton.Enabled = false;
                        this.tvUsers.CheckBoxes = false;
                        this.tvUsers.ShowLines = false;
                        this.tvUsers.ShowPlusMinus = false;
                        this.tvUsers.Enabled = false;
                        this.tvUsers.Nodes.Add(new TreeNode(Globals.ResourceManager.GetString("Msg419")));
                    }
                    else
                    {
                        // With users present, every control is restored, since an earlier empty
                        // refresh may have turned them off; Select All and Clear All follow the
                        // selection mode.
                        this.btnSelectAll.Enabled = _allowMultipleSelections;
                        this.btnClearAll.Enabled = _allowMultipleSelections;
                        this.dialogPanel.AcceptButton.Enabled = true;
                        this.tvUsers.CheckBoxes = true;
                        this.tvUsers.ShowLines = true;
                        this.tvUsers.ShowPlusMinus = true;
                        this.tvUsers.Enabled = true;
                    }
                    tvUsers.EndUpdate();
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void refreshData()
        {
            // Fetches first and then rebuilds, so a refresh always discards the current checks,
            // even when the fetch fails.
            DataSet usersDirectory = getUsersDirectory();
            setUsersDirectory(usersDirectory);
        }

        private void checkAllNodes(bool checkNodes)
        {
            foreach (TreeNode node in tvUsers.Nodes)
            {
                // Sets each team node and its members directly; in multi-select mode the team
                // check also raises AfterCheck, which sets the same members again.
                node.Checked = checkNodes;
                setCheckState(node, checkNodes);
            }
        }

        private void setCheckState(TreeNode parentNode, bool isChecked)
        {
            // Goes one level down only, which is enough because the tree has just team and member
            // levels.
            foreach (TreeNode childNode in parentNode.Nodes)
            {
                childNode.Checked = isChecked;
            }
        }

        private void tvUsers_AfterCheck(object sender, TreeViewEventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                bool nodeIsChecked = e.Node.Checked;

                // In multi-select mode a team check or uncheck spreads to all its members; for a
                // member node the loop has nothing to visit.
                if (_allowMultipleSelections)
                {
                    setCheckState(e.Node, nodeIsChecked);
                }
                else
                {
                    // The handler is unhooked so that the checks changed below do not call it
                    // again; it is hooked back in finally even if something throws.
                    this.tvUsers.AfterCheck -= tvUsers_AfterCheck;
                    try
                    {
                        //  clear all nodes, then check the specified node
                        checkAllNodes(false);

                        //  need to check if the text is a node title ie. department
                        if (e.Node.Nodes.Count > 0) //this is a title node
                        {
                            //  do not allow user to check the title
                            e.Node.Checked = false;
                        }
                        else
                            e.Node.Checked = nodeIsChecked;
                    }
                    finally
                    {
                        this.tvUsers.AfterCheck += tvUsers_AfterCheck;
                    }
                }
            }
            finally
            {
                // The default cursor is restored even when the handler throws.
                this.Cursor = Cursors.Default;
            }
        }
    }
}
