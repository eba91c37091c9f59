/*
 * Signs PDF files with a certificate and optionally encrypts them, stamps text and an image on
 * them, and mails the results. QueueSigning picks a single-file or folder mode and sends each PDF
 * through SignFile, CopyAndSignFile, SignFileExtended and then StampAndSign. StampAndSign makes
 * two passes. The first writes a copy with a new signature field and page text to a temporary
 * file, while a second stamper writes the source to the destination with the optional image and
 * encryption. When the image option is off, the temporary file is then signed detached and its
 * bytes replace the destination. The static PendingSourcePath and PendingOutputPath hold the paths
 * of the file being finished, so that SignDirectory's error handler can delete them. A
 * CertificateBundle must be supplied through a constructor before any signing call that reaches
 * the detached-signature step.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.parser;
using iTextSharp.text.pdf.security;

internal sealed class PdfSigner
{
    /// <summary>
    /// Certificate and chain that StampAndSign uses for the CMS signature and for the CN and O text
    /// in the signature appearance; it is null when one of the constructors without a certificate
    /// was used.
    /// </summary>
    CertificateBundle cer;
    XmpMetadata objr;
    /// <summary>
    /// Running record number for the lines in DocPageNoDetails.txt; QueueSigningCore resets it to 0
    /// and SignedFileCount reloads it from that file.
    /// </summary>
    int _counter;
    /// <summary>
    /// In single-file mode this is the PDF to sign; in folder mode it is the folder scanned for
    /// PDFs.
    /// </summary>
    string filelocation = string.Empty;
    /// <summary>
    /// Output file path in single-file mode, or output folder in folder mode, where each signed
    /// file keeps its own name.
    /// </summary>
    string filedestination = string.Empty;

    public PdfSigner(string fl, string fd)
    {
        filelocation = fl;   //digitalfilelocation
        filedestination = fd;  //digitalfiledestination
    }

    public PdfSigner(string fl, string fd, CertificateBundle cer)
    {
        filelocation = fl;   //digitalfilelocation
        filedestination = fd;  //digitalfiledestination
        this.cer = cer;
    }

    public PdfSigner(string fl, string fd, XmpMetadata objr)
    {
        filelocation = fl;   //digitalfilelocation
        filedestination = fd;  //digitalfiledestination
        this.objr = objr;
    }

    public PdfSigner(string fl, string fd, CertificateBundle cer, XmpMetadata objr)
    {
        filelocation = fl;   //digitalfilelocation
        filedestination = fd;  //digitalfiledestination
        this.cer = cer;
        this.objr = objr;
    }

    #region "LOG"

    /// <summary>
    /// Static, so every instance shares it; StampAndSign sets both paths just before the final
    /// signing pass and clears them at its end, so they are non-empty only while a file is being
    /// finished or after that pass threw.
    /// </summary>
    public static string PendingSourcePath = string.Empty;
    public static string PendingOutputPath = string.Empty;

    public void Initialize()
    {
    }

    /// <summary>
    /// Appends a line to the log file if it exists
    /// </summary>
    public void WriteLog(string PagePath, string message)
    {
        // The log line is written only if Log\ReadMe.txt already exists beside the executable, so
        // creating or removing that file turns logging on or off; the file is opened in append
        // mode.
        string p = System.IO.Path.GetDirectoryName(Application.ExecutablePath);
        if (File.Exists(p + @"\\Log\\ReadMe.txt"))
        {
            TextWriter tw = new StreamWriter(p + @"\\Log\\ReadMe.txt", true);
            tw.WriteLine(DateTime.Now.ToString("dd/MM/yyyy : hh:mm tt : ") + message);
            tw.Close();
            tw = null;
        }
    }

    /// <summary>
    /// Signs every PDF file of a folder and mails the result
    /// </summary>
    public void SignDirectory(CertificateBundle certificate, string sourceFolder, string PagePath, string digitalfullfilename, bool append, string keyPassword, string message, string reportPath, bool encryptFile)
    {
        // Takes every file in the folder; only PDFs whose full path does not contain "_all" are
        // signed, but any file at all counts towards the mailing check after the loop.
        string[] Files = Directory.GetFiles(sourceFolder);
        try
        {
            foreach (string file in Files)
            {
                WriteLog(PagePath, "File Exist : ");
                if (Path.GetExtension(file).ToUpper() == ".PDF" && file.ToLower().IndexOf("_all") == -1)
                {
                    string name = Path.GetFileName(file);
                    WriteLog(PagePath, ResourceStrings.Get(1504824994) + name);
                    // The copy in digitalfullfilename becomes the input of a new PdfSigner, and
                    // PagePath\name is its output, so the signed file lands in PagePath.
                    string sourcefile = PagePath + @"\\" + name;
                    string destinationfile = digitalfullfilename + @"\\" + name;
                    // Any earlier copy is deleted first because File.Copy without overwrite throws
                    // when the target exists.
                    if (File.Exists(destinationfile))
                        File.Delete(destinationfile);
                    File.Copy(file, destinationfile);
                    FileHelper2.WaitForFile(destinationfile);
                    PdfSigner cerObj = new PdfSigner(destinationfile, sourcefile, certificate);
                    String SignLocation = string.Empty;
                    String SignReason = string.Empty;
                    // The location and reason shown in the signature stay empty when the matching
                    // hide flags are set.
                    if (!MailSettings.GetHideInspe4())
                        SignLocation = MailSettings.GetTestId();
                    if (!MailSettings.GetHideNfc())
                        SignReason = MailSettings.GetCampTypes();
                    // The mode value is the same resource string that QueueSigningCore checks for
                    // single-file signing, so exactly one file is signed per call, and Approved is
                    // false, so output goes to the given destination.
                    cerObj.QueueSigning(SignReason, string.Empty, SignLocation, DateTime.Now, false, ResourceStrings.Get(1504830471), append, encryptFile, true, keyPassword);

                    WriteLog(PagePath, "Writing completed : " + name + ResourceStrings.Get(1504824660));
                }
            }
            WriteLog(PagePath, "Writing row source data completed ");
            // The batch mailer runs once after all files are processed, and only when the folder
            // held at least one file of any type.
            if (Files.Length > 0)
            {
                WriteLog(PagePath, ResourceStrings.Get(1504824586));
                AttachmentMailerForm mailer = new AttachmentMailerForm();
                mailer.RunBatch(true, message, PagePath, reportPath);
                WriteLog(PagePath, ResourceStrings.Get(1504824624));
            }
            WriteLog(PagePath, "Generate file completed ");
        }
        catch (System.Exception error)
        {
            // clear temp file
            string deletefilepath = PendingSourcePath;
            // One try block covers the whole loop, so the first failure stops the remaining files;
            // the catch deletes the half-written output, sends the error mail through RunSigning,
            // and then deletes the pending source, which is the copy made above.
            string sfile = PendingOutputPath;
            if (sfile != string.Empty)
                File.Delete(sfile);
            RunSigning();
            GC.Collect();
            GC.WaitForPendingFinalizers();
            if (deletefilepath != string.Empty)
                File.Delete(deletefilepath);

            // Both paths are cleared so that a later failure does not delete files from this run.
            PendingSourcePath = string.Empty;
            PendingOutputPath = string.Empty;

            WriteLog(PagePath, "---> " + error.ToString() + " ---> ");
        }
    }

    public void RunSigning()
    {
        try
        {
            String ErrorReason = string.Empty;
            String body = string.Empty;
            // Sends an error notice mail built from MailSettings, with a body taken from the error
            // reason file when that file exists and is not empty.
            String recipient = MailSettings.GetErrorMailRecipient();
            String digitalReasonPath = MailSettings.GetErrorReasonFile();
            if (!ObjectHelper.IsBlank(digitalReasonPath) && File.Exists(digitalReasonPath))
                ErrorReason = File.ReadAllText(digitalReasonPath);

            MailSender mailSender = new MailSender();
            string ccAddress = string.Empty;
            // Uses the default subject when the configured subject is blank.
            String subject = ObjectHelper.IsBlank(MailSettings.GetErrorMailSubject()) ? MailSettings.GetErrorMailDefaultSubject() : MailSettings.GetErrorMailSubject();
            string result = string.Empty;
            mailSender.SetRecipient(recipient);
            mailSender.SetFromAddress(MailSettings.GetSenderEmail());
            mailSender.SetSmtpHost(MailSettings.GetSmtpHost());
            mailSender.SetUserName(MailSettings.GetSmtpUserName());
            mailSender.SetPassword(MailSettings.GetSmtpPassword());
            mailSender.SetEnableSsl(MailSettings.GetEnableSsl());
            // A port of zero or less falls back to 25, the standard SMTP port.
            mailSender.SetSmtpPort(MailSettings.GetSmtpPort() <= 0 ? 25 : MailSettings.GetSmtpPort());
            body = ObjectHelper.IsBlank(ErrorReason) ? MailSettings.GetErrorMailBody() : ErrorReason;
            string attachment = string.Empty;

            // Missing recipient or SMTP credentials only cause a log line here; the send below is
            // still attempted.
            if (recipient == string.Empty || ObjectHelper.ToSafeString(MailSettings.GetSmtpHost()) == string.Empty || ObjectHelper.ToSafeString(MailSettings.GetSmtpUserName()) == string.Empty || ObjectHelper.ToSafeString(MailSettings.GetSmtpPassword()) == string.Empty)
                WriteLog(string.Empty, "ERROR starting at: " + DateTime.Now.ToLongTimeString());

            // The attachment list holds a single empty string, because attachment is never filled
            // in.
            mailSender.SendMailWithAttachments(recipient, ccAddress, string.Empty, subject, body, false, new string[] { attachment }, out result);

            // The result text from SendMailWithAttachments is compared with a resource string to
            // pick the success or failure log line; any exception is caught below and logged with
            // its message.
            if (result == ResourceStrings.Get(1504827722))
                WriteLog(string.Empty, "Completing at: " + DateTime.Now.ToLongTimeString());
            else
                WriteLog(string.Empty, "ERROR ending at: " + DateTime.Now.ToLongTimeString());
        }
        catch (System.Exception error)
        {
            WriteLog(string.Empty, ResourceStrings.Get(1504824336) + DateTime.Now.ToLongTimeString() + ResourceStrings.Get(1504824375) + error.Message);
        }
    }

    #endregion

    #region "Functions"

    /// <summary>
    /// Returns the number of signatures already in the pdf file
    /// </summary>
    /// <param name="filePath"></param>
    /// <returns></returns>
    private int CheckPDF(string filePath)
    {
        // Counts the signature fields that already exist; StampAndSign uses a count above zero to
        // switch to append mode.
        iTextSharp.text.pdf.PdfReader pdfReader = new PdfReader(filePath);
        AcroFields af = pdfReader.AcroFields;
        IList<string> names = af.GetSignatureNames();
        return names.Count;
    }

    /// <summary>
    /// This overload and the next fill in false for appendsign and an empty keyPassword, then
    /// forward to StampAndSign.
    /// </summary>
    private void SignFileExtended(string SignReason, string SignContact, string SignLocation, DateTime SignDate, bool Approved, string sourceFilePath, string tempFilePath, string destinationFilePath, bool append, bool encryptFile, string pagePassword)
    {
        StampAndSign(SignReason, SignContact, SignLocation, SignDate, Approved, sourceFilePath, tempFilePath, destinationFilePath, append, encryptFile, pagePassword, false, string.Empty);
    }

    private void SignFileExtended(string SignReason, string SignContact, string SignLocation, DateTime SignDate, bool Approved, string sourceFilePath, string tempFilePath, string destinationFilePath, bool append, bool encryptFile, string pagePassword, bool appendsign)
    {
        StampAndSign(SignReason, SignContact, SignLocation, SignDate, Approved, sourceFilePath, tempFilePath, destinationFilePath, append, encryptFile, pagePassword, appendsign, string.Empty);
    }

    private void SignFileExtended(string SignReason, string SignContact, string SignLocation, DateTime SignDate, bool Approved, string sourceFilePath, string tempFilePath, string destinationFilePath, bool append, bool encryptFile, string pagePassword, bool appendsign, string keyPassword)
    {
        StampAndSign(SignReason, SignContact, SignLocation, SignDate, Approved, sourceFilePath, tempFilePath, destinationFilePath, append, encryptFile, pagePassword, appendsign, keyPassword);
    }

    /// <summary>
    /// Signs the PDF and stores it
    /// </summary>
    private void StampAndSign(string SignReason, string SignContact, string SignLocation, DateTime SignDate, bool Approved, string sourceFilePath, string tempFilePath, string destinationFilePath, bool append, bool encryptFile, string pagePassword, bool appendsign, string keyPassword)
    {
        // File name without folder or extension; when encryption is on, it is cut down and used as
        // the PDF password.
        string pdfFilePath = System.IO.Path.GetFileNameWithoutExtension(sourceFilePath.ToString());
        bool hasSignatures = false;
        if (CheckPDF(sourceFilePath) > 0)
        {
            hasSignatures = true;
        }

        string NoPageToTrackCompanySign = MailSettings.GetPages();
        char[] charsToTrim = { ',' };
        // Leading and trailing commas are trimmed from the page list setting before it is checked
        // for the marker string.
        NoPageToTrackCompanySign = NoPageToTrackCompanySign.Trim(charsToTrim);
        int noPage = 0;
        // A value that contains the marker string is a list of pages; it is wrapped in the marker
        // at both ends so that each page can later be matched as marker + page + marker, including
        // the first and last entries. Any other value is read as one page number in noPage, which
        // is used only if it lies between 1 and the page count.
        if (NoPageToTrackCompanySign.Contains(ResourceStrings.Get(1504834412)))
        {
            NoPageToTrackCompanySign = ResourceStrings.Get(1504834412) + NoPageToTrackCompanySign + ResourceStrings.Get(1504834412);
        }
        else
        {
            noPage = ObjectHelper.ToInt(NoPageToTrackCompanySign);
            NoPageToTrackCompanySign = noPage.ToString();
        }

        PdfReader reader = new PdfReader(sourceFilePath);
        PdfStamper stamper;
        // When signatures already exist, the stamper opens in append mode so that their signed
        // bytes are left unchanged; otherwise it rewrites the file. Either way it writes to the
        // temporary path.
        if (hasSignatures)
        {
            stamper = new PdfStamper(reader, new FileStream(tempFilePath, FileMode.Create), '\0', hasSignatures);
        }
        else
        {
            stamper = new PdfStamper(reader, new FileStream(tempFilePath, FileMode.Create));
        }
        int pagenumber = reader.NumberOfPages;
        // The size of page 1, with its rotation, is used to place the signature on every page.
        var pageRectange = reader.GetPageSizeWithRotation(1);

        PdfFormField signature = PdfFormField.CreateSignature(stamper.Writer);
        // Setting values are scaled by 72, the number of PDF points per inch. The initial size is
        // replaced by the branches below, which measure Top down from the page height because PDF
        // y coordinates grow upwards.
        Rectangle rect = new Rectangle(MailSettings.GetSignatureX() * 72, MailSettings.GetSignatureY() * 72);

        // This branch applies when both X and Y offsets are positive and enabled. The box is
        // centred on X with a half-width of OffsetX. Example with X=2, OffsetX=50, Y=1, OffsetY=10
        // and a height of 792: Left=94, Right=194, Top=710 and Bottom=655.
        if (ObjectHelper.ToFloat(MailSettings.GetOffsetX()) > 0 && ObjectHelper.ToBool(MailSettings.GetShowOffsetX()) && ObjectHelper.ToFloat(MailSettings.GetOffsetY()) > 0 && ObjectHelper.ToBool(MailSettings.GetShowOffsetY()))
        {
            rect.Left = MailSettings.GetSignatureX() * 72 - MailSettings.GetOffsetX();
            rect.Top = pageRectange.Height - MailSettings.GetSignatureY() * 72 - MailSettings.GetOffsetY();
            rect.Right = MailSettings.GetSignatureX() * 72 + MailSettings.GetOffsetX();
            rect.Bottom = rect.Top - 65 + MailSettings.GetOffsetY();
        }
        else if (ObjectHelper.ToFloat(MailSettings.GetOffsetX()) > 0 && ObjectHelper.ToBool(MailSettings.GetShowOffsetX()))
        {
            rect.Left = MailSettings.GetSignatureX() * 72 - MailSettings.GetOffsetX();
            rect.Top = pageRectange.Height - MailSettings.GetSignatureY() * 72;
            rect.Right = MailSettings.GetSignatureX() * 72 + MailSettings.GetOffsetX();
            rect.Bottom = rect.Top - 60;
        }
        else
        {
            // This is the default box, 172 by 60 points. Example with X=1, Y=1 and a height of
            // 792: Left=72, Top=720, Right=244 and Bottom=660.
            rect.Left = MailSettings.GetSignatureX() * 72;
            rect.Top = pageRectange.Height - MailSettings.GetSignatureY() * 72;
            rect.Right = MailSettings.GetSignatureX() * 72 + 172;
            rect.Bottom = rect.Top - 60;
        }
        // A box that runs past the right page edge is shifted left by the overflow. Example: with
        // Left=504, Right=676 and a page right edge of 612, Left becomes 440 and Right becomes
        // 612. With both offsets active, Right is instead moved the same distance inside the edge,
        // so 676 becomes 548.
        if (pageRectange.Right < rect.Right)
        {
            rect.Left = rect.Left - (rect.Right - pageRectange.Right);
            if (ObjectHelper.ToFloat(MailSettings.GetOffsetX()) > 0 && ObjectHelper.ToBool(MailSettings.GetShowOffsetX()) && ObjectHelper.ToFloat(MailSettings.GetOffsetY()) > 0 && ObjectHelper.ToBool(MailSettings.GetShowOffsetY()))
            {
                rect.Right = pageRectange.Right - (rect.Right - pageRectange.Right);
            }
            else
            {
                rect.Right = pageRectange.Right;
            }
        }

        signature.SetWidget(rect, null);
        signature.SetFieldFlags(PdfFormField.FF_NO_EXPORT);
        // Default appearance string for the field: Helvetica, auto size (0) and black fill.
        signature.Put(PdfName.Da, new PdfString("/Helv 0 Tf 0 g"));
        // The tick count makes the field name unique within the file; SetVisibleSignature later
        // finds this same field by name in the temporary file.
        string FieldName = "Signature" + DateTime.Now.Ticks;
        signature.FieldName = FieldName;
        // The print flag makes the widget appear on printed output.
        signature.Flags = PdfAnnotation.FLAGS_PRINT;

        string signedText = string.Empty;
        if (MailSettings.GetSignedText() != string.Empty)
            signedText = MailSettings.GetSignedText();
        else
            signedText = ResourceStrings.Get(1504824550);

        // Either of these AppInfo flags replaces the configured signed text, and AppInfo.el is
        // checked first.
        if (AppInfo.el)
            signedText = ResourceStrings.Get(1504824465);
        else if (AppInfo.ev)
            signedText = "Validator";

        Image img = null;
        // ms is replaced by a stream on icon.png only when the image option is on, and it is
        // closed at the end only in that case.
        Stream ms = new MemoryStream();
        Stream Ocsrc = new FileStream(sourceFilePath, FileMode.Open, FileAccess.Read, FileShare.Read);
        // Ocsrc and Odest feed stamperXx, a second stamper that copies the original source
        // straight to the destination; the image and the encryption set here go into that copy,
        // not into the temporary file.
        Stream Odest = new FileStream(destinationFilePath, FileMode.Create, FileAccess.Write, FileShare.None);

        if (MailSettings.GetDriverLicenceImage())
        {
            ms = new FileStream(Application.StartupPath + @"\icon.png", FileMode.Open, FileAccess.Read, FileShare.Read);
            img = Image.GetInstance(ms);
        }

        PdfReader readerXx = new PdfReader(Ocsrc);
        PdfStamper stamperXx = new PdfStamper(readerXx, Odest);

        // Diagnostic lines are appended only when errPdfFilename.txt already exists in the startup
        // folder; the same check guards every later write to that file.
        if (File.Exists(Application.StartupPath + @"\errPdfFilename.txt"))
        {
            string eeqq = ResourceStrings.Get(1504818123) + MailSettings.GetDriverLicenceImage();
            eeqq = eeqq + ResourceStrings.Get(1504818165) + encryptFile + Environment.NewLine;
            File.AppendAllText(Application.StartupPath + @"\errPdfFilename.txt", eeqq);
        }

        if (MailSettings.GetDriverLicenceImage())
        {
            if (encryptFile)
            {
                // This builds the password from the file name: the first QrText characters, or the
                // whole name when QrText meets or exceeds its length; without the QR option, the
                // first 10 characters. Example: "QuarterlyReport" becomes "QuarterlyR".
                if (MailSettings.GetQrOption() && ObjectHelper.ToInt(MailSettings.GetQrText()) > 0)
                {
                    if (MailSettings.GetQrText().ToLower() == "all" || ObjectHelper.ToInt(MailSettings.GetQrText()) >= pdfFilePath.Length)
                        pdfFilePath = pdfFilePath.ToString().Substring(0, pdfFilePath.Length);
                    else
                        pdfFilePath = pdfFilePath.ToString().Substring(0, ObjectHelper.ToInt(MailSettings.GetQrText()));
                }
                else
                {
                    if (pdfFilePath.Length >= 10)
                        pdfFilePath = pdfFilePath.ToString().Substring(0, 10);
                    else
                        pdfFilePath = pdfFilePath.ToString().Substring(0, pdfFilePath.Length);
                }
                if (File.Exists(Application.StartupPath + @"\errPdfFilename.txt"))
                {
                    string eeqq1 = ResourceStrings.Get(1504818123) + MailSettings.GetDriverLicenceImage() + Environment.NewLine;
                    eeqq1 = eeqq1 + ResourceStrings.Get(1504818077) + pdfFilePath + Environment.NewLine;
                    File.AppendAllText(Application.StartupPath + @"\errPdfFilename.txt", eeqq1);
                }

                // The destination copy gets 128-bit standard encryption, with the same string as
                // the user and owner password, and allows printing and copying.
                stamperXx.SetEncryption(PdfWriter.STANDARD_ENCRYPTION_128, pdfFilePath, pdfFilePath, PdfWriter.ALLOW_PRINTING | PdfWriter.ALLOW_COPY);
            }
        }

        // loop through each page and place the signature field or barcode
        for (int i = 1; i <= pagenumber; i++)
        {
            // When a campaign text is set, it is drawn in red 7-point Arial, starting at the
            // horizontal middle of each page, 10 points below the top.
            if (!ObjectHelper.IsBlank(MailSettings.GetCampaign()))
            {
                var page = reader.GetPageSizeWithRotation(i);
                PdfContentByte cb = stamper.GetOverContent(i);
                cb.BeginText();
                // The font is loaded from the fixed Windows fonts path on each page and each time
                // the text is drawn.
                BaseFont font = BaseFont.CreateFont(@"C:\WINDOWS\Fonts\ARIAL.ttf", System.Text.Encoding.ASCII.EncodingName, false);
                cb.SetFontAndSize(font, 7);
                cb.SetRgbColorFill(255, 0, 0);
                cb.SetTextMatrix(page.Width / 2, page.Height - 10f);
                cb.ShowText(MailSettings.GetCampaign());
                cb.EndText();
            }
            // The signed text is centred 14 points above the bottom of every page, but only for
            // files that had no earlier signature, so a re-signed file does not get a second copy.
            if (!hasSignatures)
            {
                var page = reader.GetPageSizeWithRotation(i);
                PdfContentByte cb = stamper.GetOverContent(i);
                cb.BeginText();
                BaseFont font = BaseFont.CreateFont(@"C:\WINDOWS\Fonts\ARIAL.ttf", System.Text.Encoding.ASCII.EncodingName, false);
                cb.SetFontAndSize(font, 7);
                cb.SetRgbColorFill(255, 0, 0);
                cb.ShowTextAligned(Element.ALIGN_CENTER, signedText, page.Width / 2, 14, 0);
                cb.EndText();
            }

            string keyphrase = MailSettings.GetKeyword().Trim();

            // Keyword placement scans the page text without regard to case; the signature widget
            // is added only to pages where the keyword occurs.
            if (MailSettings.GetKeywordPlacement() && MailSettings.GetShowPicture() && keyphrase != string.Empty)
            {
                Boolean FoundPattern = false;
                ITextExtractionStrategy strategy = new SimpleTextExtractionStrategy();
                string currentText = iTextSharp.text.pdf.parser.PdfTextExtractor.GetTextFromPage(reader, i, strategy);
                if (currentText.ToLower().Contains(keyphrase.ToLower()))
                {
                    FoundPattern = true;
                }

                if (FoundPattern && MailSettings.GetKeywordPlacement() && MailSettings.GetShowPicture() && keyphrase != string.Empty && MailSettings.GetKeywordPosition())
                {
                    // This is the PdfTextExtractor class declared in this project, not the library
                    // one; GetTextFromPage fills its Segments, which give each text piece with its
                    // Name and PageSize.
                    PdfTextExtractor LocationStrategy = new PdfTextExtractor();
                    iTextSharp.text.pdf.parser.PdfTextExtractor.GetTextFromPage(reader, i, LocationStrategy);

                    for (int m = 0; m < LocationStrategy.Segments.Count; m++)
                    {
                        String cmpTemp = String.Empty;
                        try
                        {
                            // For segment m, the names are prepended one at a time going
                            // backwards, down to index 1. The scan stops when the joined text
                            // contains the keyword, or when it is no longer the end of the
                            // keyword. Once the joined text is longer than the keyword, Substring
                            // throws; the inner catch logs this and the loop goes on prepending.
                            for (int temp = m; temp > 0; temp--)
                            {
                                try
                                {
                                    cmpTemp = LocationStrategy.Segments[temp].Name + cmpTemp;
                                    if (cmpTemp.Length >= keyphrase.Length && cmpTemp.ToLower().Contains(keyphrase.ToLower()))
                                    {
                                        break;
                                    }
                                    if (cmpTemp != keyphrase.Substring(keyphrase.Length - cmpTemp.Length, cmpTemp.Length))
                                    {
                                        break;
                                    }
                                }
                                catch (Exception eeq)
                                {
                                    WriteLog(string.Empty, "Error for file( " + sourceFilePath + " )  : " + eeq.Message);
                                }
                            }
                        }
                        catch (Exception eeqq)
                        {
                            WriteLog(string.Empty, "Processing advance logic for tracking : " + eeqq.Message);
                        }

                        if (cmpTemp.ToLower().Contains(keyphrase.ToLower()))
                        {
                            // The widget is placed relative to the matched segment. Top uses the
                            // segment's original Bottom and Right uses its original Left, so both
                            // must be computed before Bottom and Left change. Example with
                            // Left=100, Bottom=500 and all offsets 0: Top=500, Bottom=440,
                            // Right=272 and Left=100.
                            rect = new Rectangle(LocationStrategy.Segments[m].PageSize);
                            rect.Top = rect.Bottom + MailSettings.GetKeywordTop();
                            rect.Bottom = rect.Bottom - 60 + MailSettings.GetKeywordBottom();
                            rect.Right = rect.Left + 72 + 100 + MailSettings.GetKeywordRight();
                            rect.Left = rect.Left + MailSettings.GetKeywordLeft();
                            if (pageRectange.Right < rect.Right)
                            {
                                rect.Left = rect.Left - (rect.Right - pageRectange.Right);
                                rect.Right = pageRectange.Right;
                            }
                            // The image goes to the destination copy through stamperXx, 20 points
                            // left of the box and 40 below its top.
                            if (MailSettings.GetDriverLicenceImage())
                            {
                                PdfContentByte cb = stamperXx.GetOverContent(i);
                                img.SetAbsolutePosition(rect.Left - 20, rect.Top - 40);
                                cb.AddImage(img);
                            }
                            signature.SetWidget(rect, null);
                            // Only the first matching segment positions the widget.
                            break;
                        }
                    }
                }

                // The same field object is annotated onto each page where the keyword was found;
                // if position tracking is off, it keeps the rectangle computed before the loop.
                if (FoundPattern)
                    stamper.AddAnnotation(signature, i);
            }
            // This page style puts the widget, and the image if enabled, on every page; continue
            // skips the page-list check. None of the page styles apply when keyword placement is
            // active.
            if (MailSettings.GetPageStyle() == ResourceStrings.Get(1504817705))
            {
                if (!MailSettings.GetKeywordPlacement() || !MailSettings.GetShowPicture() || MailSettings.GetKeyword().Trim() == string.Empty)
                {
                    if (MailSettings.GetDriverLicenceImage())
                    {
                        PdfContentByte cb = stamperXx.GetOverContent(i);
                        img.SetAbsolutePosition(rect.Left - 20, rect.Top);
                        cb.AddImage(img);
                    }

                    stamper.AddAnnotation(signature, i);
                    continue;
                }
            }
            // This style, with a list setting, adds the widget to each page number found between
            // markers in NoPageToTrackCompanySign.
            if (MailSettings.GetPageStyle() == ResourceStrings.Get(1504817721) && NoPageToTrackCompanySign.Contains(ResourceStrings.Get(1504834412)) && NoPageToTrackCompanySign.Contains(ResourceStrings.Get(1504834412) + i + ResourceStrings.Get(1504834412)))
            {
                if (!MailSettings.GetKeywordPlacement() || !MailSettings.GetShowPicture() || MailSettings.GetKeyword().Trim() == string.Empty)
                {
                    if (MailSettings.GetDriverLicenceImage())
                    {
                        PdfContentByte cb = stamperXx.GetOverContent(i);
                        img.SetAbsolutePosition(rect.Left - 20, rect.Top);
                        cb.AddImage(img);
                    }

                    stamper.AddAnnotation(signature, i);
                }
            }
        }
        // After the loop, the remaining page styles pick one page: this one the last page, the
        // next one page 1, the one after it the single number in noPage, and any style other than
        // the two handled in the loop falls back to the last page.
        if (MailSettings.GetPageStyle() == ResourceStrings.Get(1504836904))
        {
            if (!MailSettings.GetKeywordPlacement() || !MailSettings.GetShowPicture() || MailSettings.GetKeyword().Trim() == string.Empty)
            {
                if (MailSettings.GetDriverLicenceImage())
                {
                    PdfContentByte cb = stamperXx.GetOverContent(reader.NumberOfPages);
                    img.SetAbsolutePosition(rect.Left - 20, rect.Top);
                    cb.AddImage(img);
                }

                stamper.AddAnnotation(signature, reader.NumberOfPages);
            }
        }
        else if (MailSettings.GetPageStyle() == ResourceStrings.Get(1504817866))
        {
            if (!MailSettings.GetKeywordPlacement() || !MailSettings.GetShowPicture() || MailSettings.GetKeyword().Trim() == string.Empty)
            {
                if (MailSettings.GetDriverLicenceImage())
                {
                    PdfContentByte cb = stamperXx.GetOverContent(1);
                    img.SetAbsolutePosition(rect.Left - 20, rect.Top);
                    cb.AddImage(img);
                }

                stamper.AddAnnotation(signature, 1);
            }
        }
        else if (MailSettings.GetPageStyle() == ResourceStrings.Get(1504817721) && NoPageToTrackCompanySign.Contains(ResourceStrings.Get(1504834412)) == false && noPage > 0 && noPage <= reader.NumberOfPages)
        {
            if (!MailSettings.GetKeywordPlacement() || !MailSettings.GetShowPicture() || MailSettings.GetKeyword().Trim() == string.Empty)
            {
                if (MailSettings.GetDriverLicenceImage())
                {
                    PdfContentByte cb = stamperXx.GetOverContent(noPage);
                    img.SetAbsolutePosition(rect.Left - 20, rect.Top);
                    cb.AddImage(img);
                }

                stamper.AddAnnotation(signature, noPage);
            }
        }
        else if (MailSettings.GetPageStyle() != ResourceStrings.Get(1504817705) && MailSettings.GetPageStyle() != ResourceStrings.Get(1504817721))
        {
            if (!MailSettings.GetKeywordPlacement() || !MailSettings.GetShowPicture() || MailSettings.GetKeyword().Trim() == string.Empty)
            {
                if (MailSettings.GetDriverLicenceImage())
                {
                    PdfContentByte cb = stamperXx.GetOverContent(reader.NumberOfPages);
                    img.SetAbsolutePosition(rect.Left - 20, rect.Top);
                    cb.AddImage(img);
                }

                stamper.AddAnnotation(signature, reader.NumberOfPages);
            }
        }
        // Both stampers must be closed, writing the temporary file and the destination copy,
        // before the temporary file is opened again below.
        stamper.Close();
        stamperXx.Close();
        reader.Close();

        PdfReader ee = new PdfReader(tempFilePath);
        // These paths are published before the signing pass, so SignDirectory's catch can remove
        // them if anything below throws.
        PendingSourcePath = sourceFilePath;
        PendingOutputPath = destinationFilePath;

        byte[] resultPdf = new byte[0];

        // With the image option on, this whole step is skipped, so the encrypted and image-stamped
        // copy written by stamperXx is the final output; the trial count and the temporary file
        // are then not touched either.
        if (!MailSettings.GetDriverLicenceImage())
        {
            using (MemoryStream msee = new MemoryStream())
            {
                // The signature stamper writes into memory and opens in append mode when earlier
                // signatures exist, so that they stay valid.
                using (PdfStamper stampee = PdfStamper.CreateSignature(ee, msee, '\0', null, hasSignatures))
                {
                    if (File.Exists(Application.StartupPath + @"\errPdfFilename.txt"))
                    {
                        string eeqq2 = ResourceStrings.Get(1504817882) + Environment.NewLine;
                        eeqq2 = eeqq2 + ResourceStrings.Get(1504817801) + MailSettings.GetDriverLicenceImage() + Environment.NewLine;
                        File.AppendAllText(Application.StartupPath + @"\errPdfFilename.txt", eeqq2);
                    }

                    PdfSignatureAppearance signatureAppearance = stampee.SignatureAppearance;
                    signatureAppearance.Render = PdfSignatureAppearance.SignatureRender.GraphicAndDescription;
                    signatureAppearance.CertificationLevel = PdfSignatureAppearance.NOT_CERTIFIED;

                    // With a custom logo, icon.png is drawn beside the description; otherwise only
                    // the description text is rendered.
                    if (MailSettings.GetCustomLogo())//Appear signature image
                        signatureAppearance.SignatureGraphic = Image.GetInstance(Application.StartupPath + @"\icon.png");
                    else
                        signatureAppearance.Render = PdfSignatureAppearance.SignatureRender.Description;

                    if (encryptFile)
                    {
                        if (appendsign)
                        {
                            string[] tempPageLocator_Details_Arr = null;
                            // The password list path comes from the folder named in the app
                            // settings entry under a resource key, read only when appendsign and
                            // encryption are both on.
                            if (encryptFile && File.Exists(ObjectHelper.ToSafeString(ConfigurationManager.AppSettings[ResourceStrings.Get(1504817845)]) + @"\PageLocator.txt"))
                                tempPageLocator_Details_Arr = File.ReadAllLines(ObjectHelper.ToSafeString(ConfigurationManager.AppSettings[ResourceStrings.Get(1504817845)]) + @"\PageLocator.txt");

                            if (File.Exists(Application.StartupPath + @"\errPdfFilename.txt"))
                            {
                                if (tempPageLocator_Details_Arr != null)
                                {
                                    string eeqq2 = "tempPageLocator_Details_Arr Count : " + tempPageLocator_Details_Arr.Length + Environment.NewLine;
                                    File.AppendAllText(Application.StartupPath + @"\errPdfFilename.txt", eeqq2);
                                }
                                else
                                {
                                    File.AppendAllText(Application.StartupPath + @"\errPdfFilename.txt", "tempPageLocator_Details_Arr NULL" + Environment.NewLine);
                                }
                            }

                            if (tempPageLocator_Details_Arr != null)
                            {
                                if (File.Exists(Application.StartupPath + @"\errPdfFilename.txt"))
                                {
                                    string eeqq2 = ResourceStrings.Get(1504817446) + Environment.NewLine;
                                    eeqq2 = eeqq2 + ResourceStrings.Get(1504817609) + tempPageLocator_Details_Arr.Length + Environment.NewLine;
                                    File.AppendAllText(Application.StartupPath + @"\errPdfFilename.txt", eeqq2);
                                }
                                if (tempPageLocator_Details_Arr.Length > 1)
                                {
                                    if (File.Exists(Application.StartupPath + @"\errPdfFilename.txt"))
                                    {
                                        string eeqq2 = ResourceStrings.Get(1504817646) + Environment.NewLine;
                                        File.AppendAllText(Application.StartupPath + @"\errPdfFilename.txt", eeqq2);
                                    }
                                    // The list line that contains the source path followed by a
                                    // comma supplies the password in its second comma-separated
                                    // field. Example: the line "C:\in\a.pdf,abc" gives
                                    // pagePassword "abc".
                                    string dfdsf = Array.Find(tempPageLocator_Details_Arr, element => element.Contains(sourceFilePath + ","));
                                    String[] dfdsArr = null;
                                    if (dfdsf != null)
                                    {
                                        if (File.Exists(Application.StartupPath + @"\errPdfFilename.txt"))
                                        {
                                            string eeqq1 = "tempPageLocator_Details_Arr Value : " + dfdsf + Environment.NewLine;
                                            File.AppendAllText(Application.StartupPath + @"\errPdfFilename.txt", eeqq1);
                                        }
                                        if (dfdsf.Length > 0)
                                            dfdsArr = dfdsf.Split(',');
                                    }
                                    if (ObjectHelper.ToSafeString(dfdsArr).Length > 1)
                                        pagePassword = dfdsArr[1];
                                }
                            }
                        }

                        if (MailSettings.GetQrOption() && ObjectHelper.ToInt(MailSettings.GetQrText()) > 0)
                        {
                            if (MailSettings.GetQrText().ToLower() == "all" || ObjectHelper.ToInt(MailSettings.GetQrText()) >= pdfFilePath.Length)
                                pdfFilePath = pdfFilePath.ToString().Substring(0, pdfFilePath.Length);
                            else
                                pdfFilePath = pdfFilePath.ToString().Substring(0, ObjectHelper.ToInt(MailSettings.GetQrText()));
                        }
                        else
                        {
                            if (pdfFilePath.Length >= 10)
                                pdfFilePath = pdfFilePath.ToString().Substring(0, 10);
                            else
                                pdfFilePath = pdfFilePath.ToString().Substring(0, pdfFilePath.Length);
                        }
                        // A password from the list, or one passed in by the caller, replaces the
                        // one derived from the file name.
                        if (pagePassword.Length > 0)
                            pdfFilePath = pagePassword;
                        if (File.Exists(Application.StartupPath + @"\errPdfFilename.txt"))
                        {
                            string eeqq1 = ResourceStrings.Get(1504817587) + pdfFilePath + Environment.NewLine;
                            File.AppendAllText(Application.StartupPath + @"\errPdfFilename.txt", eeqq1);
                        }
                        stampee.SetEncryption(PdfWriter.STANDARD_ENCRYPTION_128, pdfFilePath, pdfFilePath, PdfWriter.ALLOW_PRINTING | PdfWriter.ALLOW_COPY);
                        try
                        {
                            // A record of the source path, the location and the time is appended
                            // only when no explicit page password was used. The header line is
                            // added only when DocPageNoDetails.txt does not exist, and commas in
                            // the values are replaced with spaces.
                            if (pagePassword == String.Empty)
                            {
                                string headerText = string.Empty;
                                if (!File.Exists(Application.StartupPath + @"\DocPageNoDetails.txt"))
                                    headerText = ResourceStrings.Get(1504817272);

                                headerText = headerText + sourceFilePath.Replace(',', ' ') + ResourceStrings.Get(1504817198);
                                headerText = headerText + SignLocation.Replace(',', ' ') + ResourceStrings.Get(1504834412);
                                headerText = headerText + DateTime.Now.ToString(ResourceStrings.Get(1504817380)) + ResourceStrings.Get(1504817404);

                                File.AppendAllText(Application.StartupPath + ResourceStrings.Get(1504817285) + DateTime.Now.ToString(ResourceStrings.Get(1504817311)) + ResourceStrings.Get(1504817334), headerText);
                            }
                        }
                        catch (System.Exception eeeee)
                        {
                            WriteLog(string.Empty, ResourceStrings.Get(1504817337) + eeeee.Message);
                        }
                    }
                    signatureAppearance.Layer2Font = new iTextSharp.text.Font(BaseFont.CreateFont(ResourceStrings.Get(1504819055), System.Text.Encoding.ASCII.EncodingName, false), 7.5f);
                    if (!MailSettings.GetDriverLicenceImage())//Append Signature Information
                    {
                        // The CN and O fields come from the first certificate in the chain, the
                        // signing certificate; a missing O or the value "none" is treated as
                        // empty.
                        object datt = PdfPkcs7.GetSubjectFields(cer.GetCertificateChain()[0]).GetField("CN");
                        object orga = PdfPkcs7.GetSubjectFields(cer.GetCertificateChain()[0]).GetField("O");

                        if (orga == null)
                            orga = string.Empty;

                        if (orga.ToString().ToLower() == "none")
                            orga = string.Empty;

                        // Empty reason, contact and location strings are set to null rather than
                        // empty.
                        if (SignReason != string.Empty)
                            signatureAppearance.Reason = SignReason;
                        else
                            signatureAppearance.Reason = null;

                        if (SignContact != string.Empty)
                            signatureAppearance.Contact = SignContact;
                        else
                            signatureAppearance.Contact = null;

                        if (SignLocation != string.Empty)
                            signatureAppearance.Location = SignLocation;
                        else
                            signatureAppearance.Location = null;

                        signatureAppearance.SignDate = SignDate;

                        string ckea = signatureAppearance.SignDate.ToString("yyyy-MM-dd HH:mm:ss");
                        string OcspInfo = string.Empty;
                        // The signature text is built line by line from the name and organisation,
                        // the sign time as yyyy-MM-dd HH:mm:ss, the location and the reason, and
                        // each line can be hidden by its own setting.
                        if (!MailSettings.GetHideInspe2())
                        {
                            OcspInfo = ResourceStrings.Get(1504818994) + ObjectHelper.ToSafeString(datt) + (ObjectHelper.ToSafeString(orga) != string.Empty ? Environment.NewLine + ResourceStrings.Get(1504819149) + ObjectHelper.ToSafeString(orga) + ResourceStrings.Get(1504819158) : string.Empty) + Environment.NewLine;
                        }

                        if (!MailSettings.GetHideInspe3())
                        {
                            OcspInfo = OcspInfo + ResourceStrings.Get(1504819166) + ckea + Environment.NewLine;
                        }

                        if (!MailSettings.GetHideInspe4())
                        {
                            OcspInfo = OcspInfo + ResourceStrings.Get(1504819180) + SignLocation + Environment.NewLine;
                        }

                        if (!MailSettings.GetHideNfc())
                        {
                            OcspInfo = OcspInfo + ResourceStrings.Get(1504819198) + SignReason + Environment.NewLine;
                        }
                        signatureAppearance.Layer2Text = OcspInfo;
                    }

                    if (MailSettings.GetInspe1())
                    {
                        signatureAppearance.Acro6Layers = false;
                    }
                    else
                    {
                        signatureAppearance.Acro6Layers = true;
                    }

                    // This links the appearance to the field added in the first pass under the
                    // same tick-based name.
                    signatureAppearance.SetVisibleSignature(FieldName);

                    float x1 = MailSettings.GetSignatureX();
                    float y1 = MailSettings.GetSignatureY();
                    MailSettings.SetSignatureX(x1);
                    MailSettings.SetSignatureY(y1);

                    bool EnableUserSignLocking = MailSettings.GetDefaultLicence();
                    String UserDefinedOpenPassword = MailSettings.GetDepartment();
                    String UserDefinedOpenPermpassword = MailSettings.GetApplicator();
                    String UserDefinedOpenownerPassword = MailSettings.GetStationer();
                    // With user sign locking on, an owner password together with an open or
                    // permission password forces appendsign and becomes the key password. The
                    // append check below runs afterwards, so append=false turns appendsign off in
                    // every case.
                    if (EnableUserSignLocking)
                    {
                        if (UserDefinedOpenPassword != string.Empty || UserDefinedOpenPermpassword != string.Empty)
                        {
                            if (UserDefinedOpenownerPassword != string.Empty)
                            {
                                appendsign = true;
                                keyPassword = UserDefinedOpenownerPassword;
                            }
                        }
                    }
                    if (!append)
                    {
                        appendsign = false;
                    }

                    if (appendsign)
                    {
                        // Opens the private key's container again with keyPassword as the PIN.
                        // NoPrompt stops the provider from asking for the password in a dialog,
                        // and the key is kept in the container.
                        RSACryptoServiceProvider rsa = (RSACryptoServiceProvider)cer.Certificate.PrivateKey;
                        CspParameters cspParameters = new CspParameters();
                        cspParameters.KeyContainerName = rsa.CspKeyContainerInfo.KeyContainerName;
                        cspParameters.ProviderName = rsa.CspKeyContainerInfo.ProviderName;
                        cspParameters.ProviderType = rsa.CspKeyContainerInfo.ProviderType;

                        string containerPassword = keyPassword;
                        var ss = new SecureString();
                        foreach (char c in containerPassword.ToCharArray())
                        {
                            ss.AppendChar(c);
                        }
                        cspParameters.KeyPassword = ss;
                        cspParameters.Flags = CspProviderFlags.NoPrompt;

                        new RSACryptoServiceProvider(cspParameters);
                        rsa.PersistKeyInCsp = true;
                        IExternalSignature es = new X509Certificate2Signature(cer.Certificate, ResourceStrings.Get(1504819086));
                        // The detached CMS signature uses the certificate chain with no CRL, OCSP
                        // or timestamp client; an estimated size of 0 leaves the space estimate to
                        // MakeSignature.
                        MakeSignature.SignDetached(signatureAppearance, es, cer.GetCertificateChain(), null, null,
                            null, 0, CryptoStandard.Cms);
                    }
                    else
                    {
                        IExternalSignature es = new X509Certificate2Signature(cer.Certificate, ResourceStrings.Get(1504819086));
                        MakeSignature.SignDetached(signatureAppearance, es, cer.GetCertificateChain(), null, null,
                            null, 0, CryptoStandard.Cms);
                    }
                    ee.Close();
                    stampee.Close();
                }
                // The signed bytes held in memory overwrite the copy that stamperXx wrote to the
                // destination.
                resultPdf = msee.ToArray();
                File.WriteAllBytes(destinationFilePath, resultPdf);

                // The signed file is mailed through Outlook or through the report mailer when
                // mailing is enabled.
                if (MailSettings.GetMailSignedFiles())
                {
                    if (MailSettings.GetUseOutlook())
                    {
                        OutlookMailer outlookMailer = new OutlookMailer();
                        outlookMailer.SendWithAttachment(destinationFilePath);
                    }
                    else
                    {
                        ReportMailer reportMailer = new ReportMailer();
                        reportMailer.SendReport(destinationFilePath, sourceFilePath);
                    }
                }
            }

            // The trial counter is advanced once per file that completes this signing step; the
            // trial limit checks in QueueSigningCore read it.
            LicenseManager.TryConsumeTrial();
            try
            {
                // A failure to delete the temporary file is only logged.
                File.Delete(tempFilePath);
            }
            catch (Exception eeq)
            {
                WriteLog(string.Empty, "Deleting finally : " + eeq.Message);
            }
        }
        Ocsrc.Close();
        Odest.Close();
        if (MailSettings.GetDriverLicenceImage())
        {
            ms.Close();
        }
        // The pending paths are cleared only when the method finishes without throwing; after an
        // exception, they stay set for the caller's handler.
        PendingSourcePath = string.Empty;
        PendingOutputPath = string.Empty;
    }
    #endregion

    /// <summary>
    /// Reports true only when the file exists and has the read-only attribute set.
    /// </summary>
    private bool IsFileLocked(string path)
    {
        if (!File.Exists(path)) return false;

        var info = new FileInfo(path);

        if (info.IsReadOnly)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Count the number of files signed
    /// </summary>
    /// <returns></returns>
    private int SignedFileCount()
    {
        // On the first call after _counter is reset, numbering continues from the first comma
        // field of the last line of DocPageNoDetails.txt. Example: a last line starting "41,"
        // makes this call return 42, and later calls return 43, 44 and so on.
        if (_counter == 0 && File.Exists(Application.StartupPath + @"\DocPageNoDetails.txt"))
        {
            string[] fileContents = File.ReadAllLines(Application.StartupPath + @"\DocPageNoDetails.txt");
            if (fileContents.Length > 0)
            {
                string f1 = fileContents[fileContents.Length - 1];
                System.String[] f2;
                char[] f3 = { ',' };
                f2 = f1.Split(f3);
                if (f2.Length > 0)
                {
                    _counter = ObjectHelper.ToInt(f2[0]);
                }
            }
        }
        return ++_counter;
    }

    /// <summary>
    /// These overloads fill in false or an empty string for the arguments they omit and forward to
    /// CopyAndSignFile.
    /// </summary>
    private void SignFile(string SignReason, string SignContact, string SignLocation, DateTime SignDate, bool Approved, string sourceFilePath, string destinationFilePath, bool append, bool encryptFile, string pagePassword)
    {
        CopyAndSignFile(SignReason, SignContact, SignLocation, SignDate, Approved, sourceFilePath, destinationFilePath, append, encryptFile, pagePassword, false, string.Empty);
    }

    private void SignFile(string SignReason, string SignContact, string SignLocation, DateTime SignDate, bool Approved, string sourceFilePath, string destinationFilePath, bool append, bool encryptFile, string pagePassword, bool appendsign)
    {
        CopyAndSignFile(SignReason, SignContact, SignLocation, SignDate, Approved, sourceFilePath, destinationFilePath, append, encryptFile, pagePassword, appendsign, string.Empty);
    }

    private void SignFile(string SignReason, string SignContact, string SignLocation, DateTime SignDate, bool Approved, string sourceFilePath, string destinationFilePath, bool append, bool encryptFile, string pagePassword, bool appendsign, string keyPassword)
    {
        CopyAndSignFile(SignReason, SignContact, SignLocation, SignDate, Approved, sourceFilePath, destinationFilePath, append, encryptFile, pagePassword, appendsign, keyPassword);
    }

    private void CopyAndSignFile(string SignReason, string SignContact, string SignLocation, DateTime SignDate, bool Approved, string sourceFilePath, string destinationFilePath, bool append, bool encryptFile, string pagePassword, bool appendsign, string keyPassword)
    {
        if (File.Exists(Application.StartupPath + @"\errPdfFilename.txt"))
        {
            string eeqq1 = ResourceStrings.Get(1504818759);
            File.AppendAllText(Application.StartupPath + @"\errPdfFilename.txt", eeqq1 + Environment.NewLine);
        }

        string outputFilePath = string.Empty;
        // An unapproved file goes to the given destination; an approved one is written beside the
        // source, with the path cut at the last occurrence of one resource string and another
        // resource string appended.
        if (!Approved)
            outputFilePath = destinationFilePath;
        else
            outputFilePath = sourceFilePath.Substring(0, sourceFilePath.LastIndexOf(ResourceStrings.Get(1504818798))) + ResourceStrings.Get(1504818806);

        // The signer works on a temporary copy of the source. If copying to the system temp folder
        // fails, a tick-stamped name in the output folder is used instead, and a second failure is
        // not caught.
        string tempFilePath = System.IO.Path.GetTempFileName();
        try
        {
            File.Copy(sourceFilePath, tempFilePath, true);
            FileHelper2.WaitForFile(tempFilePath);
        }
        catch (Exception eeq)
        {
            WriteLog(string.Empty, ResourceStrings.Get(1504818688) + eeq.Message);
            tempFilePath = outputFilePath.Substring(0, outputFilePath.LastIndexOf(ResourceStrings.Get(1504818798))) + ResourceStrings.Get(1504818742) + DateTime.Now.Ticks + ResourceStrings.Get(1504823516);
            File.Copy(sourceFilePath, tempFilePath, true);
            FileHelper2.WaitForFile(tempFilePath);
        }

        SignFileExtended(SignReason, SignContact, SignLocation, SignDate, Approved, sourceFilePath, tempFilePath, outputFilePath, append, encryptFile, pagePassword, appendsign, keyPassword);

        try
        {
            string headerText = string.Empty;
            if (!File.Exists(Application.StartupPath + @"\DocPageNoDetails.txt"))
                headerText = ResourceStrings.Get(1504818746);

            // Each signed file appends one record: a counter, source, reason, location and time.
            // Commas inside values become spaces because SignedFileCount splits these lines on
            // commas.
            headerText = headerText + SignedFileCount() + ResourceStrings.Get(1504834412);
            headerText = headerText + sourceFilePath.Replace(',', ' ') + ResourceStrings.Get(1504834412);
            headerText = headerText + SignReason.Replace(',', ' ') + ResourceStrings.Get(1504834412);
            headerText = headerText + SignLocation.Replace(',', ' ') + ResourceStrings.Get(1504834412);
            headerText = headerText + DateTime.Now.ToString(ResourceStrings.Get(1504817380)) + ResourceStrings.Get(1504817404);

            File.AppendAllText(Application.StartupPath + @"\DocPageNoDetails.txt", headerText);
        }
        catch (System.Exception eeeee)
        {
            WriteLog(string.Empty, ResourceStrings.Get(1504818928) + eeeee.Message);
        }
    }

    /// <summary>
    /// Public entry points that fill in appendsign=false and an empty keyPassword when they are
    /// omitted.
    /// </summary>
    public void QueueSigning(string SignReason, string SignContact, string SignLocation, DateTime SignDate, bool Approved, string mode, bool append, bool encryptFile)
    {
        QueueSigningCore(SignReason, SignContact, SignLocation, SignDate, Approved, mode, append, encryptFile, false, string.Empty);
    }

    public void QueueSigning(string SignReason, string SignContact, string SignLocation, DateTime SignDate, bool Approved, string mode, bool append, bool encryptFile, bool appendsign, string keyPassword)
    {
        QueueSigningCore(SignReason, SignContact, SignLocation, SignDate, Approved, mode, append, encryptFile, appendsign, keyPassword);
    }

    public void QueueSigning(string SignReason, string SignContact, string SignLocation, DateTime SignDate, bool Approved, string mode, bool append, bool encryptFile, bool appendsign)
    {
        QueueSigningCore(SignReason, SignContact, SignLocation, SignDate, Approved, mode, append, encryptFile, appendsign, string.Empty);
    }

    public void QueueSigningCore(string SignReason, string SignContact, string SignLocation, DateTime SignDate, bool Approved, string mode, bool append, bool encryptFile, bool appendsign, string keyPassword)
    {
        // A new GUID-based name is recorded as the last file in settings for each call.
        string tempFileName = Guid.NewGuid().ToString() + ResourceStrings.Get(1504818853);
        MailSettings.SetLastFile(tempFileName);
        if (File.Exists(Application.StartupPath + @"\errPdfFilename.txt"))
        {
            string eeqq1 = ResourceStrings.Get(1504818856) + mode;
            File.AppendAllText(Application.StartupPath + @"\errPdfFilename.txt", eeqq1 + Environment.NewLine);
        }
        _counter = 0;

        // Single-file mode signs filelocation to filedestination while
        // LicenseManager.GetTrialCountValue() is below AppInfo.eq, and throws otherwise.
        if (mode == ResourceStrings.Get(1504830471))
        {
            if (LicenseManager.GetTrialCountValue() < AppInfo.eq)
            {
                SignFile(SignReason, SignContact, SignLocation, SignDate, Approved, filelocation, filedestination, append, encryptFile, string.Empty, appendsign, keyPassword);
                return;
            }
            throw new Exception(ResourceStrings.Get(1504818502));
        }

        // Folder mode signs the PDFs in filelocation and in its direct subfolders only; deeper
        // folders are not visited. A per-file password comes from PageLocator.txt in that folder,
        // and only when encryption is on and the file has more than one line.
        if (mode == ResourceStrings.Get(1504830583))
        {
            string[] Files = Directory.GetFiles(filelocation);
            string pagePassword = string.Empty;
            string[] tempPageLocator_Details_Arr = null;
            if (encryptFile && File.Exists(System.IO.Path.GetFullPath(filelocation) + @"\PageLocator.txt"))
                tempPageLocator_Details_Arr = File.ReadAllLines(System.IO.Path.GetFullPath(filelocation) + @"\PageLocator.txt");

            foreach (string file in Files)
            {
                pagePassword = string.Empty;
                if (Path.GetExtension(file).ToUpper() == ".PDF" && file.ToLower().IndexOf("_all") == -1)
                {
                    string name = Path.GetFileName(file);
                    if (tempPageLocator_Details_Arr != null && tempPageLocator_Details_Arr.Length > 1)
                    {
                        string dfdsf = Array.Find(tempPageLocator_Details_Arr, element => element.Contains(file + ","));
                        String[] dfdsArr = null;
                        if (dfdsf != null && dfdsf.Length > 0)
                            dfdsArr = dfdsf.Split(',');
                        if (ObjectHelper.ToSafeString(dfdsArr).Length > 1)
                            pagePassword = dfdsArr[1];
                    }
                    // The limit is checked before every file, so hitting it stops the run by
                    // throwing while the files already signed stay in place.
                    if (LicenseManager.GetTrialCountValue() < AppInfo.eq)
                        SignFile(SignReason, SignContact, SignLocation, SignDate, Approved, file, filedestination + @"\\" + name, append, encryptFile, pagePassword, appendsign, keyPassword);
                    else
                        throw new Exception(ResourceStrings.Get(1504818502));
                }
            }

            // Files from subfolders are written directly into filedestination under their own
            // names, so files with equal names in different subfolders map to the same output
            // path.
            string[] Folders = Directory.GetDirectories(filelocation);
            foreach (string folder in Folders)
            {
                Files = Directory.GetFiles(folder);
                foreach (string file in Files)
                {
                    pagePassword = string.Empty;
                    if (Path.GetExtension(file).ToUpper() == ".PDF" && file.ToLower().IndexOf("_all") == -1)
                    {
                        string name = Path.GetFileName(file);
                        if (tempPageLocator_Details_Arr != null && tempPageLocator_Details_Arr.Length > 1)
                        {
                            string dfdsf = Array.Find(tempPageLocator_Details_Arr, element => element.Contains(file + ","));
                            if (dfdsf != null)
                            {
                                String[] dfdsArr = dfdsf.Split(',');
                                if (dfdsArr.Length > 1)
                                    pagePassword = dfdsArr[1];
                            }
                        }
                        if (LicenseManager.GetTrialCountValue() < AppInfo.eq)
                            SignFile(SignReason, SignContact, SignLocation, SignDate, Approved, file, filedestination + @"\\" + name, append, encryptFile, pagePassword, appendsign, keyPassword);
                        else
                            throw new Exception(ResourceStrings.Get(1504818502));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Copies the PDF to the destination with icon.png drawn at 5.6 points from the bottom-left
    /// corner of the given page.
    /// </summary>
    public void AddImageToPage(string sourceFilePath, string destinationFilePath, int pageNumber, int unused)
    {
        using (Stream inputPdf = new FileStream(sourceFilePath, FileMode.Open, FileAccess.Read, FileShare.Read))
        using (Stream inputImage = new FileStream(Application.StartupPath + @"\icon.png", FileMode.Open, FileAccess.Read, FileShare.Read))
        using (Stream outputPdf = new FileStream(destinationFilePath, FileMode.Create, FileAccess.Write, FileShare.None))
        {
            PdfReader reader = new PdfReader(inputPdf);
            PdfStamper stamper = new PdfStamper(reader, outputPdf);
            PdfContentByte cb = stamper.GetOverContent(pageNumber);
            Image img = Image.GetInstance(inputImage);
            img.SetAbsolutePosition(5.6f, 5.6f);
            cb.AddImage(img);
            stamper.Close();
        }
    }

    /// <summary>
    /// Builds a CMS SignedData over the content, detached or with the content embedded, including
    /// only the signer's certificate. Passing false to ComputeSignature lets it run without showing
    /// any UI, and Encode returns the DER bytes.
    /// </summary>
    public static byte[] ComputeCmsSignature(byte[] content, X509Certificate2 certificate, bool detached)
    {
        System.Security.Cryptography.Pkcs.ContentInfo contentInfo = new System.Security.Cryptography.Pkcs.ContentInfo(content);
        System.Security.Cryptography.Pkcs.SignedCms signedCms = new System.Security.Cryptography.Pkcs.SignedCms(contentInfo, detached);
        System.Security.Cryptography.Pkcs.CmsSigner cmsSigner = new System.Security.Cryptography.Pkcs.CmsSigner(certificate);
        cmsSigner.IncludeOption = X509IncludeOption.EndCertOnly;
        signedCms.ComputeSignature(cmsSigner, false);
        return signedCms.Encode();
    }
}
