/*
 * Builds a small fixed-size modal dialog that asks for a table owner, a table name and a statement
 * ID. The owner and name boxes start as "admin" and "qep_tbl", and the statement ID box starts
 * empty. The three boxes are public, so the code that opens the dialog reads their Text. The same
 * Validating handler serves all three boxes: it rejects any text that parses as a number and keeps
 * focus in that box. OK closes the dialog with DialogResult.OK, and "Use Defaults" closes it with
 * DialogResult.Cancel.
 */
namespace veltalinSqlExplorer;
using System;
using System.Drawing;
using System.Windows.Forms;
using Veltalin.Data.SqlClient;
using TorraTra.Helper;

public class ExplainOptions : Form
{
  private Label label1;
  /// <summary>
  /// Public so the dialog's owner can read the entered values after the dialog closes.
  /// </summary>
  public TextBox tableOwner;
  private Label label2;
  public TextBox tableName;
  private Label label3;
  private Button button1;
  private Button button2;
  public TextBox stmtId;
  /// <summary>
  /// Required designer variable.
  /// </summary>
  private System.ComponentModel.Container components = null;

  public ExplainOptions ()
  {
    //
    // Required for Windows Form Designer support
    //
    InitializeComponent ();
  }

  /// <summary>
  /// Clean up any resources being used.
  /// </summary>
  protected override void Dispose (bool disposing)
  {
    // Disposes designer components only on an explicit Dispose, not during finalization, then
    // always lets the base form release its own resources.
    if (disposing)
                if (components != null)
    {
      components.Dispose ();
    }
    base.Dispose (disposing);
  }

  private void InitializeComponent ()
  {
    label1 = new Label ();
    this.tableOwner = new TextBox ();
    label2 = new Label ();
    this.tableName = new TextBox ();
    label3 = new Label ();
    this.stmtId = new TextBox ();
    this.button1 = new Button ();
    this.button2 = new Button ();
    SuspendLayout ();
    //
    // label1
    //
    label1.Location = new Point (16, 16);
    label1.Name = "label1";
    label1.Size = new Size (72, 23);
    label1.TabIndex = 0;
    label1.Text = "Table Owner";
    label1.TextAlign = ContentAlignment.MiddleLeft;
    //
    // tableOwner
    //
    this.tableOwner.Location = new Point (104, 16);
    this.tableOwner.Name = "tableOwner";
    this.tableOwner.Size = new Size (100, 20);
    this.tableOwner.TabIndex = 1;
    this.tableOwner.Text = "admin";
    this.tableOwner.Validating += new System.ComponentModel.CancelEventHandler (textBox_Validating);
    //
    // label2
    //
    label2.Location = new Point (16, 56);
    label2.Name = "label2";
    label2.Size = new Size (72, 23);
    label2.TabIndex = 0;
    label2.Text = "Table Name";
    label2.TextAlign = ContentAlignment.MiddleLeft;
    //
    // tableName
    //
    this.tableName.Location = new Point (104, 56);
    this.tableName.Name = "tableName";
    this.tableName.Size = new Size (100, 20);
    this.tableName.TabIndex = 1;
    this.tableName.Text = "qep_tbl";
    this.tableName.Validating += new System.ComponentModel.CancelEventHandler (textBox_Validating);
    //
    // label3
    //
    label3.Location = new Point (16, 96);
    label3.Name = "label3";
    label3.Size = new Size (72, 23);
    label3.TabIndex = 0;
    label3.Text = "Statement ID";
    label3.TextAlign = ContentAlignment.MiddleLeft;
    //
    // stmtId
    //
    this.stmtId.Location = new Point (104, 96);
    this.stmtId.Name = "stmtId";
    this.stmtId.Size = new Size (100, 20);
    this.stmtId.TabIndex = 1;
    // No default text is set here, and an empty box passes validation because an empty string does
    // not parse as a double.
    this.stmtId.Validating += new System.ComponentModel.CancelEventHandler (textBox_Validating);
    //
    // button1
    //
    this.button1.DialogResult = DialogResult.OK;
    this.button1.Location = new Point (20, 144);
    this.button1.Name = "button1";
    this.button1.Size = new Size (88, 23);
    this.button1.TabIndex = 2;
    this.button1.Text = "OK";
    //
    // button2
    //
    this.button2.DialogResult = DialogResult.Cancel;
    this.button2.Location = new Point (133, 144);
    this.button2.Name = "button2";
    this.button2.Size = new Size (88, 23);
    this.button2.TabIndex = 2;
    this.button2.Text = "Use Defaults";
    //
    // ExplainOptions
    //
    AcceptButton = this.button1;
    AutoScaleBaseSize = new Size (5, 13);
    ClientSize = new Size (240, 193);
    Controls.Add (this.button1);
    Controls.Add (this.tableOwner);
    Controls.Add (label1);
    Controls.Add (label2);
    Controls.Add (this.tableName);
    Controls.Add (label3);
    Controls.Add (this.stmtId);
    Controls.Add (this.button2);
    MaximizeBox = false;
    MinimizeBox = false;
    Name = "ExplainOptions";
    ShowIcon = false;
    ShowInTaskbar = false;
    StartPosition = FormStartPosition.CenterParent;
    Text = "Explain Plan Options";
    ResumeLayout (false);
    this.PerformLayout ();
  }

  void textBox_Validating (object sender,
                           System.ComponentModel.CancelEventArgs e)
  {
    // The sender is always one of the three text boxes, because this handler is attached only to
    // them.
    TextBox tb = (TextBox)sender;
    double x;

    // Any text that Double.TryParse accepts is refused, for example "42" or "1e3", while "qep_tbl"
    // passes. Setting e.Cancel keeps focus in the offending box until its text changes.
    if (Double.TryParse (tb.Text, out x))
    {
      MessageBox.Show ("Numeric only values are not allowed", "Error");
      e.Cancel = true;
    }
  }
}
