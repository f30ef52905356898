/// <summary>
/// Shows an exception report in a read-only text box and lets the user send it, accept or cancel.
/// BuildErrorReport fills the box with the exception text and then the name and version of each
/// assembly loaded in the current application domain. The send handler passes whatever the box
/// holds to ReportSender, so the report must be built before Send is clicked. OK and Cancel set
/// DialogResult before closing so the caller can tell them apart.
/// </summary>
public sealed class ErrorDialog : System.Windows.Forms.Form {
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label descriptionLabel;
    private System.Windows.Forms.TextBox reportTextBox;
    private System.Windows.Forms.Button sendButton;
    private System.Windows.Forms.Button okButton;
    private System.Windows.Forms.Button cancelButton;

    public ErrorDialog() {
        InitializeComponent();
    }

    public void BuildErrorReport(System.Exception exception) {
        // Text is set only at the end, so any failure leaves the box unchanged.
        try {
            string report = string.Empty;
            report += exception.ToString() + StringDecoder.DecodeString(1067511293);
            report += StringDecoder.DecodeString(1067507860);

            foreach (System.Reflection.Assembly assembly in System.AppDomain.CurrentDomain.GetAssemblies()) {
                report += assembly.GetName().Name + StringDecoder.DecodeString(1067511293);
                // Version can be null, which ?. turns into an empty string here.
                report += StringDecoder.DecodeString(1067507828) + assembly.GetName().Version?.ToString() + StringDecoder.DecodeString(1067511293);
                report += StringDecoder.DecodeString(1067507805);
            }

            reportTextBox.Text = report;
        }
        catch (System.Exception) {
        }
    }

    private void SendButton_Click(object sender, System.EventArgs e) {
        ReportSender.SendReport(reportTextBox.Text);
        AppState.ShowMessage(StringDecoder.DecodeString(1067507744));
        sendButton.Enabled = false;
        sendButton.Text = StringDecoder.DecodeString(1067507764);
    }

    private void OkButton_Click(object sender, System.EventArgs e) {
        DialogResult = System.Windows.Forms.DialogResult.OK;
        Close();
    }

    private void CancelButton_Click(object sender, System.EventArgs e) {
        DialogResult = System.Windows.Forms.DialogResult.Cancel;
        Close();
    }

    protected override void Dispose(bool disposing) {
        if (disposing && (components != null)) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent() {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ErrorDialog));
        descriptionLabel = new System.Windows.Forms.Label();
        reportTextBox = new System.Windows.Forms.TextBox();
        sendButton = new System.Windows.Forms.Button();
        okButton = new System.Windows.Forms.Button();
        cancelButton = new System.Windows.Forms.Button();
        SuspendLayout();
        resources.ApplyResources(descriptionLabel, StringDecoder.DecodeString(1067507740));
        descriptionLabel.Name = StringDecoder.DecodeString(1067507740);
        resources.ApplyResources(reportTextBox, StringDecoder.DecodeString(1067508713));
        reportTextBox.Name = StringDecoder.DecodeString(1067508713);
        reportTextBox.ReadOnly = true;
        resources.ApplyResources(sendButton, StringDecoder.DecodeString(1067508728));
        sendButton.AllowDrop = true;
        sendButton.Name = StringDecoder.DecodeString(1067508728);
        sendButton.UseVisualStyleBackColor = true;
        sendButton.Click += SendButton_Click;
        resources.ApplyResources(okButton, StringDecoder.DecodeString(1067508682));
        okButton.Name = StringDecoder.DecodeString(1067508682);
        okButton.UseVisualStyleBackColor = true;
        okButton.Click += OkButton_Click;
        resources.ApplyResources(cancelButton, StringDecoder.DecodeString(1067508677));
        cancelButton.Name = StringDecoder.DecodeString(1067508677);
        cancelButton.UseVisualStyleBackColor = true;
        cancelButton.Click += CancelButton_Click;
        resources.ApplyResources(this, StringDecoder.DecodeString(1067507848));
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add(cancelButton);
        Controls.Add(okButton);
        Controls.Add(sendButton);
        Controls.Add(reportTextBox);
        Controls.Add(descriptionLabel);
        Name = StringDecoder.DecodeString(1067508651);
        ResumeLayout(false);
        PerformLayout();
    }
}
