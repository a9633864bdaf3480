using System;
using System.Drawing;
using System.Windows.Forms;

namespace Connex
{
	/// <summary>
	/// Lays out the small dialogs written without designer resources (ReportErrorDlg,
	/// OnlineLogonDlg, the Options sub-dialogs, ...): a column of labelled rows and an
	/// OK / Cancel pair at the bottom right, in the sizes the other dialogs use.
	/// </summary>
	internal static class DlgLayout
	{
		public const int LabelX = 12;
		public const int ControlX = 170;
		public const int ControlWidth = 300;
		public const int RowHeight = 28;

		public static void Begin(Form form, string sText)
		{
			form.SuspendLayout();
			form.Text = sText;
			form.Font = new Font("Microsoft Sans Serif", 8.25F);
			form.FormBorderStyle = FormBorderStyle.FixedDialog;
			form.MaximizeBox = false;
			form.MinimizeBox = false;
			form.ShowInTaskbar = false;
			form.StartPosition = FormStartPosition.CenterParent;
		}

		public static Label AddLabel(Form form, string sText, int x, int y, int width)
		{
			Label label = new Label();
			label.Text = sText;
			label.Location = new Point(x, y + 3);
			label.Size = new Size(width, 17);
			label.AutoEllipsis = true;
			form.Controls.Add(label);
			return label;
		}

		/// <summary>A label at the left and the control to its right; y moves to the next row.</summary>
		public static T AddRow<T>(Form form, string sLabel, T control, ref int y) where T : Control
		{
			if (sLabel != null)
				AddLabel(form, sLabel, LabelX, y, ControlX - LabelX - 6);
			control.Location = new Point(ControlX, y);
			if (control.Width < 2 || !(control is CheckBox || control is RadioButton || control is Button))
				control.Width = ControlWidth;
			form.Controls.Add(control);
			control.TabIndex = form.Controls.Count;
			y += Math.Max(RowHeight, control.Height + 6);
			return control;
		}

		/// <summary>A control over the whole width (check box, radio button, text area).</summary>
		public static T AddWide<T>(Form form, T control, ref int y, int nHeight) where T : Control
		{
			control.Location = new Point(LabelX, y);
			control.Size = new Size(ControlX + ControlWidth - LabelX, nHeight);
			form.Controls.Add(control);
			control.TabIndex = form.Controls.Count;
			y += nHeight + 6;
			return control;
		}

		public static CheckBox Check(string sText, bool bChecked)
		{
			CheckBox box = new CheckBox();
			box.Text = sText;
			box.Checked = bChecked;
			return box;
		}

		public static TextBox Text(string sText)
		{
			TextBox box = new TextBox();
			box.Text = sText ?? "";
			return box;
		}

		public static ComboBox DropList(params string[] asItems)
		{
			ComboBox combo = new ComboBox();
			combo.DropDownStyle = ComboBoxStyle.DropDownList;
			combo.Items.AddRange(asItems);
			if (asItems.Length > 0)
				combo.SelectedIndex = 0;
			return combo;
		}

		/// <summary>OK and Cancel under the rows; sizes the form around them and ends the layout.</summary>
		public static Button End(Form form, int y, EventHandler okClick)
		{
			int nRight = ControlX + ControlWidth;
			Button ok = new Button();
			ok.Name = "IDOK";
			ok.Text = "OK";
			ok.Size = new Size(75, 23);
			ok.Location = new Point(nRight - 160, y + 8);
			if (okClick != null)
				ok.Click += okClick;
			else
				ok.DialogResult = DialogResult.OK;
			Button cancel = new Button();
			cancel.Name = "IDCANCEL";
			cancel.Text = "Cancel";
			cancel.Size = new Size(75, 23);
			cancel.Location = new Point(nRight - 75, y + 8);
			cancel.DialogResult = DialogResult.Cancel;
			form.Controls.Add(ok);
			form.Controls.Add(cancel);
			ok.TabIndex = form.Controls.Count - 1;
			cancel.TabIndex = form.Controls.Count;
			form.AcceptButton = ok;
			form.CancelButton = cancel;
			form.ClientSize = new Size(nRight + 12, y + 8 + 23 + 12);
			form.ResumeLayout(false);
			form.PerformLayout();
			return ok;
		}
	}
}
