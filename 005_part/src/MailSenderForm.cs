using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Configuration;
using Outlook = Microsoft.Office.Interop.Outlook;

public sealed class MailSenderForm : Form
{
    private int recCount = 0;
    private int rej = 0;
    private int acc = 0;
    string email = string.Empty;
    string acno = string.Empty;

    private IContainer components;
    private DataGridView dataGridView;
    private ProgressBar progressBar;
    private Button button2;
    private Button button1;
    private Label lblMsg;
    private Label lblMsgFail;
    private Label lblMsgSuccess;
    private ToolTip ttMessages;

    public MailSenderForm()
    {
        this.InitializeComponent();
    }

    private void button2_Click(object sender, EventArgs e)
    {
        // Send stays disabled while a run is in progress, so DoEvents cannot start a second one.
        this.button2.Enabled = false;
        try
        {
            this.RunDefault();
        }
        finally
        {
            this.button2.Enabled = true;
        }
    }

    private void button1_Click(object sender, EventArgs e)
    {
        this.Close();
    }

    public void RunDefault()
    {
        this.ProcessFiles(false, string.Empty, string.Empty, string.Empty);
    }

    public void RunWithOptions(bool UseExcel, string UserGeneratedFile, string UserGeneratedOutputFodler, string BounceBackOutputFodler)
    {
        this.ProcessFiles(UseExcel, UserGeneratedFile, UserGeneratedOutputFodler, BounceBackOutputFodler);
    }

