/*
 * Mails files from a folder to the recipients listed in a CSV file. Each CSV line holds a
 * recipient and a file name separated by a comma. ProcessFiles starts a run: it resets the
 * counters, takes the CSV and folder paths from its arguments in batch mode or from the text boxes
 * otherwise, and then hands the work to SendWithOutlook or sends through MailSender with SMTP
 * settings read from MailSettings. For each CSV line the folder tree is searched for a matching
 * file, a mail is sent, sentCount or failedCount grows, and the progress bar moves one step. When
 * the bar reaches the CSV's line count, the totals are shown and a report is written into the
 * selected folder; StatusLabel_Click opens that report. ShowProgressText paints status text over
 * the progress bar and pumps window messages, so the form keeps repainting while these loops run
 * inside event handlers and public calls.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Outlook = Microsoft.Office.Interop.Outlook;

/// <summary>
/// The form holds both the inputs a run reads and the counters it updates. ProcessFiles and
/// SendWithOutlook read csvTextBox, folderTextBox, ccTextBox, subjectTextBox and bodyTextBox
/// directly, so these must be filled before a run starts. In batch mode ProcessFiles fills the two
/// path boxes itself from its arguments.
/// </summary>
public sealed class AttachmentMailerForm : Form
{
    /// <summary>
    /// Number of lines in the CSV, counted before sending. It becomes the progress bar's Maximum
    /// and marks the step at which totals are shown and the report is written. ProcessFiles sets it
    /// to zero, and SendWithOutlook only adds to it, so that method depends on the reset done by
    /// its caller.
    /// </summary>
    int totalLines;
    /// <summary>
    /// Per-run tallies that are shown in failedLabel and sentLabel at the end. In the SMTP paths a
    /// line with no matching file counts as failed. In the Outlook path such a line is counted in
    /// neither tally.
    /// </summary>
    int failedCount;
    int sentCount;
    /// <summary>
    /// Fields of the CSV line being handled. They are set before any file matching, so the report
    /// entries and status text written from the exception handlers still name the line that failed.
    /// </summary>
    string currentRecipient = string.Empty;
    string currentFileName = string.Empty;
    public string LastOutputPath = string.Empty;
    public StreamWriter LogWriter;
    IContainer components;
    GroupBox inputGroupBox;
    Label csvLabel;
    TextBox csvTextBox;
    Label folderLabel;
    TextBox folderTextBox;
    Button browseFolderButton;
    Button browseCsvButton;
    Button settingsButton;
    GroupBox mailGroupBox;
    Label ccLabel;
    TextBox ccTextBox;
    TextBox subjectTextBox;
    Label subjectLabel;
    Label bodyLabel;
    TextBox bodyTextBox;
    ProgressBar progressBar;
    Button okButton;
    Button closeButton;
    Label statusLabel;
    Label sentLabel;
    Label failedLabel;
    ToolTip toolTip;

    /// <summary>
    /// Builds the controls and wires the handlers. Nothing is sent until ProcessFiles is called.
    /// </summary>
    public AttachmentMailerForm()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Bound to the group box's Enter event in InitializeComponent. It does nothing, like the other
    /// empty handlers below.
    /// </summary>
    void MailGroupBox_Enter(object sender, EventArgs e)
    {
    }

    private void InputGroupBox_Enter(object sender, EventArgs e)
    {
    }

    void SentLabel_Click(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// On load, hides the status, sent and failed labels and the progress bar. ProcessFiles and
    /// ShowProgressText show them again during a run.
    /// </summary>
    private void AttachmentMailerForm_Load(object sender, EventArgs e)
    {
        statusLabel.Visible = false;
        // Refresh repaints the bar. The empty-string DrawString that follows paints nothing, so
        // this pair only clears earlier text from the bar. The same pair recurs in the other
        // handlers.
        progressBar.Refresh();
        progressBar.CreateGraphics().DrawString(string.Empty, new Font(ResourceStrings.Get(1504835544), 8.25f, FontStyle.Regular), Brushes.Black, new PointF((float)(progressBar.Width / 3 - 10), (float)(progressBar.Height / 2 - 7)));
        sentLabel.Visible = false;
        failedLabel.Visible = false;
        progressBar.Visible = false;
    }

    /// <summary>
    /// Lets the user pick the CSV file. The dialog's filter and title come from ResourceStrings.
    /// </summary>
    void BrowseCsvButton_Click(object sender, EventArgs e)
    {
        progressBar.Refresh();
        progressBar.CreateGraphics().DrawString(string.Empty, new Font(ResourceStrings.Get(1504835544), 8.25f, FontStyle.Regular), Brushes.Black, new PointF((float)(progressBar.Width / 3 - 10), (float)(progressBar.Height / 2 - 7)));
        OpenFileDialog openFileDialog = new OpenFileDialog();
        openFileDialog.Filter = ResourceStrings.Get(1504813375);
        openFileDialog.Title = ResourceStrings.Get(1504813534);
        // A cancelled dialog leaves the current path and labels as they were.
        if (openFileDialog.ShowDialog() == DialogResult.OK)
        {
            try
            {
                // Clears the totals of any earlier run and hides the report link, so old counts
                // are not shown next to a new file. If any of these steps throws, a warning box is
                // shown.
                csvTextBox.Text = openFileDialog.FileName;
                sentLabel.Text = string.Empty;
                failedLabel.Text = string.Empty;
                statusLabel.Visible = false;
            }
            catch (Exception)
            {
                MessageBox.Show(ResourceStrings.Get(1504813550), ResourceStrings.Get(1504813447), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
    }

    /// <summary>
    /// Lets the user pick the folder that is searched for attachments and that receives the report.
    /// The dialog allows creating a new folder.
    /// </summary>
    void BrowseFolderButton_Click(object sender, EventArgs e)
    {
        progressBar.Refresh();
        progressBar.CreateGraphics().DrawString(string.Empty, new Font(ResourceStrings.Get(1504835544), 8.25f, FontStyle.Regular), Brushes.Black, new PointF((float)(progressBar.Width / 3 - 10), (float)(progressBar.Height / 2 - 7)));
        FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
        folderBrowserDialog.ShowNewFolderButton = true;
        DialogResult dialogResult = folderBrowserDialog.ShowDialog();
        if (dialogResult == DialogResult.OK)
        {
            // As with the CSV picker, a new choice clears the earlier run's totals and hides the
            // report link.
            folderTextBox.Text = folderBrowserDialog.SelectedPath;
            sentLabel.Text = string.Empty;
            failedLabel.Text = string.Empty;
            statusLabel.Visible = false;
        }
    }

    /// <summary>
    /// Runs in interactive mode. ProcessFiles then ignores the empty arguments and reads the CSV
    /// and folder from the text boxes.
    /// </summary>
    public void RunWithDefaults()
    {
        ProcessFiles(false, string.Empty, string.Empty, string.Empty);
    }

    /// <summary>
    /// Passes straight through to ProcessFiles. With batchMode true, csvPath and folderPath are
    /// copied into the text boxes, and archivePath decides whether matched files are moved into an
    /// archive folder.
    /// </summary>
    public void RunBatch(bool batchMode, string csvPath, string folderPath, string archivePath)
    {
        ProcessFiles(batchMode, csvPath, folderPath, archivePath);
    }

    /// <summary>
    /// Appends one timestamped line to a log file beside the executable, but only if that file
    /// already exists. Without the file every call does nothing, so the many WriteLog calls below
    /// cost only a File.Exists check.
    /// </summary>
    public void WriteLog(string message)
    {
        string directoryName = Path.GetDirectoryName(Application.ExecutablePath);
        if (File.Exists(directoryName + ResourceStrings.Get(1504831373)))
        {
            // The writer is opened in append mode and closed on each call, so no handle stays open
            // between log lines.
            TextWriter writer = new StreamWriter(directoryName + ResourceStrings.Get(1504831373), true);
            writer.WriteLine(DateTime.Now.ToString(ResourceStrings.Get(1504831385)) + message);
            writer.Close();
            writer = null;
        }
    }

    /// <summary>
    /// Runs one mailing pass. The counters are reset, the paths are chosen by mode, the inputs are
    /// validated, and then the work goes one of three ways: SendWithOutlook, the daily-files SMTP
    /// loop, or the plain SMTP loop over the CSV. Failures of single CSV lines are counted and
    /// reported. A failure outside the line loops ends the run with a message box.
    /// </summary>
    public void ProcessFiles(bool batchMode, string csvPath, string folderPath, string archivePath)
    {
        // Resetting here matters because SendWithOutlook and the SMTP paths add to these fields
        // without clearing them. A second run on the same form would otherwise start from the old
        // totals.
        this.totalLines = 0;
        this.sentCount = 0;
        this.failedCount = 0;
        string status = string.Empty;
        string signatureStr = string.Empty; // Html content of signature file
        // In batch mode the given paths are copied into the text boxes, because the code below
        // reads csvTextBox and folderTextBox rather than the arguments.
        if (batchMode)
        {
            csvTextBox.Text = csvPath;
            folderTextBox.Text = folderPath;

            // Reads a file path from the app settings under a resource key and logs it. If the
            // file exists, its whole text is kept as signatureStr, which replaces the body of
            // batch mails later on. A missing or empty setting leaves signatureStr empty.
            string signatureText = ObjectHelper.ToSafeString(ConfigurationManager.AppSettings[ResourceStrings.Get(1504827777)]);
            WriteLog(ResourceStrings.Get(1504827805) + signatureText);
            if (!ObjectHelper.IsEmpty(signatureText) && File.Exists(signatureText))
            {
                signatureStr = File.ReadAllText(signatureText); // Store HTML content of signature file
            }
        }
        else
        {
            // In interactive mode the arguments are overwritten from the text boxes, so csvPath
            // and folderPath match what the user picked.
            csvPath = csvTextBox.Text;
            folderPath = folderTextBox.Text;
        }
        // The checks run in order: first a CSV path, then a folder, then the mail route. Only the
        // first failing check shows its message, and nothing is sent.
        if (csvTextBox.Text == string.Empty) //This is for when Csv file is not yet selected
        {
            ShowProgressText(ResourceStrings.Get(1504827831));
        }

        else if (folderTextBox.Text == string.Empty)//This is for when Folder is not yet selected
            ShowProgressText(ResourceStrings.Get(1504827478));

        else if (MailSettings.UseOutlook())
        {
            // The Outlook route gets the same paths and mode but does its own line counting and
            // its own report.
            SendWithOutlook(batchMode, csvPath, folderPath, archivePath);
        }
        else
        {
            // The SMTP paths hide the previous run's labels and show an empty progress bar before
            // counting.
            failedLabel.Visible = false;
            statusLabel.Visible = false;
            sentLabel.Visible = false;
            progressBar.Visible = true;
            progressBar.Refresh();
            progressBar.CreateGraphics().DrawString(string.Empty, new Font(ResourceStrings.Get(1504835544), 8.25f, FontStyle.Regular), Brushes.Black, new PointF((float)(progressBar.Width / 3 - 10), (float)(progressBar.Height / 2 - 7)));
            // Counts every line, blank ones included, to size the progress bar. If the file is
            // missing, totalLines stays zero.
            if (File.Exists(csvTextBox.Text))
            {
                using (StreamReader reader = new StreamReader(csvTextBox.Text))
                {
                    while (reader.ReadLine() != null)
                        totalLines++;
                }
            }
            try
            {
                // All four SMTP settings must be non-empty. If any one is empty, a message is
                // shown and the run stops before any mail is built.
                if (MailSettings.GetFromAddress() == string.Empty || MailSettings.GetSmtpHost() == string.Empty || MailSettings.GetUserName() == string.Empty || MailSettings.GetPassword() == string.Empty)
                {
                    ShowProgressText(ResourceStrings.Get(1504827509));
                    return;
                }

                // In daily-files mode the CSV's own folder is scanned for dated files whose lines
                // are sent. Otherwise the single selected CSV is sent line by line.
                if (MailSettings.UseDailyFiles())
                {
                    // If csvPath is empty or missing in daily mode, nothing is sent, no totals are
                    // shown and no report is written.
                    if (!ObjectHelper.IsEmpty(csvPath) && File.Exists(csvPath))
                    {
                        string csvFileName = System.IO.Path.GetFileName(csvPath);
                        // In interactive mode, a resource string followed by the CSV's file name
                        // is cut out of csvPath. In batch mode a different resource string is
                        // removed. Every file in the remaining path is listed, and each is checked
                        // by the extension and name filter below.
                        var subDirectories = System.IO.Directory.GetFiles(csvPath.Replace(!batchMode ? ResourceStrings.Get(1504834510) + csvFileName : ResourceStrings.Get(1504827411), string.Empty));

                        try
                        {
                            // Accumulates the report text for the whole daily pass. The first
                            // entry adds a header, and each later entry appends one line ending in
                            // a newline.
                            string Html = string.Empty;
                            foreach (string str in subDirectories)
                            {
                                // A listed file is used only if its extension, in upper case,
                                // equals a resource string and its path does not contain another
                                // resource string.
                                if (Path.GetExtension(str).ToUpper() == ResourceStrings.Get(1504827436) && !str.Contains(ResourceStrings.Get(1504827447)))
                                {
                                    int daysBack = MailSettings.GetDaysBack();
                                    // Walks the last daysBack days from oldest to newest. For
                                    // daysBack = 3, i takes 2, 1 and 0, so files for two days ago,
                                    // yesterday and today are taken in that order. If daysBack is
                                    // zero or less, no file is taken.
                                    for (int i = daysBack - 1; i >= 0; i--)
                                    {
                                        DateTime now = System.DateTime.Now;
                                        now = now.AddDays((double)(i * -1));
                                        // Builds the date text a file name must contain: a
                                        // resource prefix, then the day without padding, then the
                                        // month, then the four-digit year. Months 1 to 9 get a
                                        // resource string placed before the digit, while months 10
                                        // to 12 are written as they are.
                                        string datePart = ResourceStrings.Get(1504827591) + now.Day.ToString() + ((now.Month > 9) ? now.Month.ToString() : (ResourceStrings.Get(1504834368) + now.Month)) + now.Year.ToString();
                                        if (str.Contains(datePart))
                                        {
                                            // Each matching file is read in full and handled like
                                            // a CSV. The progress bar is reset for every file, but
                                            // its Maximum is still the line count of the selected
                                            // CSV, not of this file.
                                            string fileContent = File.ReadAllText(str);
                                            using (StringReader stringReader = new StringReader(fileContent))
                                            {
                                                this.progressBar.Minimum = 0;
                                                this.progressBar.Maximum = this.totalLines;
                                                this.progressBar.Value = 0;
                                                string line;
                                                while ((line = stringReader.ReadLine()) != null)
                                                {
                                                    try
                                                    {
                                                        // Splits on commas only, with no quoting. The first
                                                        // field is the recipient and the second is the file
                                                        // name, and any further fields are ignored. A line
                                                        // without a comma throws IndexOutOfRangeException,
                                                        // which the catch below counts as failed.
                                                        char[] separator = new char[]
                                                        {
                                                            ','
                                                        };
                                                        string[] parts = line.Split(separator);
                                                        this.currentRecipient = parts[0];
                                                        this.currentFileName = parts[1];
                                                        // A new sender is built for every line and
                                                        // configured from MailSettings on each pass.
                                                        MailSender mailSender = new MailSender();
                                                        string cc = ccTextBox.Text;
                                                        // A non-empty Cc that does not match the resource
                                                        // pattern stops the whole run at once, with no
                                                        // report and no totals, and clears the Cc box.
                                                        if (this.ccTextBox.Text != string.Empty && !Regex.Match(this.ccTextBox.Text, ResourceStrings.Get(1504828106)).Success)
                                                        {
                                                            ShowProgressText(this.ccTextBox.Text + ResourceStrings.Get(1504828037));
                                                            this.ccTextBox.Text = string.Empty;
                                                            return;
                                                        }
                                                        string subject = subjectTextBox.Text;
                                                        string body = bodyTextBox.Text;
                                                        string result = string.Empty;
                                                        mailSender.SetRecipient(this.currentRecipient);
                                                        mailSender.SetFromAddress(MailSettings.GetFromAddress());
                                                        mailSender.SetSmtpHost(MailSettings.GetSmtpHost());
                                                        mailSender.SetUserName(MailSettings.GetUserName());
                                                        mailSender.SetPassword(MailSettings.GetPassword());
                                                        mailSender.SetEnableSsl(MailSettings.GetEnableSsl());
                                                        // A configured port of zero or less falls back to
                                                        // 25. For example, 0 or -1 gives 25, and 587 stays
                                                        // 587.
                                                        mailSender.SetSmtpPort((MailSettings.GetSmtpPort() <= 0) ? 25 : MailSettings.GetSmtpPort());
                                                        // found and attachments carry the match result of
                                                        // the folder scan to the send step below. If found
                                                        // stays false, the line goes to the not-found
                                                        // result.
                                                        string[] attachments = new string[1];
                                                        bool found = false;
                                                        // The folder tree is searched again for every CSV
                                                        // line, with a resource file pattern and every
                                                        // subdirectory included.
                                                        string[] files = Directory.GetFiles(folderTextBox.Text, ResourceStrings.Get(1504827604), System.IO.SearchOption.AllDirectories);
                                                        for (int j = 0; j < files.Length; j++)
                                                        {
                                                            // Builds the substring used for the looser match.
                                                            // With UseFullFileName, the pattern is a resource
                                                            // prefix plus the whole name without its extension.
                                                            // Otherwise, if a marker string appears after the
                                                            // first character, the name is cut just after that
                                                            // marker. With no marker, or a marker at position 0,
                                                            // the whole name is used.
                                                            string namePattern = Path.GetFileNameWithoutExtension(currentFileName);
                                                            if (batchMode)
                                                            {
                                                                subject = namePattern;
                                                            }
                                                            if (MailSettings.UseFullFileName())
                                                            {
                                                                namePattern = ResourceStrings.Get(1504834510) + namePattern;
                                                            }
                                                            else if (namePattern.IndexOf(ResourceStrings.Get(1504827608)) > 0)
                                                            {
                                                                namePattern = ResourceStrings.Get(1504834510) + namePattern.Substring(0, namePattern.IndexOf(ResourceStrings.Get(1504827608))) + ResourceStrings.Get(1504827608);
                                                            }
                                                            else
                                                            {
                                                                namePattern = ResourceStrings.Get(1504834510) + namePattern;
                                                            }
                                                            // The exact match compares the file name, after a
                                                            // resource string is removed from the full path,
                                                            // with the CSV's file name using case-sensitive
                                                            // string equality. Only when this fails is the
                                                            // looser pattern match tried.
                                                            if (Path.GetFileName(files[j].ToString().Replace(ResourceStrings.Get(1504827616), string.Empty)) == currentFileName.ToString())
                                                            {
                                                                found = true;
                                                                attachments = new string[]
                                                                {
                                                                    files[j]
                                                                };
                                                                // For an exact match in batch mode with no archive
                                                                // folder, the file is attached as it is. The report
                                                                // also gets an entry with its own label and the
                                                                // current time, before the send result adds a second
                                                                // entry.
                                                                if (batchMode)
                                                                {
                                                                    if (archivePath == string.Empty)
                                                                    {
                                                                        if (Html == string.Empty)
                                                                        {
                                                                            Html += ResourceStrings.Get(1504827638);
                                                                        }
                                                                        Html = string.Concat(new string[]
                                                                        {
                                                                            Html,
                                                                            currentRecipient,
                                                                            ResourceStrings.Get(1504834412),
                                                                            currentFileName,
                                                                            ResourceStrings.Get(1504827531),
                                                                            DateTime.Now.ToLongTimeString(),
                                                                            Environment.NewLine
                                                                        });
                                                                        statusLabel.Text = ResourceStrings.Get(1504827574);
                                                                        ShowProgressText(statusLabel.Text);
                                                                    }
                                                                    else
                                                                    {
                                                                        // With an archive folder, the file is copied there
                                                                        // with overwrite, and the code waits for the copy.
                                                                        // The copy then becomes the attachment and the
                                                                        // source is deleted. A failed delete is ignored
                                                                        // because the attachment has already been switched
                                                                        // to the copy.
                                                                        File.Copy(files[j], archivePath + ResourceStrings.Get(1504834510) + currentFileName, true);
                                                                        FileHelper2.WaitForFile(archivePath + ResourceStrings.Get(1504834510) + currentFileName);
                                                                        // status keeps the source path so the delete after a
                                                                        // successful send can try it again.
                                                                        status = files[j];
                                                                        try
                                                                        {
                                                                            attachments = new string[]
                                                                            {
                                                                                archivePath + ResourceStrings.Get(1504834510) + currentFileName
                                                                            };
                                                                            File.Delete(status);
                                                                        }
                                                                        catch (Exception)
                                                                        {
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                            else if (files[j].Contains(namePattern))
                                                            {
                                                                found = true;
                                                                attachments = new string[]
                                                                {
                                                                    files[j]
                                                                };
                                                                // Only batch mode copies the pattern match to the
                                                                // archive folder, deletes the source and attaches
                                                                // the copy.
                                                                if (batchMode)
                                                                {
                                                                    File.Copy(files[j], archivePath + ResourceStrings.Get(1504834510) + currentFileName, true);
                                                                    FileHelper2.WaitForFile(archivePath + ResourceStrings.Get(1504834510) + currentFileName);
                                                                    status = files[j];
                                                                    try
                                                                    {
                                                                        attachments = new string[]
                                                                        {
                                                                            archivePath + ResourceStrings.Get(1504834510) + currentFileName
                                                                        };
                                                                        File.Delete(status);
                                                                    }
                                                                    catch (Exception)
                                                                    {
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        // The loop below has no break, so when several files
                                                        // match, attachments ends up holding the last one in
                                                        // listing order. The sending text is shown only
                                                        // after the scan of the whole folder tree.
                                                        ShowProgressText(ResourceStrings.Get(1504829270));
                                                        Application.DoEvents();

                                                        if (found)
                                                        {
                                                            // Batch mode discards the form's Cc, subject and
                                                            // body. It uses the default Cc and subject from
                                                            // MailSettings, and the signature HTML as body when
                                                            // one was loaded, or else the default body.
                                                            if (batchMode)
                                                            {
                                                                cc = MailSettings.GetDefaultCc();
                                                                subject = MailSettings.GetDefaultSubject();
                                                                body = ObjectHelper.IsEmpty(signatureStr) ? MailSettings.GetDefaultBody() : signatureStr;
                                                            }
                                                            // The send reports its outcome through result.
                                                            // Success is recognised only when result equals a
                                                            // particular resource string, and every other value
                                                            // counts as failure.
                                                            mailSender.SendMailWithAttachments(this.currentRecipient, cc, string.Empty, subject, body, true, attachments, out result);
                                                        }
                                                        else
                                                        {
                                                            // A line with no matching file gets a fixed
                                                            // not-found result, so it falls into the failure
                                                            // branch below and is counted as failed.
                                                            result = ResourceStrings.Get(1504829283);
                                                        }
                                                        // Success adds a sent entry to the report, shows the
                                                        // recipient and time, and counts the line as sent.
                                                        if (result == ResourceStrings.Get(1504827722))
                                                        {
                                                            string sentTime = DateTime.Now.ToLongTimeString();
                                                            if (Html == string.Empty)
                                                            {
                                                                Html += ResourceStrings.Get(1504827638);
                                                            }
                                                            Html = string.Concat(new string[]
                                                            {
                                                                Html,
                                                                currentRecipient,
                                                                ResourceStrings.Get(1504834412),
                                                                currentFileName,
                                                                ResourceStrings.Get(1504829187),
                                                                DateTime.Now.ToLongTimeString(),
                                                                Environment.NewLine
                                                            });
                                                            statusLabel.Text = ResourceStrings.Get(1504829208) + result + ResourceStrings.Get(1504829227) + this.currentRecipient + ResourceStrings.Get(1504829246) + sentTime;
                                                            ShowProgressText(statusLabel.Text);
                                                            this.sentCount++;
                                                            try
                                                            {
                                                                // Tries once more to delete the archived source. Any
                                                                // exception, including the one raised when status is
                                                                // still empty, is swallowed, and the loop moves to
                                                                // the next line.
                                                                File.Delete(status);
                                                                continue;
                                                            }
                                                            catch (Exception)
                                                            {
                                                                continue;
                                                            }
                                                        }
                                                        // Failure adds an entry that includes the result
                                                        // text. The Cc box is not touched here, so the next
                                                        // line is tried with the same inputs.
                                                        string failedTime = DateTime.Now.ToLongTimeString();
                                                        if (Html == string.Empty)
                                                        {
                                                            Html += ResourceStrings.Get(1504827638);
                                                        }
                                                        Html = string.Concat(new string[]
                                                        {
                                                            Html,
                                                            currentRecipient,
                                                            ResourceStrings.Get(1504834412),
                                                            currentFileName,
                                                            ResourceStrings.Get(1504829379),
                                                            result,
                                                            ResourceStrings.Get(1504829397),
                                                            DateTime.Now.ToLongTimeString(),
                                                            Environment.NewLine
                                                        });
                                                        statusLabel.Text = ResourceStrings.Get(1504829406) + currentRecipient + ResourceStrings.Get(1504829246) + failedTime;
                                                        ShowProgressText(statusLabel.Text);
                                                        this.failedCount++;
                                                        continue;
                                                    }
                                                    catch (Exception)
                                                    {
                                                        // Any exception while handling the line, such as a
                                                        // missing second field or a failed copy, becomes an
                                                        // error entry and counts as failed, and the loop
                                                        // goes on.
                                                        string errorTime = DateTime.Now.ToLongTimeString();
                                                        if (Html == string.Empty)
                                                        {
                                                            Html += ResourceStrings.Get(1504827638);
                                                        }
                                                        Html = string.Concat(new string[]
                                                        {
                                                            Html,
                                                            currentRecipient,
                                                            ResourceStrings.Get(1504834412),
                                                            currentFileName,
                                                            ResourceStrings.Get(1504829431),
                                                            DateTime.Now.ToLongTimeString(),
                                                            Environment.NewLine
                                                        });
                                                        statusLabel.Text = ResourceStrings.Get(1504829406) + currentRecipient + ResourceStrings.Get(1504829246) + errorTime;
                                                        ShowProgressText(statusLabel.Text);
                                                        this.failedCount++;
                                                        continue;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // After all dated files are done, the totals are shown and the report
                            // is written beside the attachments in the selected folder. Its path
                            // is the folder text plus a resource file name.
                            string reportPath = folderTextBox.Text.ToString() + ResourceStrings.Get(1504829337);
                            statusLabel.Visible = true;
                            statusLabel.Text = ResourceStrings.Get(1504829361) + reportPath;
                            Application.DoEvents();
                            ShowProgressText(ResourceStrings.Get(1504829007));
                            sentLabel.Visible = true;
                            sentLabel.Text = ResourceStrings.Get(1504829031) + sentCount;
                            Application.DoEvents();
                            failedLabel.Visible = true;
                            failedLabel.Text = ResourceStrings.Get(1504829041) + failedCount;
                            Application.DoEvents();
                            try
                            {
                                // Opened with append set to false, so each run replaces the
                                // previous report. A write failure shows a message and ends the
                                // run.
                                TextWriter writer = new StreamWriter(reportPath, false);
                                writer.WriteLine(Html);
                                writer.Close();
                                writer = null;
                            }
                            catch (Exception)
                            {
                                ShowProgressText(ResourceStrings.Get(1504828941));
                                return;
                            }
                        }
                        catch (Exception)
                        {
                            // Rethrows to the outer catch, which logs the error and shows it in a
                            // message box.
                            throw;
                        }
                    }
                }
                else
                {
                    // The whole CSV is loaded into memory once, even though it was already read
                    // once to count its lines.
                    string csvContent = File.ReadAllText(this.csvTextBox.Text);
                    this.WriteLog(ResourceStrings.Get(1504828961));
                    using (StringReader stringReader = new StringReader(csvContent))
                    {
                        this.progressBar.Minimum = 0;
                        this.progressBar.Maximum = this.totalLines;
                        this.progressBar.Value = 0;
                        // Holds the report text for this pass. A header is added when the first
                        // entry is appended.
                        string report = string.Empty;
                        this.WriteLog(ResourceStrings.Get(1504828977));
                        string line;
                        while ((line = stringReader.ReadLine()) != null)
                        {
                            try
                            {
                                char[] separator = new char[]
                                {
                                    ','
                                };
                                string[] parts = line.Split(separator);
                                this.currentRecipient = parts[0];
                                this.currentFileName = parts[1];
                                // Lines with an empty recipient or file name are skipped without a
                                // count, but still take the progress step at the end of the loop.
                                if (this.currentRecipient == string.Empty || this.currentFileName == string.Empty)
                                {
                                    goto progressStep;
                                }
                                // The same per-line setup as in the daily loop. Here an invalid Cc
                                // is also written to the log before the run stops.
                                MailSender mailSender = new MailSender();
                                string cc = this.ccTextBox.Text;
                                if (this.ccTextBox.Text != string.Empty && !Regex.Match(this.ccTextBox.Text, ResourceStrings.Get(1504828106)).Success)
                                {
                                    this.ShowProgressText(this.ccTextBox.Text + ResourceStrings.Get(1504828037));
                                    this.WriteLog(this.ccTextBox.Text + ResourceStrings.Get(1504828037));
                                    this.ccTextBox.Text = string.Empty;
                                    return;
                                }
                                string subject = this.subjectTextBox.Text;
                                this.WriteLog(ResourceStrings.Get(1504829123));
                                string body = this.bodyTextBox.Text;
                                string result = string.Empty;
                                mailSender.SetRecipient(this.currentRecipient);
                                mailSender.SetFromAddress(MailSettings.GetFromAddress());
                                mailSender.SetSmtpHost(MailSettings.GetSmtpHost());
                                mailSender.SetUserName(MailSettings.GetUserName());
                                mailSender.SetPassword(MailSettings.GetPassword());
                                mailSender.SetEnableSsl(MailSettings.GetEnableSsl());
                                mailSender.SetSmtpPort((MailSettings.GetSmtpPort() <= 0) ? 25 : MailSettings.GetSmtpPort());
                                string[] attachments = new string[1];
                                bool found = false;
                                // The folder tree is searched again for every line. Unlike the
                                // daily loop, this loop stops at its first match.
                                string[] files2 = Directory.GetFiles(this.folderTextBox.Text, ResourceStrings.Get(1504827604), System.IO.SearchOption.AllDirectories);
                                for (int i = 0; i < files2.Length; i++)
                                {
                                    string namePattern = Path.GetFileNameWithoutExtension(this.currentFileName);
                                    if (batchMode)
                                    {
                                        subject = namePattern;
                                    }
                                    if (MailSettings.UseFullFileName())
                                    {
                                        namePattern = ResourceStrings.Get(1504834510) + namePattern;
                                    }
                                    else if (namePattern.IndexOf(ResourceStrings.Get(1504827608)) > 0)
                                    {
                                        namePattern = ResourceStrings.Get(1504834510) + namePattern.Substring(0, namePattern.IndexOf(ResourceStrings.Get(1504827608))) + ResourceStrings.Get(1504827608);
                                    }
                                    else
                                    {
                                        namePattern = ResourceStrings.Get(1504834510) + namePattern;
                                    }
                                    this.WriteLog(ResourceStrings.Get(1504829149) + namePattern);
                                    // An exact name match wins. In interactive mode it is attached
                                    // as it is. In batch mode without an archive path it is noted
                                    // in the report. In batch mode with an archive path it is
                                    // copied, waited for and deleted at the source. Each of these
                                    // paths leaves the loop.
                                    if (Path.GetFileName(files2[i].ToString().Replace(ResourceStrings.Get(1504827616), string.Empty)) == this.currentFileName.ToString())
                                    {
                                        this.WriteLog(ResourceStrings.Get(1504829168));
                                        found = true;
                                        attachments = new string[]
                                        {
                                            files2[i]
                                        };
                                        if (!batchMode)
                                        {
                                            break;
                                        }
                                        // Batch mode with an empty archive path records a report
                                        // entry for the match and skips archiving.
                                        if (archivePath == string.Empty)
                                        {
                                            if (report == string.Empty)
                                            {
                                                report += ResourceStrings.Get(1504827638);
                                            }
                                            report = string.Concat(new string[]
                                            {
                                                report,
                                                this.currentRecipient,
                                                ResourceStrings.Get(1504834412),
                                                this.currentFileName,
                                                ResourceStrings.Get(1504827531),
                                                DateTime.Now.ToLongTimeString(),
                                                Environment.NewLine
                                            });
                                            this.statusLabel.Text = ResourceStrings.Get(1504827574);
                                            this.WriteLog(this.statusLabel.Text);
                                            this.ShowProgressText(this.statusLabel.Text);
                                            break;
                                        }
                                        // The archive copy overwrites any file of the same name. A
                                        // failed delete is logged with the exception, and the copy
                                        // is still attached.
                                        File.Copy(files2[i], archivePath + ResourceStrings.Get(1504834510) + this.currentFileName, true);
                                        FileHelper2.WaitForFile(archivePath + ResourceStrings.Get(1504834510) + this.currentFileName);
                                        this.WriteLog(ResourceStrings.Get(1504829068));
                                        status = files2[i];
                                        try
                                        {
                                            attachments = new string[]
                                            {
                                                archivePath + ResourceStrings.Get(1504834510) + this.currentFileName
                                            };
                                            File.Delete(status);
                                            this.WriteLog(ResourceStrings.Get(1504829074) + archivePath + ResourceStrings.Get(1504834510) + this.currentFileName);
                                            this.WriteLog(ResourceStrings.Get(1504829114) + status);
                                            break;
                                        }
                                        catch (Exception ex)
                                        {
                                            this.WriteLog(ResourceStrings.Get(1504828771) + ex.ToString());
                                            break;
                                        }
                                    }
                                    // Reached only when this file was not an exact match. A file
                                    // whose path contains the pattern is taken. Batch mode then
                                    // archives it under the CSV's file name, not under the matched
                                    // file's own name.
                                    if (files2[i].Contains(namePattern))
                                    {
                                        found = true;
                                        attachments = new string[]
                                        {
                                            files2[i]
                                        };
                                        // Interactive mode attaches the match as it is. Only batch
                                        // mode copies it to the archive folder and deletes the
                                        // source.
                                        if (!batchMode)
                                        {
                                            break;
                                        }
                                        File.Copy(files2[i], archivePath + ResourceStrings.Get(1504834510) + this.currentFileName, true);
                                        FileHelper2.WaitForFile(archivePath + ResourceStrings.Get(1504834510) + this.currentFileName);
                                        status = files2[i];
                                        this.WriteLog(ResourceStrings.Get(1504828695));
                                        try
                                        {
                                            attachments = new string[]
                                            {
                                                archivePath + ResourceStrings.Get(1504834510) + this.currentFileName
                                            };
                                            File.Delete(status);
                                            this.WriteLog(ResourceStrings.Get(1504828729) + status);
                                            break;
                                        }
                                        catch (Exception)
                                        {
                                            break;
                                        }
                                    }
                                }
                                this.ShowProgressText(ResourceStrings.Get(1504829270));
                                Application.DoEvents();
                                this.WriteLog(ResourceStrings.Get(1504828908));
                                // Batch mode again swaps in the default Cc and subject and the
                                // signature or default body before sending.
                                if (found)
                                {
                                    if (batchMode)
                                    {
                                        this.WriteLog(ResourceStrings.Get(1504828914));
                                        cc = MailSettings.GetDefaultCc();
                                        subject = MailSettings.GetDefaultSubject();
                                        body = ObjectHelper.IsEmpty(signatureStr) ? MailSettings.GetDefaultBody() : signatureStr;
                                    }
                                    this.WriteLog(ResourceStrings.Get(1504828800));
                                    mailSender.SendMailWithAttachments(this.currentRecipient, cc, string.Empty, subject, body, true, attachments, out result);
                                }
                                else
                                {
                                    result = ResourceStrings.Get(1504829283);
                                }
                                // Success adds a sent report entry, shows the recipient and time,
                                // counts the line, and retries the source delete. An error from
                                // that delete is ignored.
                                if (result == ResourceStrings.Get(1504827722))
                                {
                                    this.WriteLog(ResourceStrings.Get(1504827722));
                                    string sentTime = DateTime.Now.ToLongTimeString();
                                    if (report == string.Empty)
                                    {
                                        report += ResourceStrings.Get(1504827638);
                                    }
                                    report = string.Concat(new string[]
                                    {
                                        report,
                                        this.currentRecipient,
                                        ResourceStrings.Get(1504834412),
                                        this.currentFileName,
                                        ResourceStrings.Get(1504829187),
                                        DateTime.Now.ToLongTimeString(),
                                        Environment.NewLine
                                    });
                                    this.statusLabel.Text = ResourceStrings.Get(1504829208) + result + ResourceStrings.Get(1504829227) + this.currentRecipient + ResourceStrings.Get(1504829246) + sentTime;
                                    this.ShowProgressText(this.statusLabel.Text);
                                    this.sentCount++;
                                    try
                                    {
                                        File.Delete(status);
                                        this.WriteLog(ResourceStrings.Get(1504828818) + status);
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                                else
                                {
                                    string failedTime = DateTime.Now.ToLongTimeString();
                                    if (report == string.Empty)
                                    {
                                        report += ResourceStrings.Get(1504827638);
                                    }
                                    report = string.Concat(new string[]
                                    {
                                        report,
                                        this.currentRecipient,
                                        ResourceStrings.Get(1504834412),
                                        this.currentFileName,
                                        ResourceStrings.Get(1504829379),
                                        result,
                                        ResourceStrings.Get(1504829397),
                                        DateTime.Now.ToLongTimeString(),
                                        Environment.NewLine
                                    });
                                    this.statusLabel.Text = ResourceStrings.Get(1504829406) + this.currentRecipient + ResourceStrings.Get(1504829246) + failedTime;
                                    this.ShowProgressText(this.statusLabel.Text);
                                    this.failedCount++;
                                    this.WriteLog(this.statusLabel.Text);
                                }
                            }
                            catch (Exception)
                            {
                                // An exception in any step of the line counts as failed, with an
                                // error entry. The loop then goes on to the progress step.
                                string errorTime = DateTime.Now.ToLongTimeString();
                                if (report == string.Empty)
                                {
                                    report += ResourceStrings.Get(1504827638);
                                }
                                report = string.Concat(new string[]
                                {
                                    report,
                                    this.currentRecipient,
                                    ResourceStrings.Get(1504834412),
                                    this.currentFileName,
                                    ResourceStrings.Get(1504829431),
                                    DateTime.Now.ToLongTimeString(),
                                    Environment.NewLine
                                });
                                this.statusLabel.Text = ResourceStrings.Get(1504829406) + this.currentRecipient + ResourceStrings.Get(1504829246) + errorTime;
                                this.WriteLog(this.statusLabel.Text);
                                this.ShowProgressText(this.statusLabel.Text);
                                this.failedCount++;
                                this.WriteLog(ResourceStrings.Get(1504828484) + this.statusLabel.Text);
                            }
                            // Every line reaches this step, whether skipped, sent, failed or
                            // thrown, so the bar advances exactly once per CSV line.
                            progressStep:
                            this.progressBar.Visible = true;
                            // When the bar is already at totalLines, Value is kept there instead
                            // of going up. Setting Value above Maximum would throw
                            // ArgumentOutOfRangeException.
                            if (this.progressBar.Value == this.totalLines)
                            {
                                this.progressBar.Value = this.totalLines;
                            }
                            else
                            {
                                this.progressBar.Value = this.progressBar.Value + 1;
                            }
                            this.WriteLog(ResourceStrings.Get(1504828489));
                            // The report is written only when the bar reaches totalLines. For a
                            // three-line CSV this happens after the third line. Blank lines count
                            // in totalLines and are read here as well, so the two counts match.
                            if (this.progressBar.Value == this.totalLines)
                            {
                                this.WriteLog(ResourceStrings.Get(1504828504));
                                string reportPath = this.folderTextBox.Text.ToString() + ResourceStrings.Get(1504829337);
                                this.statusLabel.Visible = true;
                                this.statusLabel.Text = ResourceStrings.Get(1504829361) + reportPath;
                                Application.DoEvents();
                                this.ShowProgressText(ResourceStrings.Get(1504829007));
                                this.sentLabel.Visible = true;
                                this.sentLabel.Text = ResourceStrings.Get(1504829031) + this.sentCount;
                                Application.DoEvents();
                                this.failedLabel.Visible = true;
                                this.failedLabel.Text = ResourceStrings.Get(1504829041) + this.failedCount;
                                Application.DoEvents();
                                try
                                {
                                    this.WriteLog(ResourceStrings.Get(1504828527));
                                    TextWriter writer = new StreamWriter(reportPath, false);
                                    writer.WriteLine(report);
                                    writer.Close();
                                    writer = null;
                                    // The break leaves the line loop once the report is saved.
                                    // Because the count equals the number of lines read, this is
                                    // the last line anyway.
                                    break;
                                }
                                catch (Exception)
                                {
                                    this.ShowProgressText(ResourceStrings.Get(1504828941));
                                    this.WriteLog(ResourceStrings.Get(1504828542));
                                    return;
                                }
                            }

                            this.WriteLog(ResourceStrings.Get(1504828440));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors outside the per-line handlers are logged in full. The report link is
                // hidden and the message is shown, which ends the run without totals.
                this.WriteLog(ResourceStrings.Get(1504828463) + ex.ToString());
                this.statusLabel.Visible = false;
                MessageBox.Show(ex.Message, ResourceStrings.Get(1504837196), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

    }

    /// <summary>
    /// Saves the current inputs through MailSettings, closes this form, and opens MailSenderForm as
    /// a modal dialog. The handler does not return until that dialog is closed.
    /// </summary>
    void OkButton_Click(object sender, EventArgs e)
    {
        MailSettings.SetCsvPath(this.csvTextBox.Text);
        MailSettings.SetFolderPath(this.folderTextBox.Text);
        MailSettings.SetCc(this.ccTextBox.Text);
        MailSettings.SetSubject(this.subjectTextBox.Text);
        MailSettings.SetBody(this.bodyTextBox.Text);
        this.Close();
        MailSenderForm mailSenderForm = new MailSenderForm();
        mailSenderForm.ShowDialog();
    }

    void CloseButton_Click(object sender, EventArgs e)
    {
        this.Close();
    }

    /// <summary>
    /// Clears any text painted on the bar, then opens the settings dialog modally. Settings changed
    /// there take effect on the next run, because ProcessFiles reads MailSettings each time.
    /// </summary>
    void SettingsButton_Click(object sender, EventArgs e)
    {
        this.progressBar.Refresh();
        this.progressBar.CreateGraphics().DrawString(string.Empty, new Font(ResourceStrings.Get(1504835544), 8.25f, FontStyle.Regular), Brushes.Black, new PointF((float)(this.progressBar.Width / 3 - 10), (float)(this.progressBar.Height / 2 - 7)));
        SettingsForm settingsForm = new SettingsForm();
        settingsForm.ShowDialog();
    }

    /// <summary>
    /// Opens the report written by the last run, using the same path built in the send loops.
    /// Process.Start hands the path to the shell, so a missing report raises an exception here.
    /// </summary>
    void StatusLabel_Click(object sender, EventArgs e)
    {
        string fileName = this.folderTextBox.Text.ToString() + ResourceStrings.Get(1504829337);
        Process.Start(fileName);
    }

    /// <summary>
    /// Shows status text without a separate label. The text is set on the bar and painted over it,
    /// and it is also set as the bar's tooltip so it can still be read after a repaint.
    /// </summary>
    private void ShowProgressText(string text)
    {
        this.progressBar.Visible = true;
        this.progressBar.Text = text;
        // The empty draw after Refresh paints nothing. The second draw writes the text at x =
        // Width / 3 - 10 and y = Height / 2 - 7, using integer division. For the 509 by 30 bar
        // this gives (159, 8).
        this.progressBar.Refresh();
        this.progressBar.CreateGraphics().DrawString(string.Empty, new Font(ResourceStrings.Get(1504835544), 8.25f, FontStyle.Regular), Brushes.Black, new PointF((float)(this.progressBar.Width / 3 - 10), (float)(this.progressBar.Height / 2 - 7)));
        // Text painted through CreateGraphics is not kept by the control, so the next repaint of
        // the bar erases it. The tooltip keeps the last text.
        this.progressBar.CreateGraphics().DrawString(text, new Font(ResourceStrings.Get(1504835544), 8.25f, FontStyle.Regular), Brushes.Black, new PointF((float)(this.progressBar.Width / 3 - 10), (float)(this.progressBar.Height / 2 - 7)));
        this.toolTip.SetToolTip(this.progressBar, text);
        // Lets the form repaint and handle input between steps, because the send loops run on the
        // same thread as the controls.
        Application.DoEvents();
    }

    /// <summary>
    /// Sends through the Outlook object model instead of SMTP. For each CSV line, every file in the
    /// folder tree whose path contains the name pattern is sent as its own mail. The subject comes
    /// from the subject box, and the body is the signature HTML in batch mode or the body box
    /// otherwise. The report holds only the status of the last line handled, plus two fixed
    /// resource lines.
    /// </summary>
    private void SendWithOutlook(bool batchMode, string csvPath, string folderPath, string archivePath)
    {
        string status = string.Empty;
        string signatureStr = string.Empty; // Html content of signature file
        // The same signature lookup as in ProcessFiles. Here the signature is the whole HTML body
        // in batch mode, so an empty signature sends an empty body.
        if (batchMode)
        {
            string signatureText = ObjectHelper.ToSafeString(ConfigurationManager.AppSettings[ResourceStrings.Get(1504827777)]);
            WriteLog(ResourceStrings.Get(1504827805) + signatureText);
            if (!ObjectHelper.IsEmpty(signatureText) && File.Exists(signatureText))
            {
                signatureStr = File.ReadAllText(signatureText); // Store HTML content of signature file
            }
        }
        try
        {
            // Counts the CSV lines onto totalLines for the progress bar. A missing file throws,
            // which the outer catch shows as a message box.
            using (StreamReader streamReader = new StreamReader(this.csvTextBox.Text))
            {
                while (streamReader.ReadLine() != null)
                {
                    this.totalLines++;
                }
            }
            string input = File.ReadAllText(this.csvTextBox.Text);
            using (StringReader stringReader = new StringReader(input))
            {
                this.progressBar.Minimum = 0;
                this.progressBar.Maximum = this.totalLines;
                this.progressBar.Value = 0;
                MailSettings.GetFromAddress();
                string value;
                while ((value = stringReader.ReadLine()) != null)
                {
                    try
                    {
                        char[] separator = new char[]
                        {
                            ','
                        };
                        // Split as in the SMTP paths. A line with fewer than two fields throws and
                        // counts as failed.
                        string[] array = value.Split(separator);
                        this.currentRecipient = array[0];
                        this.currentFileName = array[1];
                        string[] files;
                        string item;
                        // Unlike the SMTP paths, there is no exact-name match here. Only the
                        // pattern built below is used, so a name that contains the pattern of
                        // another file also matches.
                        files = Directory.GetFiles(this.folderTextBox.Text, ResourceStrings.Get(1504827604), System.IO.SearchOption.AllDirectories);
                        item = string.Empty;
                        for (int i = 0; i < files.Length; i++)
                        {
                            // The pattern is rebuilt for every listed file with the same rules as
                            // the SMTP loops: the full name with UseFullFileName, otherwise cut
                            // just after a marker found after the first character.
                            item = Path.GetFileNameWithoutExtension(this.currentFileName);
                            if (MailSettings.UseFullFileName())
                            {
                                item = ResourceStrings.Get(1504834510) + item;
                            }
                            else if (item.IndexOf(ResourceStrings.Get(1504827608)) > 0)
                            {
                                item = ResourceStrings.Get(1504834510) + item.Substring(0, item.IndexOf(ResourceStrings.Get(1504827608))) + ResourceStrings.Get(1504827608);
                            }
                            else
                            {
                                item = ResourceStrings.Get(1504834510) + item;
                            }
                            // There is no break after a match, so one CSV line can produce several
                            // mails and add several to sentCount.
                            if (files[i].Contains(item))
                            {
                                string attachment;
                                attachment = files[i];
                                this.ShowProgressText(ResourceStrings.Get(1504829270));
                                // A new Outlook application object is created for each matched
                                // file, and the local references are set to null after the send.
                                Outlook.Application outputDocument = new Outlook.Application();
                                Outlook.MailItem Mail = (Outlook.MailItem)((Outlook._Application)outputDocument).CreateItem(
                                    Outlook.OlItemType.olMailItem);
                                if (batchMode)
                                {
                                    Mail.HTMLBody = signatureStr;
                                }
                                else
                                {
                                    Mail.HTMLBody = this.bodyTextBox.Text;
                                }
                                // The value 1 is Outlook's olByValue, so the file's content is
                                // embedded in the mail. The next argument places the attachment at
                                // position 1.
                                int source = 1;
                                Mail.Attachments.Add(attachment, source, 1, string.Empty);
                                Mail.Subject = this.subjectTextBox.Text;
                                Outlook.Recipients recipients = Mail.Recipients;
                                Outlook.Recipient recipient = recipients.Add(this.currentRecipient);
                                Mail.CC = this.ccTextBox.Text;
                                // The recipient is resolved against Outlook's address lists before
                                // Send. If the send throws, the rest of the line is skipped and
                                // the line counts as failed.
                                recipient.Resolve();
                                ((Outlook._MailItem)Mail).Send();
                                recipient = null;
                                recipients = null;
                                Mail = null;
                                outputDocument = null;
                                this.sentLabel.Visible = true;
                                this.statusLabel.Text = ResourceStrings.Get(1504828478) + this.currentRecipient;
                                // status is overwritten for each mail sent or each line failed, so
                                // the report keeps only the most recent entry.
                                status = ResourceStrings.Get(1504828630) + this.currentRecipient + ResourceStrings.Get(1504828648) + this.currentFileName + Environment.NewLine;
                                this.ShowProgressText(this.statusLabel.Text);
                                this.sentCount++;
                                this.ShowProgressText(this.statusLabel.Text ?? string.Empty);
                                this.WriteLog(ResourceStrings.Get(1504828665));
                                // After sending in batch mode, the source is copied into the
                                // archive folder with overwrite, waited for, and deleted. Errors
                                // during this are ignored, and the mail has already been sent by
                                // then.
                                if (batchMode)
                                {
                                    try
                                    {
                                        File.Copy(files[i], archivePath + ResourceStrings.Get(1504834510) + this.currentFileName, true);
                                        FileHelper2.WaitForFile(archivePath + ResourceStrings.Get(1504834510) + this.currentFileName);
                                        File.Delete(files[i]);
                                        this.WriteLog(ResourceStrings.Get(1504828591) + files[i]);
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception for the line counts as failed, and status is replaced with
                        // the failure text and the exception message.
                        this.failedCount++;
                        status = ResourceStrings.Get(1504822110) + this.currentRecipient + ResourceStrings.Get(1504828648) + this.currentFileName + Environment.NewLine + ex.Message;
                    }
                    this.progressBar.Visible = true;
                    // The same capped progress step as in ProcessFiles. Value never goes above
                    // totalLines, so the bar cannot throw.
                    if (this.progressBar.Value == this.totalLines)
                    {
                        this.progressBar.Value = this.totalLines;
                    }
                    else
                    {
                        this.progressBar.Value = this.progressBar.Value + 1;
                    }
                    // The totals and the report are written only once the bar reaches totalLines,
                    // which happens on the CSV's last line.
                    if (this.progressBar.Value != this.totalLines)
                    {
                        continue;
                    }
                    string reportPath = this.folderTextBox.Text.ToString() + ResourceStrings.Get(1504829337);
                    this.statusLabel.Visible = true;
                    this.statusLabel.Text = ResourceStrings.Get(1504829361) + reportPath;
                    Application.DoEvents();
                    this.ShowProgressText(ResourceStrings.Get(1504822132));
                    this.sentLabel.Visible = true;
                    this.sentLabel.Text = ResourceStrings.Get(1504829031) + this.sentCount;
                    Application.DoEvents();
                    this.failedLabel.Visible = true;
                    this.failedLabel.Text = ResourceStrings.Get(1504829041) + this.failedCount;
                    Application.DoEvents();
                    // The report is overwritten, not appended. It holds two resource lines and the
                    // last status.
                    TextWriter textWriter = new StreamWriter(this.folderTextBox.Text.ToString() + ResourceStrings.Get(1504829337), false);
                    textWriter.WriteLine(ResourceStrings.Get(1504822052));
                    textWriter.WriteLine(ResourceStrings.Get(1504822064) + status);
                    textWriter.Close();
                    textWriter = null;
                }
            }
        }
        catch (Exception ex)
        {
            // Any error outside the per-line handler, such as a missing CSV or folder, is shown in
            // a plain message box. No totals or report are written.
            MessageBox.Show(ex.Message);
        }
    }

    void BodyLabel_Click(object sender, EventArgs e)
    {
    }

    void SubjectLabel_Click(object sender, EventArgs e)
    {
    }

    void CcLabel_Click(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Disposes the component container, which owns the tooltip, along with the form's resources.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Creates the two group boxes with their text boxes and buttons, the progress bar, the OK and
    /// Close buttons and the three result labels. It sets their names and captions from
    /// ResourceStrings and wires the click, enter and load handlers above. Layout is suspended
    /// while the controls are added and resumed at the end. The tooltip is created in the
    /// components container so Dispose releases it.
    /// </summary>
    void InitializeComponent()
    {
        this.components = new Container();
        ComponentResourceManager resources = new ComponentResourceManager(typeof(AttachmentMailerForm));
        this.inputGroupBox = new GroupBox();
        this.settingsButton = new Button();
        this.browseCsvButton = new Button();
        this.browseFolderButton = new Button();
        this.folderTextBox = new TextBox();
        this.folderLabel = new Label();
        this.csvTextBox = new TextBox();
        this.csvLabel = new Label();
        this.mailGroupBox = new GroupBox();
        this.bodyTextBox = new TextBox();
        this.bodyLabel = new Label();
        this.subjectLabel = new Label();
        this.subjectTextBox = new TextBox();
        this.ccTextBox = new TextBox();
        this.ccLabel = new Label();
        this.progressBar = new ProgressBar();
        this.okButton = new Button();
        this.closeButton = new Button();
        this.statusLabel = new Label();
        this.sentLabel = new Label();
        this.failedLabel = new Label();
        this.toolTip = new ToolTip(this.components);
        this.inputGroupBox.SuspendLayout();
        this.mailGroupBox.SuspendLayout();
        this.SuspendLayout();
        this.inputGroupBox.Controls.Add(this.settingsButton);
        this.inputGroupBox.Controls.Add(this.browseCsvButton);
        this.inputGroupBox.Controls.Add(this.browseFolderButton);
        this.inputGroupBox.Controls.Add(this.folderTextBox);
        this.inputGroupBox.Controls.Add(this.folderLabel);
        this.inputGroupBox.Controls.Add(this.csvTextBox);
        this.inputGroupBox.Controls.Add(this.csvLabel);
        this.inputGroupBox.Location = new Point(8, 8);
        this.inputGroupBox.Name = ResourceStrings.Get(1504826121);
        this.inputGroupBox.Size = new Size(672, 93);
        this.inputGroupBox.TabIndex = 0;
        this.inputGroupBox.TabStop = false;
        this.inputGroupBox.Text = ResourceStrings.Get(1504826148);
        this.inputGroupBox.Enter += new EventHandler(this.InputGroupBox_Enter);
        this.settingsButton.BackColor = SystemColors.GradientActiveCaption;
        this.settingsButton.FlatAppearance.BorderColor = Color.SteelBlue;
        this.settingsButton.FlatAppearance.MouseOverBackColor = Color.NavajoWhite;
        this.settingsButton.FlatStyle = FlatStyle.Flat;
        this.settingsButton.Font = new Font(ResourceStrings.Get(1504835544), 11f, FontStyle.Bold, GraphicsUnit.Pixel, 0);
        this.settingsButton.ForeColor = SystemColors.ActiveCaptionText;
        this.settingsButton.Location = new Point(531, 33);
        this.settingsButton.Name = ResourceStrings.Get(1504813456);
        this.settingsButton.Size = new Size(122, 36);
        this.settingsButton.TabIndex = 6;
        this.settingsButton.Text = ResourceStrings.Get(1504813473);
        this.settingsButton.UseVisualStyleBackColor = false;
        this.settingsButton.Click += new EventHandler(this.SettingsButton_Click);
        this.browseCsvButton.BackColor = SystemColors.GradientActiveCaption;
        this.browseCsvButton.FlatAppearance.BorderColor = Color.SteelBlue;
        this.browseCsvButton.FlatAppearance.MouseOverBackColor = Color.NavajoWhite;
        this.browseCsvButton.FlatStyle = FlatStyle.Flat;
        this.browseCsvButton.Font = new Font(ResourceStrings.Get(1504835544), 11f, FontStyle.Bold, GraphicsUnit.Pixel, 0);
        this.browseCsvButton.ForeColor = SystemColors.ActiveCaptionText;
        this.browseCsvButton.Location = new Point(371, 17);
        this.browseCsvButton.Name = ResourceStrings.Get(1504813502);
        this.browseCsvButton.Size = new Size(75, 23);
        this.browseCsvButton.TabIndex = 5;
        this.browseCsvButton.Text = ResourceStrings.Get(1504826328);
        this.browseCsvButton.UseVisualStyleBackColor = false;
        this.browseCsvButton.Click += new EventHandler(this.BrowseCsvButton_Click);
        this.browseFolderButton.BackColor = SystemColors.GradientActiveCaption;
        this.browseFolderButton.FlatAppearance.BorderColor = Color.SteelBlue;
        this.browseFolderButton.FlatAppearance.MouseOverBackColor = Color.NavajoWhite;
        this.browseFolderButton.FlatStyle = FlatStyle.Flat;
        this.browseFolderButton.Font = new Font(ResourceStrings.Get(1504835544), 11f, FontStyle.Bold, GraphicsUnit.Pixel, 0);
        this.browseFolderButton.ForeColor = SystemColors.ActiveCaptionText;
        this.browseFolderButton.Location = new Point(371, 46);
        this.browseFolderButton.Name = ResourceStrings.Get(1504813135);
        this.browseFolderButton.Size = new Size(75, 23);
        this.browseFolderButton.TabIndex = 4;
        this.browseFolderButton.Text = ResourceStrings.Get(1504826328);
        this.browseFolderButton.UseVisualStyleBackColor = false;
        this.browseFolderButton.Click += new EventHandler(this.BrowseFolderButton_Click);
        this.folderTextBox.Location = new Point(169, 50);
        this.folderTextBox.Name = ResourceStrings.Get(1504813151);
        this.folderTextBox.Size = new Size(176, 20);
        this.folderTextBox.TabIndex = 3;
        this.folderLabel.AutoSize = true;
        this.folderLabel.Location = new Point(27, 50);
        this.folderLabel.Name = ResourceStrings.Get(1504826658);
        this.folderLabel.Size = new Size(89, 13);
        this.folderLabel.TabIndex = 2;
        this.folderLabel.Text = ResourceStrings.Get(1504813163);
        this.csvTextBox.Location = new Point(169, 20);
        this.csvTextBox.Name = ResourceStrings.Get(1504813057);
        this.csvTextBox.Size = new Size(176, 20);
        this.csvTextBox.TabIndex = 1;
        this.csvLabel.AutoSize = true;
        this.csvLabel.Location = new Point(27, 23);
        this.csvLabel.Name = ResourceStrings.Get(1504825473);
        this.csvLabel.Size = new Size(90, 13);
        this.csvLabel.TabIndex = 0;
        this.csvLabel.Text = ResourceStrings.Get(1504813086);
        this.mailGroupBox.Controls.Add(this.bodyTextBox);
        this.mailGroupBox.Controls.Add(this.bodyLabel);
        this.mailGroupBox.Controls.Add(this.subjectLabel);
        this.mailGroupBox.Controls.Add(this.subjectTextBox);
        this.mailGroupBox.Controls.Add(this.ccTextBox);
        this.mailGroupBox.Controls.Add(this.ccLabel);
        this.mailGroupBox.Location = new Point(6, 110);
        this.mailGroupBox.Name = ResourceStrings.Get(1504824241);
        this.mailGroupBox.Size = new Size(672, 134);
        this.mailGroupBox.TabIndex = 1;
        this.mailGroupBox.TabStop = false;
        this.mailGroupBox.Text = ResourceStrings.Get(1504813110);
        this.mailGroupBox.Enter += new EventHandler(this.MailGroupBox_Enter);
        this.bodyTextBox.Location = new Point(127, 81);
        this.bodyTextBox.Multiline = true;
        this.bodyTextBox.Name = ResourceStrings.Get(1504813274);
        this.bodyTextBox.Size = new Size(301, 46);
        this.bodyTextBox.TabIndex = 4;
        this.bodyLabel.AutoSize = true;
        this.bodyLabel.Location = new Point(29, 81);
        this.bodyLabel.Name = ResourceStrings.Get(1504826929);
        this.bodyLabel.Size = new Size(56, 13);
        this.bodyLabel.TabIndex = 3;
        this.bodyLabel.Text = ResourceStrings.Get(1504813291);
        this.bodyLabel.Click += new EventHandler(this.BodyLabel_Click);
        this.subjectLabel.AutoSize = true;
        this.subjectLabel.Location = new Point(29, 54);
        this.subjectLabel.Name = ResourceStrings.Get(1504827219);
        this.subjectLabel.Size = new Size(49, 13);
        this.subjectLabel.TabIndex = 2;
        this.subjectLabel.Text = ResourceStrings.Get(1504813307);
        this.subjectLabel.Click += new EventHandler(this.SubjectLabel_Click);
        this.subjectTextBox.Location = new Point(127, 54);
        this.subjectTextBox.Name = ResourceStrings.Get(1504826543);
        this.subjectTextBox.Size = new Size(301, 20);
        this.subjectTextBox.TabIndex = 1;
        this.subjectTextBox.TabStop = false;
        this.ccTextBox.Location = new Point(127, 26);
        this.ccTextBox.Name = ResourceStrings.Get(1504813195);
        this.ccTextBox.Size = new Size(301, 20);
        this.ccTextBox.TabIndex = 0;
        this.ccTextBox.TabStop = false;
        this.ccLabel.AutoSize = true;
        this.ccLabel.Location = new Point(29, 26);
        this.ccLabel.Name = ResourceStrings.Get(1504825568);
        this.ccLabel.Size = new Size(26, 13);
        this.ccLabel.TabIndex = 0;
        this.ccLabel.Text = ResourceStrings.Get(1504813215);
        this.ccLabel.Click += new EventHandler(this.CcLabel_Click);
        this.progressBar.Location = new Point(6, 249);
        this.progressBar.Name = ResourceStrings.Get(1504821855);
        this.progressBar.Size = new Size(509, 30);
        this.progressBar.TabIndex = 2;
        this.okButton.BackColor = SystemColors.GradientActiveCaption;
        this.okButton.FlatAppearance.BorderColor = Color.SteelBlue;
        this.okButton.FlatAppearance.MouseOverBackColor = Color.NavajoWhite;
        this.okButton.FlatStyle = FlatStyle.Flat;
        this.okButton.Font = new Font(ResourceStrings.Get(1504835544), 11f, FontStyle.Bold, GraphicsUnit.Pixel, 0);
        this.okButton.ForeColor = SystemColors.ActiveCaptionText;
        this.okButton.Location = new Point(521, 249);
        this.okButton.Name = ResourceStrings.Get(1504813218);
        this.okButton.Size = new Size(75, 30);
        this.okButton.TabIndex = 3;
        this.okButton.Text = ResourceStrings.Get(1504813232);
        this.okButton.UseVisualStyleBackColor = false;
        this.okButton.Click += new EventHandler(this.OkButton_Click);
        this.closeButton.BackColor = SystemColors.GradientActiveCaption;
        this.closeButton.FlatAppearance.BorderColor = Color.SteelBlue;
        this.closeButton.FlatAppearance.MouseOverBackColor = Color.NavajoWhite;
        this.closeButton.FlatStyle = FlatStyle.Flat;
        this.closeButton.Font = new Font(ResourceStrings.Get(1504835544), 11f, FontStyle.Bold, GraphicsUnit.Pixel, 0);
        this.closeButton.ForeColor = SystemColors.ActiveCaptionText;
        this.closeButton.Location = new Point(603, 249);
        this.closeButton.Name = ResourceStrings.Get(1504827978);
        this.closeButton.Size = new Size(75, 30);
        this.closeButton.TabIndex = 4;
        this.closeButton.Text = ResourceStrings.Get(1504827272);
        this.closeButton.UseVisualStyleBackColor = false;
        this.closeButton.Click += new EventHandler(this.CloseButton_Click);
        this.statusLabel.AutoSize = true;
        this.statusLabel.ForeColor = Color.CornflowerBlue;
        this.statusLabel.Location = new Point(13, 291);
        this.statusLabel.Name = ResourceStrings.Get(1504821799);
        this.statusLabel.Size = new Size(45, 13);
        this.statusLabel.TabIndex = 5;
        this.statusLabel.Text = ResourceStrings.Get(1504821807);
        this.statusLabel.Click += new EventHandler(this.StatusLabel_Click);
        this.sentLabel.AutoSize = true;
        this.sentLabel.ForeColor = Color.Green;
        this.sentLabel.Location = new Point(536, 292);
        this.sentLabel.Name = ResourceStrings.Get(1504821967);
        this.sentLabel.Size = new Size(56, 13);
        this.sentLabel.TabIndex = 6;
        this.sentLabel.Text = ResourceStrings.Get(1504821967);
        this.sentLabel.Click += new EventHandler(this.SentLabel_Click);
        this.failedLabel.AutoSize = true;
        this.failedLabel.ForeColor = Color.Red;
        this.failedLabel.Location = new Point(622, 291);
        this.failedLabel.Name = ResourceStrings.Get(1504821823);
        this.failedLabel.Size = new Size(42, 13);
        this.failedLabel.TabIndex = 7;
        this.failedLabel.Text = ResourceStrings.Get(1504821823);
        base.AutoScaleDimensions = new SizeF(6f, 13f);
        base.AutoScaleMode = AutoScaleMode.Font;
        base.ClientSize = new Size(688, 309);
        base.Controls.Add(this.failedLabel);
        base.Controls.Add(this.sentLabel);
        base.Controls.Add(this.statusLabel);
        base.Controls.Add(this.closeButton);
        base.Controls.Add(this.okButton);
        base.Controls.Add(this.progressBar);
        base.Controls.Add(this.mailGroupBox);
        base.Controls.Add(this.inputGroupBox);
        base.Icon = (Icon)resources.GetObject(ResourceStrings.Get(1504835510));
        base.Name = ResourceStrings.Get(1504814916);
        base.SizeGripStyle = SizeGripStyle.Hide;
        base.StartPosition = FormStartPosition.CenterParent;
        this.Text = ResourceStrings.Get(1504814932);
        base.Load += new EventHandler(this.AttachmentMailerForm_Load);
        this.inputGroupBox.ResumeLayout(false);
        this.inputGroupBox.PerformLayout();
        this.mailGroupBox.ResumeLayout(false);
        this.mailGroupBox.PerformLayout();
        base.ResumeLayout(false);
        base.PerformLayout();
    }
}
