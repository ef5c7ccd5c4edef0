#pragma warning disable 1591

namespace DeviceManager.UI
{
    partial class DmMainFrame
    {
        private void InitializeComponentPart14()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DmMainFrame));
            this.Mfpbar.Enabled = ((bool)(resources.GetObject("Mfpbar.Enabled")));
            this.Mfpbar.Font = ((System.Drawing.Font)(resources.GetObject("Mfpbar.Font")));
            this.Mfpbar.ForeColor = System.Drawing.Color.Black;
            this.Mfpbar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("Mfpbar.ImeMode")));
            this.Mfpbar.Location = ((System.Drawing.Point)(resources.GetObject("Mfpbar.Location")));
            this.Mfpbar.Name = "Mfpbar";
            this.Mfpbar.Position = 0;
            this.Mfpbar.PositionMax = 100;
            this.Mfpbar.PositionMin = 0;
            this.Mfpbar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("Mfpbar.RightToLeft")));
            this.Mfpbar.Size = ((System.Drawing.Size)(resources.GetObject("Mfpbar.Size")));
            this.Mfpbar.SteepDistance = ((byte)(0));
            this.Mfpbar.SteepWidth = ((byte)(1));
            this.Mfpbar.TabIndex = ((int)(resources.GetObject("Mfpbar.TabIndex")));
            this.Mfpbar.TabStop = false;
            this.Mfpbar.Text = resources.GetString("Mfpbar.Text");
            this.Mfpbar.TextShadow = false;
            this.Mfpbar.Visible = ((bool)(resources.GetObject("Mfpbar.Visible")));
            this.Mfpbar.DoubleClick += new System.EventHandler(this.Mfpbar_DoubleClick);
            // 
            // NetConnection
            // 
            this.NetConnection.Enabled = true;
            this.NetConnection.Interval = 5000;
            this.NetConnection.Tick += new System.EventHandler(this.NetConnection_Tick);
            // 
            // lnkSignal
            // 
            this.lnkSignal.AccessibleDescription = resources.GetString("lnkSignal.AccessibleDescription");
            this.lnkSignal.AccessibleName = resources.GetString("lnkSignal.AccessibleName");
            this.lnkSignal.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lnkSignal.Anchor")));
            this.lnkSignal.AutoSize = ((bool)(resources.GetObject("lnkSignal.AutoSize")));
            this.lnkSignal.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lnkSignal.Dock")));
            this.lnkSignal.Enabled = ((bool)(resources.GetObject("lnkSignal.Enabled")));
            this.lnkSignal.Font = ((System.Drawing.Font)(resources.GetObject("lnkSignal.Font")));
            this.lnkSignal.Image = ((System.Drawing.Image)(resources.GetObject("lnkSignal.Image")));
            this.lnkSignal.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lnkSignal.ImageAlign")));
            this.lnkSignal.ImageIndex = ((int)(resources.GetObject("lnkSignal.ImageIndex")));
            this.lnkSignal.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lnkSignal.ImeMode")));
            this.lnkSignal.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("lnkSignal.LinkArea")));
            this.lnkSignal.Location = ((System.Drawing.Point)(resources.GetObject("lnkSignal.Location")));
            this.lnkSignal.Name = "lnkSignal";
            this.lnkSignal.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lnkSignal.RightToLeft")));
            this.lnkSignal.Size = ((System.Drawing.Size)(resources.GetObject("lnkSignal.Size")));
            this.lnkSignal.TabIndex = ((int)(resources.GetObject("lnkSignal.TabIndex")));
            this.lnkSignal.TabStop = true;
            this.lnkSignal.Text = resources.GetString("lnkSignal.Text");
            this.lnkSignal.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lnkSignal.TextAlign")));
            this.lnkSignal.Visible = ((bool)(resources.GetObject("lnkSignal.Visible")));
            this.lnkSignal.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSignal_LinkClicked);
            // 
            // lnkBuyNow
            // 
            this.lnkBuyNow.AccessibleDescription = resources.GetString("lnkBuyNow.AccessibleDescription");
            this.lnkBuyNow.AccessibleName = resources.GetString("lnkBuyNow.AccessibleName");
            this.lnkBuyNow.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lnkBuyNow.Anchor")));
            this.lnkBuyNow.AutoSize = ((bool)(resources.GetObject("lnkBuyNow.AutoSize")));
            this.lnkBuyNow.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lnkBuyNow.Dock")));
            this.lnkBuyNow.Enabled = ((bool)(resources.GetObject("lnkBuyNow.Enabled")));
            this.lnkBuyNow.Font = ((System.Drawing.Font)(resources.GetObject("lnkBuyNow.Font")));
            this.lnkBuyNow.Image = ((System.Drawing.Image)(resources.GetObject("lnkBuyNow.Image")));
            this.lnkBuyNow.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lnkBuyNow.ImageAlign")));
            this.lnkBuyNow.ImageIndex = ((int)(resources.GetObject("lnkBuyNow.ImageIndex")));
            this.lnkBuyNow.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lnkBuyNow.ImeMode")));
            this.lnkBuyNow.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("lnkBuyNow.LinkArea")));
            this.lnkBuyNow.Location = ((System.Drawing.Point)(resources.GetObject("lnkBuyNow.Location")));
            this.lnkBuyNow.Name = "lnkBuyNow";
            this.lnkBuyNow.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lnkBuyNow.RightToLeft")));
            this.lnkBuyNow.Size = ((System.Drawing.Size)(resources.GetObject("lnkBuyNow.Size")));
            this.lnkBuyNow.TabIndex = ((int)(resources.GetObject("lnkBuyNow.TabIndex")));
            this.lnkBuyNow.TabStop = true;
            this.lnkBuyNow.Text = resources.GetString("lnkBuyNow.Text");
            this.lnkBuyNow.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lnkBuyNow.TextAlign")));
            this.lnkBuyNow.Visible = ((bool)(resources.GetObject("lnkBuyNow.Visible")));
            this.lnkBuyNow.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkBuyCredits_LinkClicked);
            // 
            // lnkOffline
            // 
            this.lnkOffline.AccessibleDescription = resources.GetString("lnkOffline.AccessibleDescription");
            this.lnkOffline.AccessibleName = resources.GetString("lnkOffline.AccessibleName");
            this.lnkOffline.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lnkOffline.Anchor")));
            this.lnkOffline.AutoSize = ((bool)(resources.GetObject("lnkOffline.AutoSize")));
            this.lnkOffline.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lnkOffline.Dock")));
            this.lnkOffline.Enabled = ((bool)(resources.GetObject("lnkOffline.Enabled")));
            this.lnkOffline.Font = ((System.Drawing.Font)(resources.GetObject("lnkOffline.Font")));
            this.lnkOffline.Image = ((System.Drawing.Image)(resources.GetObject("lnkOffline.Image")));
            this.lnkOffline.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lnkOffline.ImageAlign")));
            this.lnkOffline.ImageIndex = ((int)(resources.GetObject("lnkOffline.ImageIndex")));
            this.lnkOffline.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lnkOffline.ImeMode")));
            this.lnkOffline.LinkArea = ((System.Windows.Forms.LinkArea)(resources.GetObject("lnkOffline.LinkArea")));
            this.lnkOffline.LinkColor = System.Drawing.Color.Red;
            this.lnkOffline.Location = ((System.Drawing.Point)(resources.GetObject("lnkOffline.Location")));
            this.lnkOffline.Name = "lnkOffline";
            this.lnkOffline.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lnkOffline.RightToLeft")));
            this.lnkOffline.Size = ((System.Drawing.Size)(resources.GetObject("lnkOffline.Size")));
            this.lnkOffline.TabIndex = ((int)(resources.GetObject("lnkOffline.TabIndex")));
            this.lnkOffline.TabStop = true;
            this.lnkOffline.Text = resources.GetString("lnkOffline.Text");
            this.lnkOffline.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lnkOffline.TextAlign")));
            this.lnkOffline.Visible = ((bool)(resources.GetObject("lnkOffline.Visible")));
            this.lnkOffline.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkOffline_LinkClicked);
            // 
            // DmMainFrame
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScale = false;
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.Add(this.lnkOffline);
            this.Controls.Add(this.lnkBuyNow);
            this.Controls.Add(this.lnkSignal);
            this.Controls.Add(this.Mfpbar);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.progressBar2);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.pnlEntities);
            this.Controls.Add(this.pnlProps);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.TopRebar1);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ForeColor = System.Drawing.Color.Black;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "DmMainFrame";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.Resize += new System.EventHandler(this.DmMainFrame_Resize);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.DmMainFrame_Closing);
            this.Load += new System.EventHandler(this.DmMainFrame_Load);
            this.Activated += new System.EventHandler(this.DmMainFrame_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.uiCommandManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.d)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiCommandBar2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tvSelGroupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvMnu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.msgLogmnu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tvtemplatemenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lvScheduleMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).EndInit();
            this.TopRebar1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlProps)).EndInit();
            this.pnlProps.ResumeLayout(false);
            this.pnlPropsContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.axWebBrowser1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlEntities)).EndInit();
            this.pnlEntities.ResumeLayout(false);
            this.pnlEntitiesContainer.ResumeLayout(false);
            this.pnlBottomGroups.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiPanel0)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AllGroups)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
#pragma warning restore 1591