    public void WriteLog(string message)
    {
        // The log is written only if logs.txt already exists next to the executable. This method
        // never creates it, so logging is off until someone creates that file.
        string p = Path.GetDirectoryName(Application.ExecutablePath);
        if (File.Exists(p + "\\logs.txt"))
        {
            TextWriter tw = new StreamWriter(p + "\\logs.txt", true);
             // The timestamp uses a 12-hour clock with no AM/PM and no separator before the
             // message. For example, "05/03/2024 02:07:09Sent" could be morning or afternoon.
             tw.WriteLine(System.DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss") +  message);
             tw.Close();
             tw = null;
        }
    }

    private void ShowMessage(string msg)
    {
            this.progressBar.Visible = true;
            this.progressBar.Text = msg;
            this.progressBar.Refresh();
            // The first DrawString draws an empty string, so it has no visible effect. The second
            // draws the message over the bar. That drawing is not persisted, and the next repaint
            // or Refresh erases it.
            this.progressBar.CreateGraphics().DrawString(string.Empty, new Font("Arial", 8.25f, System.Drawing.FontStyle.Regular), 
                Brushes.Black, (float)(this.progressBar.Width / 3 - 10), (float)(this.progressBar.Height / 2 - 7));
            this.progressBar.CreateGraphics().DrawString(msg, new Font("Arial", 8.25f, FontStyle.Regular), Brushes.Black, 
                (float)(this.progressBar.Width / 3 - 10), (float)(this.progressBar.Height / 2 - 7));

            this.ttMessages.SetToolTip(this.progressBar, msg);
            // DoEvents keeps the form responsive because sending runs on the UI thread.
            Application.DoEvents();
    }

    /// <summary>
    /// This is the main send routine for SMTP. When bounce-back is enabled and the input file
    /// exists, only the bounce-back pass runs. Otherwise each input row is mailed. Outlook mode
    /// skips everything below the path checks.
    /// </summary>
    public void ProcessFiles(bool UseExcel, string UserGeneratedFile, string UserGeneratedOutputFodler, string BounceBackOutputFodler)
    {
        string TxtOutputFile = string.Empty;

        this.recCount = 0;
        this.rej = 0;
        this.acc = 0;

        string ExcelHtmlBody = string.Empty;
        string NewPasswordFile = string.Empty;

        string InputCSVFile = MailSettings.GetCsvFile();
        string OutputFolder = MailSettings.GetOutputFolder();

        if (UseExcel)
        {
            InputCSVFile = UserGeneratedFile;
            OutputFolder = UserGeneratedOutputFodler;
            string BodyFile = ObjectHelper.ToSafeString(ConfigurationManager.AppSettings["EmailBodyFile"]);
            this.WriteLog("Email body file: " + BodyFile);
            if (!ObjectHelper.IsNullOrEmpty(BodyFile) && File.Exists(BodyFile))
            {
                ExcelHtmlBody = File.ReadAllText(BodyFile);
            }
        }
        else
        {
            // Without UseExcel, the configured CSV file and folder replace the user values. The
            // bounce-back pass and the Outlook path derive their folders from these values.
            UserGeneratedFile = InputCSVFile;
            UserGeneratedOutputFodler = OutputFolder;
        }
        
        // Only an empty string is rejected here. A missing file passes this check and is handled
        // later.
        if (InputCSVFile == string.Empty)
        {
            this.ShowMessage("Input CSV File Not Found...");
            return;
        }

        if (OutputFolder == string.Empty)
        {
            this.ShowMessage("Output Folder Not Found...");
            return;
        }

        if (MailSettings.UseOutlook())
        {
            this.SendWithOutlook(UseExcel, UserGeneratedFile, UserGeneratedOutputFodler, BounceBackOutputFodler);
            return;
        }

        this.lblMsgSuccess.Visible = false;
        this.lblMsg.Visible = false;
        this.lblMsgFail.Visible = false;

        this.progressBar.Visible = true;
        this.progressBar.Refresh();
        this.progressBar.CreateGraphics().DrawString(string.Empty, new Font("Arial", 8.25f, FontStyle.Regular), Brushes.Black,
            (float)(this.progressBar.Width / 3 - 10), (float)(this.progressBar.Height / 2 - 7));
        // recCount is the raw line count of the input, including empty lines. It is used as the
        // progress maximum and as the condition for finishing.
        if (File.Exists(InputCSVFile))
        {
            StreamReader sr = new StreamReader(InputCSVFile);
            try
            {
                while (sr.ReadLine() != null)
                {
                    this.recCount++;
                }
            }
            finally
            {
                sr.Dispose();
            }
        }

        try
        {
            if (MailSettings.GetFromAddress() == string.Empty || MailSettings.GetSmtpHost() == string.Empty || MailSettings.GetSmtpUserName() == string.Empty || MailSettings.GetSmtpPassword() == string.Empty)
            {
                this.ShowMessage("Please fill all required SMTP Configuration in Setup Screen...");
                return;
            }

            bool bounceback = MailSettings.GetEnableBounceBack();
            int dirCount = MailSettings.GetDays();

            string BounceBackFileContent;
            if (bounceback)
            {
                if (!ObjectHelper.IsNullOrEmpty(UserGeneratedFile) && File.Exists(UserGeneratedFile))
                {
                    string  CSVFile = Path.GetFileName(UserGeneratedFile);
                    // The folder to scan is derived from the input file path. With UseExcel false,
                    // "\<csv file name>" is removed, giving the file's own folder. With UseExcel
                    // true, every "CSV\" is removed, so "D:\Run\CSV\list.csv" becomes
                    // "D:\Run\list.csv". That result is not a folder, so the input is expected to
                    // sit in a folder whose path ends in "CSV".
                    string[] files = Directory.GetFiles(UserGeneratedFile.Replace(!UseExcel ? Path.DirectorySeparatorChar + CSVFile : @"CSV\", string.Empty));
                    try
                    {                            
                        BounceBackFileContent = string.Empty;
                        foreach (string str3 in files)
                        {
                            // Only top-level files ending in ".CSV" are kept.
                            if (Path.GetExtension(str3).ToUpper() == ".CSV" && !str3.Contains(@"\CSV\"))
                            { 
                                // Each CSV is checked against the last dirCount days, oldest
                                // first. With dirCount 3 it tries today-2, today-1 and today. If
                                // dirCount is zero or negative, the loop never runs and nothing is
                                // resent.
                                for (int i = dirCount - 1; i >= 0; i--)
                                {
                                    DateTime BounceBackDate = System.DateTime.Now;
                                        BounceBackDate = BounceBackDate.AddDays((double)(i * -1));
                                        // Builds the date as ddMMyyyy with zero padding. For
                                        // example, 5 March 2024 becomes "05032024". The file
                                        // matches if its full path contains this text anywhere.
                                        string BounceBackDateString = (BounceBackDate.Day < 10 ? "0" + BounceBackDate.Day.ToString() : BounceBackDate.Day.ToString()) +
                                            (BounceBackDate.Month > 9 ? BounceBackDate.Month.ToString() : "0" + BounceBackDate.Month.ToString()) +
                                        BounceBackDate.Year.ToString();

                                    if (str3.Contains(BounceBackDateString))
                                    {
                                        string PasswordToChange = File.ReadAllText(str3);
                                        StringReader rpc = new StringReader(PasswordToChange);
                                        try
                                        {
                                            this.progressBar.Minimum = 0;
                                            // The maximum comes from the line count of the main
                                            // input file, not of this bounce-back file. The
                                            // bounce-back loop never advances Value, so the bar
                                            // stays at 0 here.
                                            this.progressBar.Maximum = this.recCount;
                                            this.progressBar.Value = 0;
                                            string rpcline;
                                            while ((rpcline = rpc.ReadLine()) != null)
                                            {
                                                try
                                                {
                                                    // Each line must have at least two comma-separated
                                                    // fields. A shorter line makes the index throw, and
                                                    // that is caught below and counted as a failure with
                                                    // "Fields can't be empty". Commas inside quotes are
                                                    // not treated specially.
                                                    string[] rpcfields = rpcline.Split(',');
                                                    this.email = rpcfields[0];
                                                    this.acno = rpcfields[1];
                                                    MailSender obj = new MailSender();
                                                    string new_password = MailSettings.GetCcList();
                                                    // An invalid CC setting is cleared in the stored
                                                    // settings, and the whole run stops at once. Rows
                                                    // already handled are counted, but Output.txt is not
                                                    // written.
                                                    if (MailSettings.GetCcList() != string.Empty && !Regex.Match(MailSettings.GetCcList(), "^(?(\")(\".+?(?<!\\\\)\"@)|(([0-9a-z]((\\.(?!\\.))|[-!#\\$%&\\'\\*\\+/=\\?\\^`\\{\\}\\|~\\w])*)(?<=[0-9a-z])@))(?(\\[)(\\[(\\d{1,3}\\.){3}\\d{1,3}\\])|(([0-9a-z][-\\w]*[0-9a-z]*\\.)+[a-z0-9][\\-a-z0-9]{0,22}[a-z0-9]))$", RegexOptions.IgnoreCase).Success) 
                                                    {
                                                        this.ShowMessage(MailSettings.GetCcList() + " is not a valid Email address format");
                                                        MailSettings.SetCcList(string.Empty);
                                                        return;
                                                    }

                                                    string old_password = MailSettings.GetSubject();
                                                    string AuthenticationCode = MailSettings.GetHtmlBody();
                                                    NewPasswordFile = string.Empty;

                                                    obj.SetRecipient(this.email);
                                                    obj.SetFromAddress(MailSettings.GetFromAddress());
                                                    obj.SetSmtpHost(MailSettings.GetSmtpHost());
                                                    obj.SetUserName(MailSettings.GetSmtpUserName());
                                                    obj.SetPassword(MailSettings.GetSmtpPassword());
                                                    obj.SetEnableSsl(MailSettings.GetEnableSsl());
                                                    // A port of zero or less falls back to 25.
                                                    obj.SetSmtpPort(MailSettings.GetSmtpPort() <= 0 ? 25 : MailSettings.GetSmtpPort());

                                                    string[] Attachements = new string[1];
                                                    
                                                    bool find = false;
                                                    // The search for the attachment always uses the
                                                    // configured output folder, even when UseExcel
                                                    // supplied a different one. The search includes
                                                    // subfolders.
                                                    string[] BounceBackFiles = Directory.GetFiles(MailSettings.GetOutputFolder(), "*.csv", SearchOption.AllDirectories);
                                                    for (int k = 0; k < BounceBackFiles.Length; k++)
                                                    {
                                                        // The filter is recomputed on every pass of k, even
                                                        // though it depends only on acno. With
                                                        // MatchWholeName off, "1234.ab" becomes "\1234." so
                                                        // that any extension matches. A name whose only '.'
                                                        // is at position 0 keeps its full text.
                                                        string Filter = Path.GetFileNameWithoutExtension(this.acno);

                                                        if (UseExcel)
                                                        {
                                                            old_password = Filter;
                                                        }

                                                        if (MailSettings.GetMatchWholeName())
                                                        {
                                                            Filter = @"\" + Filter;
                                                        }
                                                        else
                                                        {
                                                            if (Filter.IndexOf('.') > 0)
                                                            {
                                                                Filter = @"\" + Filter.Substring(0, Filter.IndexOf('.')) + ".";
                                                            }
                                                            else
                                                            {
                                                                Filter = @"\" + Filter;
                                                            }
                                                        }
                                                        // An exact match compares the file name with
                                                        // ".encrypt" removed, so "1234.csv.encrypt" matches
                                                        // account "1234.csv". This check runs before the
                                                        // looser Contains test.
                                                        if (Path.GetFileName(BounceBackFiles[k].ToString().Replace(".encrypt", string.Empty)) == this.acno.ToString())
                                                        {
                                                            find = true;
                                                            Attachements = new string[] { BounceBackFiles[k] };
                                                            if (UseExcel)
                                                            {
                                                                // When no bounce-back folder is given, an exact
                                                                // match is logged as "Password Changed" and counted
                                                                // on screen as skipped. The row still goes on to be
                                                                // sent, because find is already true.
                                                                if (BounceBackOutputFodler == string.Empty)
                                                                {
                                                                    if (BounceBackFileContent == string.Empty)
                                                                    {
                                                                        BounceBackFileContent = BounceBackFileContent + "Email,Account Number,Status,Error" + Environment.NewLine;
                                                                    }
                                                                    BounceBackFileContent = BounceBackFileContent + rpcfields[0] + "," + rpcfields[1] + ",Password Changed " + System.DateTime.Now.ToLongTimeString() + Environment.NewLine;
                                                                    this.lblMsg.Text = "Skipping to send email. Reject Counter increased.";
                                                                    this.ShowMessage(this.lblMsg.Text);
                                                                }
                                                                else
                                                                {
                                                                    // The copy is named after the account number and
                                                                    // overwrites any earlier copy. WaitForFile runs
                                                                    // before the source is deleted, so the attachment
                                                                    // exists before the original goes away.
                                                                    File.Copy(BounceBackFiles[k], BounceBackOutputFodler + @"\" + this.acno, true);
                                                                    FileHelper2.WaitForFile(BounceBackOutputFodler + @"\" + this.acno);

                                                                    TxtOutputFile = BounceBackFiles[k];
                                                                    try
                                                                    {
                                                                        Attachements = new string[] { BounceBackOutputFodler + @"\" + this.acno };
                                                                        File.Delete(TxtOutputFile);
                                                                    }
                                                                    catch (Exception)
                                                                    {
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        else if (BounceBackFiles[k].Contains(Filter))
                                                        {
                                                            find = true;
                                                            Attachements = new string[] { BounceBackFiles[k] };
                                                            // The copy goes to BounceBackOutputFodler only when
                                                            // one is given. It does not break out of the loop,
                                                            // so a later matching file replaces the attachment.
                                                            if (BounceBackOutputFodler != string.Empty)
                                                            {
                                                                File.Copy(BounceBackFiles[k], BounceBackOutputFodler + @"\" + this.acno, true);
                                                                FileHelper2.WaitForFile(BounceBackOutputFodler + @"\" + this.acno);
                                                            }

                                                            TxtOutputFile = BounceBackFiles[k];
                                                            if (UseExcel && BounceBackOutputFodler != string.Empty)
                                                            {
                                                                try
                                                                {
                                                                    Attachements = new string[] { BounceBackOutputFodler + @"\" + this.acno };
                                                                    File.Delete(TxtOutputFile);
                                                                }
                                                                catch (Exception)
                                                                {
                                                                }
                                                            }
                                                        }
                                                    }

                                                    this.ShowMessage("Sending Email.....");
                                                    Application.DoEvents();

                                                    if (find)
                                                    {
                                                        if (UseExcel)
                                                        {
                                                            new_password = MailSettings.GetExcelCcList();
                                                            old_password = MailSettings.GetExcelSubject();
                                                            AuthenticationCode = ObjectHelper.IsNullOrEmpty(ExcelHtmlBody) ? MailSettings.GetExcelHtmlBody() : ExcelHtmlBody;
                                                        }

                                                        // The outcome comes back as a string in
                                                        // NewPasswordFile. MailSender's success text is
                                                        // treated as success, and any other text is logged
                                                        // as the error.
                                                        obj.SendMailWithAttachments(this.email, new_password, string.Empty, old_password, AuthenticationCode, true, Attachements, out NewPasswordFile);
                                                    }
                                                    else
                                                    {
                                                        NewPasswordFile = @"Attachement file not fond... Please change password online";
                                                    }

                                                    // On success the row is written to the log as
                                                    // "Password Changed" and counted in rej, which is
                                                    // shown as the success count. The source file is
                                                    // then deleted if it still exists.
                                                    if (NewPasswordFile == ResourceStrings.GetString(1504827722))
                                                    {
                                                        string EmailResponseTime = System.DateTime.Now.ToLongTimeString();
                                                        if (BounceBackFileContent == string.Empty)
                                                        {
                                                            BounceBackFileContent = BounceBackFileContent + "Email,Account Number,Status,Error" + Environment.NewLine;
                                                        }
                                                        BounceBackFileContent = BounceBackFileContent + rpcfields[0] + "," + rpcfields[1] + ",Password Changed " + 
                                                            System.DateTime.Now.ToLongTimeString() + Environment.NewLine;

                                                        this.lblMsg.Text = @"Status " + NewPasswordFile + @": Password changed for " + this.email + " - " + EmailResponseTime;
                                                        this.ShowMessage(this.lblMsg.Text);
                                                        
                                                        this.rej++;
                                                        try
                                                        {
                                                            File.Delete(TxtOutputFile);
                                                        }
                                                        catch (Exception)
                                                        {
                                                        }
                                                        // Skips the failure handling below and moves on to
                                                        // the next line of the bounce-back file.
                                                        continue;
                                                    }

                                                    string Error = System.DateTime.Now.ToLongTimeString();
                                                    if (BounceBackFileContent == string.Empty)
                                                    {
                                                        BounceBackFileContent = BounceBackFileContent + "Email,Account Number,Status,Error" + Environment.NewLine;
                                                    }
                                                    // The error text is followed by a line break and a
                                                    // timestamp, so each failure takes two lines in
                                                    // Output.txt.
                                                    BounceBackFileContent = BounceBackFileContent + rpcfields[0] + "," + rpcfields[1] + ",Sending Failed," + NewPasswordFile + 
                                                        Environment.NewLine + System.DateTime.Now.ToLongTimeString() + Environment.NewLine;


                                                    this.lblMsg.Text = "Sending Failed for Email " + this.email + " - " + Error;
                                                    this.ShowMessage(this.lblMsg.Text);

                                                    this.acc++;
                                                }
                                                catch (Exception)
                                                {
                                                    string EmailResponseTime = System.DateTime.Now.ToLongTimeString();
                                                    if (BounceBackFileContent == string.Empty)
                                                    {
                                                        BounceBackFileContent = BounceBackFileContent + "Email,Account Number,Status,Error" + Environment.NewLine;
                                                    }
                                                    BounceBackFileContent = BounceBackFileContent + this.email + "," + this.acno + ",Fields can't be empty," + System.DateTime.Now.ToLongTimeString() + Environment.NewLine;

                                                    this.lblMsg.Text = "Sending Failed for Email " + this.email + " - " + EmailResponseTime;
                                                    this.ShowMessage(this.lblMsg.Text);
                                                    
                                                    this.acc++;
                                                }
                                            }
                                        }
                                        finally
                                        {
                                            rpc.Dispose();
                                        }
                                    }
                                }
                            }
                        }

                        // The log goes to the configured output folder and is overwritten. It is
                        // written only after every dated file has been processed.
                        string LogFile = MailSettings.GetOutputFolder() + @"\Output.txt";
                        this.lblMsg.Visible = true;
                        this.lblMsg.Text = @"Done. Please check the Logs at: \r\n" + LogFile;
                        Application.DoEvents();

                        this.ShowMessage("Operation Complete...");

                        this.lblMsgSuccess.Visible = true;
                        this.lblMsgSuccess.Text = "Success Count: " + this.rej;
                        Application.DoEvents();

                        this.lblMsgFail.Visible = true;
                        this.lblMsgFail.Text = "Failed Count: " + this.acc;
                        Application.DoEvents();
                        try
                        {
                            TextWriter sw = new StreamWriter(LogFile, false);
                            sw.WriteLine(BounceBackFileContent);
                            sw.Close();
                            sw = null;
                        }
                        catch (Exception)
                        {
                            this.ShowMessage("Please check whether you have Write Permission to C: Drive");
                            return;
                        }
                        // This return means the normal per-row send below never runs when
                        // bounce-back is on and the input file exists.
                        return;
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                }
            }
            else
            {
                // The whole input is read into memory, and recCount has already been set from the
                // same file. If the file is missing, the read throws, and the outer catch shows
                // the exception text.
                string str7 = File.ReadAllText(InputCSVFile);
                this.WriteLog(@"Reading Change Password File....");
                int LineNo = 0;
                StringReader read = new StringReader(str7);
                try
                {
                    this.progressBar.Minimum = 0;
                    this.progressBar.Maximum = this.recCount;
                    this.progressBar.Value = 0;
                    string AccountFailedLog = string.Empty;
                    this.WriteLog(@"Started Reading Password Change File....");
                    string str8;
                    while ((str8 = read.ReadLine()) != null)
                    {
                        try
                        {
                            string[] Fields = str8.Split(',');
                            this.email = Fields[0];
                            this.acno = Fields[1];
                            // A row with an empty email or account is skipped without being
                            // counted. LineNo only marks that row so "Moving to next row" is not
                            // logged for it.
                            if ((this.email == string.Empty) || (this.acno == string.Empty))
                            {
                                LineNo = 1;
                            }
                            else
                            {
                                MailSender Sender = new MailSender();
                                string UserGeneratedText = MailSettings.GetCcList();
                                if ((MailSettings.GetCcList() != string.Empty) && !Regex.Match(MailSettings.GetCcList(), "^(?(\")(\".+?(?<!\\\\)\"@)|(([0-9a-z]((\\.(?!\\.))|[-!#\\$%&\\'\\*\\+/=\\?\\^`\\{\\}\\|~\\w])*)(?<=[0-9a-z])@))(?(\\[)(\\[(\\d{1,3}\\.){3}\\d{1,3}\\])|(([0-9a-z][-\\w]*[0-9a-z]*\\.)+[a-z0-9][\\-a-z0-9]{0,22}[a-z0-9]))$", RegexOptions.IgnoreCase).Success)
                                {
                                    this.ShowMessage(MailSettings.GetCcList() + " is not a valid Email address format");
                                    this.WriteLog(MailSettings.GetCcList() + " is not a valid Email address format");
                                    MailSettings.SetCcList(string.Empty);
                                    return;
                                }

                                string SubjectText = MailSettings.GetSubject();
                                this.WriteLog(@"Processing Email With Password Change Requested....");
                                string BodyText = MailSettings.GetHtmlBody();
                                NewPasswordFile = string.Empty;

                                Sender.SetRecipient(this.email);
                                Sender.SetFromAddress(MailSettings.GetFromAddress());
                                Sender.SetSmtpHost(MailSettings.GetSmtpHost());
                                Sender.SetUserName(MailSettings.GetSmtpUserName());
                                Sender.SetPassword(MailSettings.GetSmtpPassword());
                                Sender.SetEnableSsl(MailSettings.GetEnableSsl());
                                Sender.SetSmtpPort(MailSettings.GetSmtpPort() <= 0 ? 25 : MailSettings.GetSmtpPort());

                                string[] Attachements = new string[1];

                                bool find = false;
                                // The output folder is listed again for every input row, so rows
                                // already handled see files that were deleted or moved before
                                // them.
                                string[] BounceBackFiles = Directory.GetFiles(OutputFolder, "*.csv", SearchOption.AllDirectories);

                                for (int k = 0; k < BounceBackFiles.Length; k++)
                                {
                                    string Filter = Path.GetFileNameWithoutExtension(this.acno);
                                    if (UseExcel)
                                    {
                                        SubjectText = Filter;
                                    }

                                    if (MailSettings.GetMatchWholeName())
                                    {
                                        Filter = @"\" + Filter;
                                    }
                                    else
                                    {
                                        if (Filter.IndexOf('.') > 0)
                                        {
                                            Filter = @"\" + Filter.Substring(0, Filter.IndexOf('.')) + ".";
                                        }
                                        else
                                        {
                                            Filter = @"\" + Filter;
                                        }
                                    }

                                    this.WriteLog(@"Searching for Change Password File...." + Filter);
                                    if (Path.GetFileName(BounceBackFiles[k].ToString().Replace(".encrypt", string.Empty)) == this.acno.ToString())
                                    {
                                        this.WriteLog(" File Matched ");
                                        find = true;
                                        Attachements = new string[] { BounceBackFiles[k] };
                                        // Without UseExcel, the first exact match is attached
                                        // where it lies, and the search stops.
                                        if (!UseExcel)
                                        {
                                            break;
                                        }
                                        // With UseExcel and no bounce-back folder, the row is
                                        // noted as "Password Changed". The break then still sends
                                        // the mail, because find is true.
                                        if (BounceBackOutputFodler == string.Empty)
                                        {
                                            if (AccountFailedLog == string.Empty)
                                            {
                                                AccountFailedLog = AccountFailedLog + "Email,Account Number,Status,Error" + Environment.NewLine;
                                            }
                                            AccountFailedLog = AccountFailedLog + Fields[0] + "," + Fields[1] + ",Password Changed " + System.DateTime.Now.ToLongTimeString() + Environment.NewLine;
                                            this.lblMsg.Text = "Skipping to send email. Reject Counter increased.";
                                            this.WriteLog(this.lblMsg.Text);
                                            this.ShowMessage(this.lblMsg.Text);
                                            break;
                                        }
                                        File.Copy(BounceBackFiles[k], BounceBackOutputFodler + @"\" + this.acno, true);
                                        FileHelper2.WaitForFile(BounceBackOutputFodler + @"\" + this.acno);

                                        this.WriteLog(@"Copied Bounce Back to Output folder");
                                        TxtOutputFile = BounceBackFiles[k];
                                        try
                                        {
                                            Attachements = new string[] { BounceBackOutputFodler + @"\" + this.acno };
                                            File.Delete(TxtOutputFile);
                                            this.WriteLog(@"Attachment prepared at " + BounceBackOutputFodler + @"\" + this.acno);
                                            this.WriteLog(@"Deleted from Change Password folder: " + TxtOutputFile);
                                            break;
                                        }
                                        catch (Exception exception12)
                                        {
                                            this.WriteLog(@"Could not delete. Error: " + exception12.ToString());
                                            break;
                                        }
                                    }

                                    // This is reached only when the exact match fails. Contains is
                                    // used on the full path, so a filter like "\12" also matches
                                    // "\123.csv" or a folder named "\12...".
                                    if (BounceBackFiles[k].Contains(Filter))
                                    {
                                        find = true;
                                        Attachements = new string[] { BounceBackFiles[k] };
                                        // The copy happens before the UseExcel check, so even
                                        // plain sends copy the file into BounceBackOutputFodler
                                        // when one is given.
                                        if (BounceBackOutputFodler != string.Empty)
                                        {
                                            File.Copy(BounceBackFiles[k], BounceBackOutputFodler + @"\" + this.acno, true);
                                            FileHelper2.WaitForFile(BounceBackOutputFodler + @"\" + this.acno);
                                        }

                                        TxtOutputFile = BounceBackFiles[k];
                                        this.WriteLog(@"Copied Bounce Back to Output folder");
                                        if (!UseExcel || BounceBackOutputFodler == string.Empty)
                                        {
                                            break;
                                        }
                                        try
                                        {
                                            Attachements = new string[] { BounceBackOutputFodler + @"\" + this.acno };
                                            File.Delete(TxtOutputFile);
                                            this.WriteLog(@"Deleted from Change Password folder: " + TxtOutputFile);
                                            break;
                                        }
                                        catch (Exception)
                                        {
                                            break;
                                        }
                                    }
                                }

                                this.ShowMessage("Sending Email.....");
                                Application.DoEvents();

                                this.WriteLog(@"Loooking For Attachments");
                                if (find)
                                {
                                    if (UseExcel)
                                    {
                                        this.WriteLog("Getting Parameters from UI");
                                        // UseExcel sends replace the CC, subject and body from the
                                        // Excel settings. A body file loaded at the start takes
                                        // priority over the stored Excel body. The subject set
                                        // from the filter earlier is overwritten here.
                                        UserGeneratedText = MailSettings.GetExcelCcList();
                                        SubjectText = MailSettings.GetExcelSubject();
                                        BodyText = ObjectHelper.IsNullOrEmpty(ExcelHtmlBody) ? MailSettings.GetExcelHtmlBody() : ExcelHtmlBody;
                                    }
                                    this.WriteLog(@"Starting to sent Bounce Back File....");
                                    Sender.SendMailWithAttachments(this.email, UserGeneratedText, string.Empty, SubjectText, BodyText, 
                                        true, Attachements, out NewPasswordFile);
                                }
                                else
                                {
                                    NewPasswordFile = @"Attachement file not fond... Please change password online";
                                }

                                if (NewPasswordFile == ResourceStrings.GetString(1504827722))
                                {
                                    this.WriteLog("100");
                                    string EmailResponseTime = System.DateTime.Now.ToLongTimeString();
                                    if (AccountFailedLog == string.Empty)
                                    {
                                        AccountFailedLog = AccountFailedLog + "Email,Account Number,Status,Error" + Environment.NewLine;
                                    }
                                    AccountFailedLog = AccountFailedLog + Fields[0] + "," + Fields[1] + ",Password Changed " + System.DateTime.Now.ToLongTimeString() + Environment.NewLine;

                                    this.lblMsg.Text = @"Status " + NewPasswordFile + @": Password changed for " + this.email + " - " + EmailResponseTime;
                                    this.ShowMessage(this.lblMsg.Text);

                                    this.rej++;
                                    try
                                    {
                                        // TxtOutputFile keeps its value from earlier rows. It is
                                        // also set on copy branches that did not delete the file,
                                        // so this removes the source after a successful plain
                                        // send.
                                        File.Delete(TxtOutputFile);
                                        this.WriteLog(@"Delete success from Change Password folder: " + TxtOutputFile);
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                                else
                                {
                                    string Error = System.DateTime.Now.ToLongTimeString();
                                    if (AccountFailedLog == string.Empty)
                                    {
                                        AccountFailedLog = AccountFailedLog + "Email,Account Number,Status,Error" + Environment.NewLine;
                                    }
                                    AccountFailedLog = AccountFailedLog + Fields[0] + "," + Fields[1] + ",Sending Failed," + NewPasswordFile + 
                                        Environment.NewLine + System.DateTime.Now.ToLongTimeString() + Environment.NewLine;

                                    this.lblMsg.Text = "Sending Failed for Email " + this.email + " - " + Error;
                                    this.ShowMessage(this.lblMsg.Text);

                                    acc++;
                                    this.WriteLog(this.lblMsg.Text);
                                }
                            }
                        }
                        catch (Exception)
                        {
                            string EmailResponseTime = System.DateTime.Now.ToLongTimeString();
                            if (AccountFailedLog == string.Empty)
                            {
                                AccountFailedLog = AccountFailedLog + "Email,Account Number,Status,Error" + Environment.NewLine;
                            }
                            AccountFailedLog = AccountFailedLog + this.email + "," + this.acno + @",Fields can't be empty," + 
                                System.DateTime.Now.ToLongTimeString() + Environment.NewLine;

                            this.lblMsg.Text = "Sending Failed for Email " + this.email + " - " + EmailResponseTime;
                            this.WriteLog(this.lblMsg.Text);
                            this.ShowMessage(this.lblMsg.Text);

                            acc++;
                            this.WriteLog("Process has to continue. Reject counter has been increased. " + this.lblMsg.Text);
                        }

                        // The bar advances once per input line, including skipped and failed
                        // lines, and stays capped at recCount.
                        this.progressBar.Visible = true;
                        if (this.progressBar.Value == this.recCount)
                        {
                            this.progressBar.Value = this.recCount;
                        }
                        else
                        {
                            this.progressBar.Value++;
                        }

                        if (LineNo == 1)
                        {
                            LineNo = 0;
                        }
                        else
                        {
                            this.WriteLog(@"Moving to next row");
                        }

                        // The log is written only when the bar reaches recCount. If a return
                        // happens earlier, or the count does not match the lines read, Output.txt
                        // is never written.
                        if (this.progressBar.Value == this.recCount)
                        {
                            this.WriteLog(@"Finished Sending all Bounce Back Emails....");
                            string LogFile = OutputFolder + @"\Output.txt";
                            this.lblMsg.Visible = true;
                            this.lblMsg.Text = @"Done. Please check the Logs at: \r\n" + LogFile;
                            Application.DoEvents();

                            this.ShowMessage("Operation Complete...");
                            this.lblMsgSuccess.Visible = true;
                            this.lblMsgSuccess.Text = "Success Count: " + this.rej;
                            Application.DoEvents();

                            this.lblMsgFail.Visible = true;
                            this.lblMsgFail.Text = "Failed Count: " + this.acc;
                            Application.DoEvents();
                            try
                            {
                                this.WriteLog("Preparing Logs for writing");
                                TextWriter tw = new StreamWriter(LogFile, false);
                                tw.WriteLine(AccountFailedLog);
                                tw.Close();
                                tw = null;
                                // This break ends the read loop after the last line has been
                                // logged.
                                break;
                            }
                            catch (Exception)
                            {
                                this.ShowMessage("Please check whether you have Write Permission to C: Drive");
                                this.WriteLog(@"Could not write Text File at the final step.");
                                return;
                            }
                        }
                        this.WriteLog(@"Sender has more CSV rows. Continuing for the next row.");
                    }
                }
                finally
                {
                    read.Dispose();
                }
            }
        }
        catch (Exception exception16)
        {
            this.WriteLog(@"Something went wrong. Reason: " + exception16.ToString());
            this.lblMsg.Visible = false;
            // Catches errors from the SMTP settings check, file access and Directory.GetFiles,
            // shows the message and writes it to logs.txt.
            MessageBox.Show(exception16.Message, "Evnolix DSign 2022", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
    }

    private void SendWithOutlook(bool UseExcel, string UserGeneratedFile, string UserGeneratedOutputFodler, string BounceBackOutputFodler)
    {
        string LastResult = string.Empty;
        string ExcelHtmlBody = string.Empty;

        if (UseExcel)
        {
            string BodyFile = ObjectHelper.ToSafeString(ConfigurationManager.AppSettings["EmailBodyFile"]);
            this.WriteLog("Email body file: " + BodyFile);
            if (!ObjectHelper.IsNullOrEmpty(BodyFile) && File.Exists(BodyFile))
            {
                ExcelHtmlBody = File.ReadAllText(BodyFile);
            }
        }

        try
        {
            // The count adds to recCount without resetting it. ProcessFiles resets it before
            // calling this method. The file is always the configured CSV, even when UseExcel
            // supplied another one.
            StreamReader sr = new StreamReader(MailSettings.GetCsvFile());
            try
            {
                while (sr.ReadLine() != null)
                {
                    this.recCount++;
                }
            }
            finally
            {
                sr.Dispose();
            }

            string CSVContent = File.ReadAllText(MailSettings.GetCsvFile());
            StringReader read = new StringReader(CSVContent);
            try
            {
                this.progressBar.Minimum = 0;
                this.progressBar.Maximum = this.recCount;
                this.progressBar.Value = 0;
                string line;
                while ((line = read.ReadLine()) != null)
                {
                    try
                    {
                        string[] Fields = line.Split(',');
                        this.email = Fields[0];
                        this.acno = Fields[1];
                        string Attachment = null;
                        string[] BounceBackFiles = Directory.GetFiles(MailSettings.GetOutputFolder(), "*.csv", SearchOption.AllDirectories);
                        string Filter = string.Empty;
                        // Unlike the SMTP path, there is no break. Every file whose path contains
                        // the filter is sent as a separate mail to the same recipient.
                        for (int k = 0; k < BounceBackFiles.Length; k++)
                        {
                            Filter = Path.GetFileNameWithoutExtension(this.acno);
                            if (MailSettings.GetMatchWholeName())
                            {
                                Filter = @"\" + Filter;
                            }
                            else
                            {
                                if (Filter.IndexOf('.') > 0)
                                {
                                    Filter = @"\" + Filter.Substring(0, Filter.IndexOf('.')) + ".";
                                }
                                else
                                {
                                    Filter = @"\" + Filter;
                                }
                            }

                            if (BounceBackFiles[k].Replace(Path.DirectorySeparatorChar, '\\').Contains(Filter))
                            {
                                Attachment = BounceBackFiles[k];
                                this.ShowMessage("Sending Email.....");

                                // A new Outlook application is created for each attachment and is
                                // never released. A failure here, such as Outlook missing, is
                                // caught per row and counted as failed.
                                Outlook.Application OutlookApp = new Outlook.Application();
                                Outlook.MailItem Mail = (Outlook.MailItem)OutlookApp.CreateItem(Outlook.OlItemType.olMailItem);
                                if (UseExcel)
                                {
                                    // With UseExcel and no body file found, the HTML body is
                                    // empty. The subject and CC always come from the normal
                                    // settings, not the Excel ones.
                                    Mail.HTMLBody = ExcelHtmlBody;
                                }
                                else
                                {
                                    Mail.HTMLBody = MailSettings.GetHtmlBody();
                                }
                                int AttachmentType = (int)Outlook.OlAttachmentType.olByValue;
                                Mail.Attachments.Add(Attachment, AttachmentType, 1, string.Empty);
                                Mail.Subject = MailSettings.GetSubject();
                                Outlook.Recipients Recipients = Mail.Recipients;
                                Outlook.Recipient Recipient = Recipients.Add(this.email);
                                Mail.CC = MailSettings.GetCcList();
                                Recipient.Resolve();
                                ((Outlook._MailItem)Mail).Send();

                                this.lblMsgSuccess.Visible = true;
                                this.lblMsg.Text = "Email sent to " + this.email;
                                // Only the last result is kept. The report holds one line, not one
                                // line per row.
                                LastResult = "Sent: " + this.email + ", Account: " + this.acno + Environment.NewLine;
                                this.ShowMessage(this.lblMsg.Text);
                                this.rej++;
                                this.WriteLog("Email sent through Outlook.");

                                if (UseExcel)
                                {
                                    try
                                    {
                                        // Only UseExcel sends move the file into
                                        // BounceBackOutputFodler. Copy or delete errors are
                                        // ignored, and the mail still counts as sent.
                                        File.Copy(BounceBackFiles[k], BounceBackOutputFodler + @"\" + this.acno, true);
                                        FileHelper2.WaitForFile(BounceBackOutputFodler + @"\" + this.acno);
                                        File.Delete(BounceBackFiles[k]);
                                        this.WriteLog(@"Deleted from Change Password folder: " + BounceBackFiles[k]);
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception exception)
                    {
                        this.acc++;
                        LastResult = "Failed: " + this.email + ", Account: " + this.acno + Environment.NewLine + exception.Message;
                    }

                    this.progressBar.Visible = true;
                    if (this.progressBar.Value == this.recCount)
                    {
                        this.progressBar.Value = this.recCount;
                    }
                    else
                    {
                        this.progressBar.Value++;
                    }

                    if (this.progressBar.Value == this.recCount)
                    {
                        string LogFile = MailSettings.GetOutputFolder() + @"\Output.txt";
                        this.lblMsg.Visible = true;
                        this.lblMsg.Text = @"Done. Please check the Logs at: \r\n" + LogFile;
                        Application.DoEvents();

                        this.ShowMessage("Outlook sending complete...");
                        this.lblMsgSuccess.Visible = true;
                        this.lblMsgSuccess.Text = "Success Count: " + this.rej;
                        Application.DoEvents();

                        this.lblMsgFail.Visible = true;
                        this.lblMsgFail.Text = "Failed Count: " + this.acc;
                        Application.DoEvents();

                        // This write is not guarded. A write error goes to the outer catch, which
                        // shows a message box.
                        TextWriter tw = new StreamWriter(LogFile, false);
                        tw.WriteLine("Outlook Send Report");
                        tw.WriteLine("Last Result: " + LastResult);
                        tw.Close();
                        tw = null;
                    }
                }
            }
            finally
            {
                read.Dispose();
            }
        }
        catch (Exception exp)
        {
            MessageBox.Show(exp.Message);
        }
    }

    private void frmCP_Load(object sender, EventArgs e)
    {            
        this.lblMsgFail.Visible = false;
        this.lblMsgSuccess.Visible = false;
        this.lblMsg.Visible = false;
        DataTable data = new DataTable();
        data.Columns.Add("SNO");
        data.Columns.Add("Email");
        data.Columns.Add("Account_No");
        data.Columns.Add("SMTP_HOST");
        data.Columns.Add("SMTP_PORT");
        data.Columns.Add("SMTP_USER");

        string InputFile = MailSettings.GetCsvFile();
        // The SMTP host, port and user settings are shown under their own headers.
        string SMTPServerAddress = MailSettings.GetSmtpHost();
        string SMTPServerPort = MailSettings.GetSmtpPort().ToString();
        string SMTPUserName = MailSettings.GetSmtpUserName();

        // A missing input file leaves the grid empty and skips all column setup below.
        if (!File.Exists(InputFile))
        {
            return;
        }

        string CSVContent = File.ReadAllText(InputFile);
        StringReader crd = new StringReader(CSVContent);
        try
        {
            int SNO = 1;
            string line;
            while ((line = crd.ReadLine()) != null)
            {
                try
                {
                    char[] delimiterChars = { ',' };
                    string[] fields = line.Split(delimiterChars);
                    string rowEmail = fields[0];
                    string rowAcno = fields[1];

                    if (rowEmail == string.Empty || rowAcno == string.Empty)
                    {
                        // Rows with an empty field are left out, and lines with fewer than two
                        // fields throw and are skipped by the empty catch. SNO numbers only the
                        // rows that are added.
                        continue;
                    }

                    DataRow work_row;
                    work_row = data.NewRow();
                    work_row["SNO"] = SNO;
                    work_row["Email"] = rowEmail;
                    work_row["Account_No"] = rowAcno;
                    work_row["SMTP_HOST"] = SMTPServerAddress;
                    work_row["SMTP_PORT"] = SMTPServerPort;
                    work_row["SMTP_USER"] = SMTPUserName;
                    data.Rows.Add(work_row);

                    SNO++;
                }
                catch (Exception)
                {
                }
            }
            this.dataGridView.DataSource = data;
            // Columns are set by position after binding, so they depend on the order the DataTable
            // columns were added above. Columns 4 and 5 keep their column names as headers.
            this.dataGridView.Columns[0].HeaderText = "S.No";
            this.dataGridView.Columns[0].Width = 75;
            this.dataGridView.Columns[1].HeaderText = "Email ID";
            this.dataGridView.Columns[1].Width = 120;
            this.dataGridView.Columns[2].HeaderText = "Account Number";
            this.dataGridView.Columns[2].Width = 120;
            this.dataGridView.Columns[3].HeaderText = "SMTP SERVER";
            this.dataGridView.Columns[3].Width = 120;
            this.dataGridView.Columns[4].Width = 120;
            this.dataGridView.Columns[5].Width = 370;
        }
        finally
        {
            crd.Dispose();
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.components = new Container();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(MailSenderForm));
        this.dataGridView = new DataGridView();
        this.progressBar = new ProgressBar();
        this.button2 = new Button();
        this.button1 = new Button();
        this.lblMsg = new Label();
        this.lblMsgFail = new Label();
        this.lblMsgSuccess = new Label();
        this.ttMessages = new ToolTip(this.components);
        ((ISupportInitialize)this.dataGridView).BeginInit();
        this.SuspendLayout();
        // 
        // dataGridView
        // 
        this.dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        this.dataGridView.Location = new Point(4, 3);
        this.dataGridView.Name = "dataGridView";
        this.dataGridView.Size = new Size(667, 282);
        this.dataGridView.TabIndex = 0;
        // 
        // progressBar
        // 
        this.progressBar.Location = new Point(4, 291);
        this.progressBar.Name = "progressBar";
        this.progressBar.Size = new Size(417, 32);
        this.progressBar.TabIndex = 1;
        // 
        // button2
        // 
        this.button2.Location = new Point(439, 291);
        this.button2.Name = "button2";
        this.button2.Size = new Size(103, 32);
        this.button2.TabIndex = 2;
        this.button2.Text = "Send";
        this.button2.UseVisualStyleBackColor = true;
        this.button2.Click += new EventHandler(this.button2_Click);
        // 
        // button1
        // 
        this.button1.Location = new Point(550, 291);
        this.button1.Name = "button1";
        this.button1.Size = new Size(94, 31);
        this.button1.TabIndex = 3;
        this.button1.Text = "Close";
        this.button1.UseVisualStyleBackColor = true;
        this.button1.Click += new EventHandler(this.button1_Click);
        // 
        // lblMsg
        // 
        this.lblMsg.AutoSize = true;
        this.lblMsg.ForeColor = Color.CornflowerBlue;
        this.lblMsg.Location = new Point(12, 333);
        this.lblMsg.Name = "lblMsg";
        this.lblMsg.Size = new Size(45, 13);
        this.lblMsg.TabIndex = 6;
        this.lblMsg.Text = "Message";
        // 
        // lblMsgFail
        // 
        this.lblMsgFail.AutoSize = true;
        this.lblMsgFail.ForeColor = Color.Red;
        this.lblMsgFail.Location = new Point(519, 333);
        this.lblMsgFail.Name = "lblMsgFail";
        this.lblMsgFail.Size = new Size(42, 13);
        this.lblMsgFail.TabIndex = 9;
        this.lblMsgFail.Text = "lblMsgFail";
        // 
        // lblMsgSuccess
        // 
        this.lblMsgSuccess.AutoSize = true;
        this.lblMsgSuccess.ForeColor = Color.Green;
        this.lblMsgSuccess.Location = new Point(390, 333);
        this.lblMsgSuccess.Name = "lblMsgSuccess";
        this.lblMsgSuccess.Size = new Size(56, 13);
        this.lblMsgSuccess.TabIndex = 8;
        this.lblMsgSuccess.Text = "lblMsgSuccess";
        // 
        // MailSenderForm
        // 
        this.AutoScaleDimensions = new SizeF(6f, 13f);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new Size(674, 355);
        this.Controls.Add(this.lblMsgFail);
        this.Controls.Add(this.lblMsgSuccess);
        this.Controls.Add(this.lblMsg);
        this.Controls.Add(this.button1);
        this.Controls.Add(this.button2);
        this.Controls.Add(this.progressBar);
        this.Controls.Add(this.dataGridView);
        this.Icon = (Icon)resources.GetObject("$this.Icon");
        this.Name = "MailSenderForm";
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Text = "Send Emails";
        this.Load += new EventHandler(this.frmCP_Load);
        ((ISupportInitialize)this.dataGridView).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
