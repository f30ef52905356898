/*
 * Shows a running log in a text box. On load it subscribes AppendLog to AppState.fired and fills
 * the box from AppState.output_message_list, so later fired messages are appended one per line
 * with the view kept at the end. Closing the form removes the handler, and the save button writes
 * the displayed text to a timestamped .txt file the user picks.
 */
using System;
using System.Linq;
using System.Windows.Forms;

/// <summary>
/// 印刷用Windowsフォームです。
/// </summary>
public class MainForm : Form
{
    private System.ComponentModel.IContainer components = null;
    private TextBox textBox2;
    private Button but_hide;
    private Button but_save;

    public MainForm()
    {
        InitializeComponent();

    }

    void MainForm_Load(object sender, EventArgs e)
    {
        // Subscribed on Load and removed in FormClosed. A new delegate for the same method and
        // instance compares equal, so the -= in FormClosed finds this handler.
        AppState.fired +=
            new AppState.del(AppendLog);

        // Form が表示されたときに、画面を更新
        ShowLines();


    }


    /// <summary>
    /// ディスプレイを更新
    /// </summary>
    /// <param name="mes">出力メッセージ</param>
    public void AppendLog(string mes)
    {
        AppendText(mes);
    }

    /// <summary>
    /// ディスプレイを更新
    /// </summary>
    public void ShowLines()
    {
        // Replaces all text with the stored list, then puts the caret at the end so ScrollToCaret
        // shows the newest line.
        textBox2.Lines = AppState.output_message_list.ToArray();
        textBox2.SelectionStart = textBox2.Text.Length;
        textBox2.ScrollToCaret();
    }
    /// <summary>
    /// ディスプレイの文字列追加
    /// </summary>
    /// <param name="output_message_str"></param>
    public void AppendText(string output_message_str)
    {
        // The leading "\r\n" starts each message on its own line after the existing text.
        textBox2.AppendText("\r\n" + output_message_str);
        textBox2.SelectionStart = textBox2.Text.Length;
        textBox2.ScrollToCaret();

    }


    void but_hide_Click(object sender, EventArgs e)
    {
        this.Close();
    }

    void MainForm_FormClosed(object sender, FormClosedEventArgs e)
    {
        AppState.fired -=
            new AppState.del(AppendLog);
    }


    //保存ボタンの動作を作る
    private void but_save_Click(object sender, EventArgs e)
    {
        SaveFileDialog sfd = new SaveFileDialog();
        //保存ファイルの初期位置はデスクトップ

        sfd.InitialDirectory
            = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);

        //デフォルトのファイル名
        sfd.FileName = "PrintLogFile_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".txt";
        //デフォルトの拡張子
        sfd.DefaultExt = "txt";

        if (sfd.ShowDialog() == DialogResult.OK)
        {
            // Saves the text box contents, including lines appended after load, not AppState's
            // list.
            System.IO.File.WriteAllText(sfd.FileName, textBox2.Text);
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
        this.textBox2 = new TextBox();
        this.but_hide = new Button();
        this.but_save = new Button();
        this.SuspendLayout();
        //
        // textBox2
        //
        resources.ApplyResources(this.textBox2, "textBox2");
        this.textBox2.Name = "textBox2";
        //
        // but_hide
        //
        resources.ApplyResources(this.but_hide, "but_hide");
        this.but_hide.Name = "but_hide";
        this.but_hide.UseVisualStyleBackColor = true;
        this.but_hide.Click += new EventHandler(this.but_hide_Click);
        //
        // but_save
        //
        resources.ApplyResources(this.but_save, "but_save");
        this.but_save.Name = "but_save";
        this.but_save.UseVisualStyleBackColor = true;
        this.but_save.Click += new EventHandler(this.but_save_Click);
        //
        // MainForm
        //
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(this.but_save);
        this.Controls.Add(this.but_hide);
        this.Controls.Add(this.textBox2);
        this.Name = "MainForm";
        this.FormClosed += new FormClosedEventHandler(this.MainForm_FormClosed);
        this.Load += new EventHandler(this.MainForm_Load);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
