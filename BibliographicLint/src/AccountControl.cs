/*
 * Shows an ID box and a masked password box, both filled from the stored JpoApi account when the
 * control is built, and writes the edited values back when 保存 is pressed. The constructor and the
 * save handler each load the account again, so nothing is kept between them.
 */
using System;
using System.Windows.Forms;

namespace BibliographicLint
{
    /// <summary>
    /// アカウント設定の作業ウィンドウ。保存されている ID とパスワードを表示し、入力された値を保存します。
    /// </summary>
    public class AccountControl : UserControl
    {
        private readonly TextBox textBoxId = new TextBox();
        private readonly TextBox textBoxPassword = new TextBox();
        private readonly Button buttonSave = new Button();

        public AccountControl()
        {
            Label labelId = new Label();
            labelId.Text = "ID";
            labelId.SetBounds(8, 12, 80, 20);
            textBoxId.SetBounds(92, 10, 150, 20);
            Label labelPassword = new Label();
            labelPassword.Text = "パスワード";
            labelPassword.SetBounds(8, 42, 80, 20);
            textBoxPassword.SetBounds(92, 40, 150, 20);
            textBoxPassword.UseSystemPasswordChar = true;
            buttonSave.Text = "保存";
            buttonSave.SetBounds(167, 72, 75, 25);
            buttonSave.Click += new EventHandler(this.buttonSave_Click);
            this.Controls.AddRange(new Control[] { labelId, textBoxId, labelPassword, textBoxPassword, buttonSave });

            // The account is read only here, so a change saved elsewhere later does not show until
            // a new control is created.
            JpoApi.Account account = JpoApi.Account.Load();
            textBoxId.Text = account.Id;
            textBoxPassword.Text = account.Password;
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            // API のアドレスは設定ファイルの値をそのまま残します。
            JpoApi.Account account = JpoApi.Account.Load();
            // Only the ID is trimmed. The password is stored exactly as typed, spaces included.
            account.Id = textBoxId.Text.Trim();
            account.Password = textBoxPassword.Text;
            account.Save();
        }
    }
}
