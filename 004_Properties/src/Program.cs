/*
 * Runs a desktop PDF signing application, or an unattended signing pass when the first
 * command-line argument starts with the sign indicator. Main first restores a numbered file from
 * the previous number, applies a staged update to the signing executable and checks the license.
 * Signing mode checks an expiration date and reads folder and certificate settings from the app
 * config. It then signs either one source folder or a folder tree up to five levels deep through
 * SignFolderFiles, and clears source PDFs that have a signed or archived copy. Signing mode ends
 * with Environment.Exit; otherwise a client process starts and MainForm runs.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

static class Program
{
    /// <summary>
    /// Windows Forms needs the main thread in a single-threaded apartment for OLE-based features
    /// such as the clipboard and drag-and-drop.
    /// </summary>
    [STAThread]
    private static void Main()
    {
        // The outer try turns any exception from the startup steps, the license check or the UI
        // into a message box. Errors inside the signing pass are handled by their own catch, which
        // logs them and ends the process.
        try
        {
            try
            {
                // Subtracting one from the prefix names the predecessor file. When no file named
                // prefix plus postfix exists in the startup folder, the lower-numbered file is
                // copied to that name. For example, with a prefix of 5 the file 4 plus postfix
                // becomes 5 plus postfix. Any failure here is swallowed and startup goes on.
                if (!File.Exists(Application.StartupPath + "\\" + AppInfo.Evnolix_DSign_Execption_Prefix + AppInfo.Evnolix_DSign_Execption_Postfix))
                {
                    if (File.Exists(Application.StartupPath + "\\" + (AppInfo.Evnolix_DSign_Execption_Prefix - 1) + AppInfo.Evnolix_DSign_Execption_Postfix) == true)
                    {
                        File.Copy(Application.StartupPath + "\\" + (AppInfo.Evnolix_DSign_Execption_Prefix - 1) + AppInfo.Evnolix_DSign_Execption_Postfix, Application.StartupPath + "\\" + AppInfo.Evnolix_DSign_Execption_Prefix + AppInfo.Evnolix_DSign_Execption_Postfix);
                    }
                }
            }
            catch
            {

            }

            Telerik.WinControls.RadTypeResolver.Instance.ResolveTypesInCurrentAssembly = true;
            // EnableVisualStyles and SetCompatibleTextRenderingDefault must run before the first
            // window is created, and SetCompatibleTextRenderingDefault throws
            // InvalidOperationException otherwise. That is why they come ahead of the activation
            // dialog and MainForm.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);


            // Applies a staged update. If the temporary update file exists, the current signing
            // executable is backed up to its temp name, overwritten by the update, and the update
            // file is deleted so the swap happens only once. These AppInfo paths are appended to
            // StartupPath with no separator added here.
            try
            {
                if (File.Exists(Application.StartupPath + AppInfo.Update_New_File_Destination_Temp) == true)
                {
                    try
                    {
                        if (File.Exists(Application.StartupPath + AppInfo.Sign_Execution_Destination_File) == true)
                        {
                            File.Copy(Application.StartupPath + AppInfo.Sign_Execution_Destination_File, Application.StartupPath + AppInfo.Sign_Execution_Destination_File_Temp, true);
                        }

                        File.Copy(Application.StartupPath + AppInfo.Update_New_File_Destination_Temp, Application.StartupPath + AppInfo.Sign_Execution_Destination_File, true);

                        File.Delete(Application.StartupPath + AppInfo.Update_New_File_Destination_Temp);
                    }
                    catch
                    {
                        // If any step of the swap fails, the backup is copied back over the
                        // executable. If the backup file is missing, this restore fails too and
                        // the error is ignored.
                        try
                        {
                            File.Copy(Application.StartupPath + AppInfo.Sign_Execution_Destination_File_Temp, Application.StartupPath + AppInfo.Sign_Execution_Destination_File, true);
                        }
                        catch
                        {

                        }
                    }
                }
            }
            catch
            {

            }

            // ShowDialog blocks until the activation form is closed; startup then continues.
            if (!LicenseChecker.LicenseIsValid())
            {
                ActivationForm _frmLicenseChecking = new ActivationForm();
                _frmLicenseChecking.ShowDialog();
            }

            // Outside interactive and permanent modes nothing more happens: Main returns and the
            // process ends without any window.
            if (AppInfo.mInteractive || AppInfo.mPermanent)
            {
                AppSettings2.CheckLogSignFolder();

                // Element 0 of GetCommandLineArgs is the program path, so arguments[1] is the
                // first real argument. With no argument, the application starts normally.
                string[] arguments = Environment.GetCommandLineArgs();
                bool mDeployment = false;
                if (arguments.Length > 1)
                {
                    string mZip = arguments[1].Trim();
                    // The argument is trimmed and lowercased before the prefix test, so leading
                    // spaces and its letter case do not matter.
                    if (mZip.ToLower().StartsWith(AppInfo.Sign_Indicator))
                    {
                        string mLogSignFolder = ConfigReader.AsString(ConfigurationManager.AppSettings["LogSignFolder"]);

                        DateTime expirationDate = AppInfo.ThirdParty_Info_ExpirationDate();

                        DateTime systemDate = DateTime.Now;

                        AppSettings2.LogSign(mLogSignFolder, "Checking expiration date.");

                        // Expiry is judged on the local clock. Once DateTime.Now is later than the
                        // AppInfo date, the signing library file is deleted and the process exits
                        // with code 0 without signing anything.
                        if (systemDate > expirationDate)
                        {
                            AppSettings2.LogSign(mLogSignFolder, "System date " + systemDate + " is after the expiration date " + expirationDate + " (Expired).");
                            FileCleaner.FileDelete(Application.StartupPath + AppInfo.Signing_mLib, false);
                            Environment.Exit(0);
                        }

                        AppSettings2.LogSign(mLogSignFolder, "Expiration date is valid.");

                        // Marks signing mode so the UI start below is skipped. Once the try below
                        // begins, both its normal end and its catch call Environment.Exit, so that
                        // check is never reached in this mode.
                        mDeployment = true;

                        try
                        {
                            #region Variable REG
                            string Source_Path = ConfigReader.AsString(ConfigurationManager.AppSettings["SourcePath"]);
                            string Destination_Path = ConfigReader.AsString(ConfigurationManager.AppSettings["DestinationPath"]);
                            // Signed_Path reads the same LogSignFolder key as the log folder, so
                            // signed output and the sign log share one folder.
                            string Signed_Path = ConfigReader.AsString(ConfigurationManager.AppSettings["LogSignFolder"]);

                            // Allow_EMeterai selects the store-certificate path and takes priority
                            // over SourceCertificateRSAIsCSP. When both are false, no signing call
                            // is made, but the cleanup after them still runs.
                            bool Allow_EMeterai = ConfigReader.AsBoolean(ConfigurationManager.AppSettings["Allow_EMeterai"]);

                            string SourceCertificateIssuer_Signer = ConfigReader.AsString(ConfigurationManager.AppSettings["SourceCertificateIssuer_Signer"]);
                            string SourceCertificateSerial_Signer = ConfigReader.AsString(ConfigurationManager.AppSettings["SourceCertificateSerial_Signer"]);

                            bool SourceCertificateRSAIsCSP = ConfigReader.AsBoolean(ConfigurationManager.AppSettings["SourceCertificateRSAIsCSP"]);
                            string SourceCertificateFile = ConfigReader.AsString(ConfigurationManager.AppSettings["SourceCertificateFile"]);

                            string SourceQRCodeIssuer_Signer = ConfigReader.AsString(ConfigurationManager.AppSettings["SourceQRCodeIssuer_Signer"]);
                            string SourceImage = ConfigReader.AsString(ConfigurationManager.AppSettings["SourceImage"]);
                            string ArchivePath = ConfigReader.AsString(ConfigurationManager.AppSettings["ArchivePath"]);
                            bool SourcePutArsip = ConfigReader.AsBoolean(ConfigurationManager.AppSettings["SourcePutArsip"]);

                            bool ScanSubFolders = ConfigReader.AsBoolean(ConfigurationManager.AppSettings["ScanSubFolders"]);
                            // SourceRootPath and DestinationRootPath are used only in folder tree
                            // mode; Source_Path and Destination_Path only in single folder mode.
                            string SourceRootPath = ConfigReader.AsString(ConfigurationManager.AppSettings["SourceRootPath"]);
                            string DestinationRootPath = ConfigReader.AsString(ConfigurationManager.AppSettings["DestinationRootPath"]);
                            #endregion

                            AppSettings2.LogSign(mLogSignFolder, "Scanning parameters");

                            if (!ScanSubFolders)
                            {
                                AppSettings2.LogSign(mLogSignFolder, "Source path exists");

                                // Both folders must exist. If either is missing, nothing is signed
                                // or cleaned and only the mode-finished entry is logged.
                                if (Directory.Exists(Source_Path) && Directory.Exists(Destination_Path))
                                {
                                    AppSettings2.LogSign(mLogSignFolder, "Destination path exists.");

                                    if (Allow_EMeterai)
                                    {
                                        AppSettings2.LogSign(mLogSignFolder, "Using Token");

                                        #region Dengan Token
                                        CertificateBundle _certificateBundle = new CertificateBundle();

                                        // Certificates are looked up in the current user's
                                        // personal store. A non-empty serial setting wins;
                                        // otherwise the issuer setting is matched against subject
                                        // names. The false argument to Find returns certificates
                                        // whether or not they are valid.
                                        X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);

                                        store.Open(OpenFlags.ReadOnly);

                                        X509Certificate2Collection certCol;

                                        if (SourceCertificateSerial_Signer.ToString() != string.Empty)
                                        {
                                            certCol = store.Certificates.Find(X509FindType.FindBySerialNumber, SourceCertificateSerial_Signer, false);
                                        }
                                        else
                                        {
                                            certCol = store.Certificates.Find(X509FindType.FindBySubjectName, SourceCertificateIssuer_Signer, false);
                                        }

                                        store.Close();

                                        X509Certificate2 certificate = new X509Certificate2();

                                        // With no match the bundle keeps its defaults: no
                                        // certificate, chain or QR issuer is set, yet it is still
                                        // handed to PdfSigner below.
                                        if (certCol.Count > 0)
                                        {
                                            // The first match is used when several certificates
                                            // share the serial or subject text.
                                            certificate = certCol[0];

                                            Org.BouncyCastle.X509.X509CertificateParser cp = new Org.BouncyCastle.X509.X509CertificateParser();

                                            // The chain holds one element, the signer certificate
                                            // itself re-parsed into BouncyCastle form from its DER
                                            // bytes; no issuer certificates are added.
                                            Org.BouncyCastle.X509.X509Certificate[] mCAChain = new Org.BouncyCastle.X509.X509Certificate[] { cp.ReadCertificate(certificate.RawData) };

                                            _certificateBundle.Certificate = certificate;
                                            _certificateBundle.SetCertificateChain(mCAChain);
                                            _certificateBundle.SetQrCodeIssuer(SourceQRCodeIssuer_Signer);
                                        }

                                        AppSettings2.LogSign(mLogSignFolder, "Processing lib files");

                                        PdfSigner _pdfSigner = new PdfSigner(Source_Path, Signed_Path, _certificateBundle);

                                        // The fifth argument is true here and false in the RSA
                                        // branch. Apart from that and the bundle, the two
                                        // SignAllFiles calls pass the same settings.
                                        _pdfSigner.SignAllFiles(_certificateBundle, Source_Path, Signed_Path, Destination_Path, true, SourceQRCodeIssuer_Signer, SourceImage, ArchivePath, SourcePutArsip);

                                        AppSettings2.LogSign(mLogSignFolder, "Token signing is finished.");
                                        #endregion
                                    }
                                    else if (SourceCertificateRSAIsCSP)
                                    {
                                        AppSettings2.LogSign(mLogSignFolder, "Using RSA Certificate.");

                                        // The RSA bundle is loaded from the configured certificate
                                        // file together with the QR code issuer, with no store
                                        // lookup.
                                        CertificateBundle _certificateBundle = new CertificateBundle(SourceCertificateFile, SourceQRCodeIssuer_Signer);

                                        PdfSigner _pdfSigner = new PdfSigner(Source_Path, Signed_Path, _certificateBundle);

                                        _pdfSigner.SignAllFiles(_certificateBundle, Source_Path, Signed_Path, Destination_Path, false, SourceQRCodeIssuer_Signer, SourceImage, ArchivePath, SourcePutArsip);

                                        AppSettings2.LogSign(mLogSignFolder, "RSA certificate signing is finished.");
                                    }

                                    AppSettings2.LogSign(mLogSignFolder, "Cleaning up signed source files.");

                                    // Directory.GetFiles is not recursive, so only PDFs directly
                                    // in Source_Path are cleaned up. The extension test ignores
                                    // case through ToUpper.
                                    string[] mSourceFiles = Directory.GetFiles(Source_Path);

                                    foreach (string mSourceFile in mSourceFiles)
                                    {
                                        if (Path.GetExtension(mSourceFile).ToUpper() == ".PDF")
                                        {
                                            // Takes the text after the last backslash, for example
                                            // C:\In\a.pdf gives a.pdf, and looks for that name in
                                            // the signed, archive and destination folders.
                                            string fileName = mSourceFile.Substring(mSourceFile.LastIndexOf('\\') + 1);
                                            string signedFile = Signed_Path + "\\" + fileName;
                                            string archivedFile = ArchivePath + "\\" + fileName;
                                            string destinationFile = Destination_Path + "\\" + fileName;

                                            // If the destination already has a file with that
                                            // name, it is replaced by the source file.
                                            if (File.Exists(signedFile) || File.Exists(archivedFile))
                                            {
                                                // A source PDF counts as done when a same-named file
                                                // exists in the signed folder or the archive. It is
                                                // copied, marked and only then deleted, so a failing
                                                // copy leaves the source in place for the next run.
                                                // PDFs with neither copy stay untouched.
                                                File.Copy(mSourceFile, destinationFile, true);
                                                FileHelper.MarkAsProcessed(destinationFile);

                                                File.Delete(mSourceFile);
                                            }
                                        }
                                    }

                                    AppSettings2.LogSign(mLogSignFolder, "Signed source files are cleaned up.");
                                }

                                AppSettings2.LogSign(mLogSignFolder, "Single folder mode is finished.");
                            }
                            else
                            {
                                AppSettings2.LogSign(mLogSignFolder, "Folder tree mode.");

                                // A missing root skips the whole tree walk, and only the finished
                                // entries are logged.
                                if (Directory.Exists(SourceRootPath))
                                {
                                    AppSettings2.LogSign(mLogSignFolder, "Source root path exists.");

                                    string[] mRootFiles = Directory.GetFiles(SourceRootPath, "*.*");
                                    string[] mLevel1Directories = Directory.GetDirectories(SourceRootPath);

                                    // Output folder names come from the last path segment. For a
                                    // root D:\Scan, the root's files go to
                                    // DestinationRootPath\Scan_original and Scan_signed. Deeper
                                    // folders drop the root name: D:\Scan\A\B maps to
                                    // DestinationRootPath\A\B\B_original and B_signed.
                                    string namaDir0 = SourceRootPath.Substring(SourceRootPath.LastIndexOf('\\') + 1);
                                    // These names are declared outside the loops and reassigned on
                                    // each pass, so every inner path is built from the names of
                                    // the current ancestors.
                                    string namaDir1 = string.Empty;
                                    string namaDir2 = string.Empty;
                                    string namaDir3 = string.Empty;

                                    AppSettings2.LogSign(mLogSignFolder, "File(s) on : " + SourceRootPath);
                                    AppSettings2.LogSign(mLogSignFolder, "File(s) is/are : " + mRootFiles.Length);

                                    string mRootDestination = DestinationRootPath + "\\" + namaDir0 + "_original";
                                    string mRootSigned = DestinationRootPath + "\\" + namaDir0 + "_signed";

                                    AppSettings2.LogSign(mLogSignFolder, mRootDestination + " - " + mRootSigned);

                                    // The root output folders are created only when the root holds
                                    // files of any type, not just PDFs.
                                    if (mRootFiles.Length > 0)
                                    {
                                        if (!Directory.Exists(mRootDestination))
                                        {
                                            Directory.CreateDirectory(mRootDestination);
                                        }

                                        if (!Directory.Exists(mRootSigned))
                                        {
                                            Directory.CreateDirectory(mRootSigned);
                                        }
                                    }

                                    // SignFolderFiles runs for the root even when it has no files
                                    // and its output folders were not created. The deeper levels
                                    // call it only when files exist.
                                    SignFolderFiles(SourceRootPath, mRootSigned, mRootDestination);

                                    AppSettings2.LogSign(mLogSignFolder, "Scanning sub folders.");

                                    // Five nested loops cover the first to fifth folder levels
                                    // below the root. Folders below the fifth level are never
                                    // scanned, and their files stay unsigned.
                                    for (int j = 0; j < mLevel1Directories.Length; j++)
                                    {
                                        string mDirectory1 = mLevel1Directories[j].ToString();
                                        // GetFiles lists every file both with the *.* pattern and
                                        // without one, so non-PDF files also count toward creating
                                        // output folders.
                                        string[] mFilesN0 = Directory.GetFiles(mDirectory1, "*.*");
                                        string[] mLevel2Directories = Directory.GetDirectories(mDirectory1);
                                        namaDir1 = mDirectory1.Substring(mDirectory1.LastIndexOf('\\') + 1);

                                        AppSettings2.LogSign(mLogSignFolder, "MN --> " + j + " directories --> " + mDirectory1);
                                        AppSettings2.LogSign(mLogSignFolder, "fileN0 --> " + mFilesN0.Length);

                                        if (mFilesN0.Length > 0)
                                        {
                                            string mDestination1 = DestinationRootPath + "\\" + namaDir1 + "\\" + namaDir1 + "_original";
                                            string mSigned1 = DestinationRootPath + "\\" + namaDir1 + "\\" + namaDir1 + "_signed";

                                            if (!Directory.Exists(mDestination1))
                                            {
                                                Directory.CreateDirectory(mDestination1);
                                            }

                                            if (!Directory.Exists(mSigned1))
                                            {
                                                Directory.CreateDirectory(mSigned1);
                                            }

                                            SignFolderFiles(mDirectory1, mSigned1, mDestination1);
                                        }

                                        for (int k = 0; k < mLevel2Directories.Length; k++)
                                        {
                                            string mDirectory2 = mLevel2Directories[k].ToString();
                                            string[] mFilesN1 = Directory.GetFiles(mDirectory2, "*.*");
                                            string[] mLevel3Directories = Directory.GetDirectories(mDirectory2);
                                            namaDir2 = mDirectory2.Substring(mDirectory2.LastIndexOf('\\') + 1);

                                            AppSettings2.LogSign(mLogSignFolder, "MN1 --> " + k + " directories --> " + mDirectory2);
                                            AppSettings2.LogSign(mLogSignFolder, "fileN1 --> " + mFilesN1.Length);

                                            if (mFilesN1.Length > 0)
                                            {
                                                string mDestination2 = DestinationRootPath + "\\" + namaDir1 + "\\" + namaDir2 + "\\" + namaDir2 + "_original";
                                                string mSigned2 = DestinationRootPath + "\\" + namaDir1 + "\\" + namaDir2 + "\\" + namaDir2 + "_signed";

                                                if (!Directory.Exists(mDestination2))
                                                {
                                                    Directory.CreateDirectory(mDestination2);
                                                }

                                                if (!Directory.Exists(mSigned2))
                                                {
                                                    Directory.CreateDirectory(mSigned2);
                                                }

                                                SignFolderFiles(mDirectory2, mSigned2, mDestination2);
                                            }

                                            for (int l = 0; l < mLevel3Directories.Length; l++)
                                            {
                                                string mDirectory3 = mLevel3Directories[l].ToString();
                                                string[] mFilesN2 = Directory.GetFiles(mDirectory3, "*.*");
                                                namaDir3 = mDirectory3.Substring(mDirectory3.LastIndexOf('\\') + 1);
                                                string[] mLevel4Directories = Directory.GetDirectories(mDirectory3);

                                                AppSettings2.LogSign(mLogSignFolder, "MN2 --> " + l + " directories --> " + mDirectory3);
                                                AppSettings2.LogSign(mLogSignFolder, "fileN2 --> " + mFilesN2.Length);

                                                if (mFilesN2.Length > 0)
                                                {
                                                    string mDestination3 = DestinationRootPath + "\\" + namaDir1 + "\\" + namaDir2 + "\\" + namaDir3 + "\\" + namaDir3 + "_original";
                                                    string mSigned3 = DestinationRootPath + "\\" + namaDir1 + "\\" + namaDir2 + "\\" + namaDir3 + "\\" + namaDir3 + "_signed";

                                                    if (!Directory.Exists(mDestination3))
                                                    {
                                                        Directory.CreateDirectory(mDestination3);
                                                    }

                                                    if (!Directory.Exists(mSigned3))
                                                    {
                                                        Directory.CreateDirectory(mSigned3);
                                                    }

                                                    SignFolderFiles(mDirectory3, mSigned3, mDestination3);
                                                }

                                                for (int m = 0; m < mLevel4Directories.Length; m++)
                                                {
                                                    string mDirectory4 = mLevel4Directories[m].ToString();
                                                    string[] mFilesN3 = Directory.GetFiles(mDirectory4);
                                                    string namaDir4 = mDirectory4.Substring(mDirectory4.LastIndexOf('\\') + 1);
                                                    string[] mLevel5Directories = Directory.GetDirectories(mDirectory4);

                                                    AppSettings2.LogSign(mLogSignFolder, "MN3 --> " + m + " directories --> " + mDirectory4);
                                                    AppSettings2.LogSign(mLogSignFolder, "fileN3 --> " + mFilesN3.Length);

                                                    // From this level on, the paths are built before the
                                                    // file count check. They are only used when files
                                                    // exist, so the outcome matches the levels above.
                                                    string mDestination4 = DestinationRootPath + "\\" + namaDir1 + "\\" + namaDir2 + "\\" + namaDir3 + "\\" + namaDir4 + "\\" + namaDir4 + "_original";
                                                    string mSigned4 = DestinationRootPath + "\\" + namaDir1 + "\\" + namaDir2 + "\\" + namaDir3 + "\\" + namaDir4 + "\\" + namaDir4 + "_signed";

                                                    if (mFilesN3.Length > 0)
                                                    {
                                                        if (!Directory.Exists(mDestination4))
                                                        {
                                                            Directory.CreateDirectory(mDestination4);
                                                        }

                                                        if (!Directory.Exists(mSigned4))
                                                        {
                                                            Directory.CreateDirectory(mSigned4);
                                                        }

                                                        SignFolderFiles(mDirectory4, mSigned4, mDestination4);
                                                    }

                                                    for (int n = 0; n < mLevel5Directories.Length; n++)
                                                    {
                                                        string mDirectory5 = mLevel5Directories[n].ToString();

                                                        // Only fifth-level folders are filtered: they are
                                                        // skipped when their full path contains Backup or
                                                        // Archive, case-sensitive. A match in any ancestor
                                                        // name also skips them.
                                                        if (!mDirectory5.Contains("Backup") && !mDirectory5.Contains("Archive"))
                                                        {
                                                            string[] mFilesN4 = Directory.GetFiles(mDirectory5);
                                                            string namaDir5 = mDirectory5.Substring(mDirectory5.LastIndexOf('\\') + 1);

                                                            AppSettings2.LogSign(mLogSignFolder, "MN4 --> " + n + " directories --> " + mDirectory5);
                                                            AppSettings2.LogSign(mLogSignFolder, "fileN4 --> " + mFilesN4.Length);

                                                            string mDestination5 = DestinationRootPath + "\\" + namaDir1 + "\\" + namaDir2 + "\\" + namaDir3 + "\\" + namaDir4 + "\\" + namaDir5 + "\\" + namaDir5 + "_original";
                                                            string mSigned5 = DestinationRootPath + "\\" + namaDir1 + "\\" + namaDir2 + "\\" + namaDir3 + "\\" + namaDir4 + "\\" + namaDir5 + "\\" + namaDir5 + "_signed";

                                                            if (mFilesN4.Length > 0)
                                                            {
                                                                if (!Directory.Exists(mDestination5))
                                                                {
                                                                    Directory.CreateDirectory(mDestination5);
                                                                }

                                                                if (!Directory.Exists(mSigned5))
                                                                {
                                                                    Directory.CreateDirectory(mSigned5);
                                                                }

                                                                SignFolderFiles(mDirectory5, mSigned5, mDestination5);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    AppSettings2.LogSign(mLogSignFolder, "Sub folders are processed.");
                                }

                                AppSettings2.LogSign(mLogSignFolder, "Folder tree mode is finished.");
                            }

                            AppSettings2.LogSign(mLogSignFolder, "Deployment mode execution is finished.");
                        }
                        catch (Exception ex)
                        {
                            // Any exception in the signing pass is logged with its message only,
                            // and the process exits with code 0, the same code as a finished run.
                            // Folders not yet reached stay unprocessed.
                            AppSettings2.LogSign(mLogSignFolder, "Error detected. DotNet_Main --> " + ex.Message);
                            Environment.Exit(0);
                        }

                        AppSettings2.LogSign(mLogSignFolder, "Execution is finished");
                        AppSettings2.LogSign(mLogSignFolder, "End of execution");
                        // Exiting here keeps the signing run from falling through to the UI start
                        // below.
                        Environment.Exit(0);
                    }
                }

                if (!mDeployment)
                {
                    #region Start Application
                    try
                    {
                        // The client process is launched only when pub_ComputerPassDSignLogin is
                        // false. Its argument string is the patch value, the default source, a
                        // space, and the same prefix used at startup. A failed launch is ignored.
                        if (AppInfo.pub_ComputerPassDSignLogin == false)
                        {
                            ProcessStartInfo mProcessStartInfo;
                            mProcessStartInfo = new ProcessStartInfo();
                            mProcessStartInfo.FileName = Application.StartupPath + AppInfo.Evnolix_DSign_Client_Path_File;
                            mProcessStartInfo.Arguments = AppInfo.Evnolix_DSign_2026_Client_Patch + AppInfo.pub_DefaultSource + @" " + AppInfo.Evnolix_DSign_Execption_Prefix;
                            Process.Start(mProcessStartInfo);
                        }
                    }
                    catch
                    {

                    }
                    // Application.Run blocks until MainForm closes, and Main returns after it.
                    Application.Run(new MainForm());
                    #endregion
                }
            }
        }
        catch (Exception ex)
        {
            // Reached by errors from startup, the license check, log and setting reads before the
            // signing try, or the UI.
            MessageBox.Show(ex.Message);
        }
    }

    /// <summary>
    /// Signs one folder and clears its handled PDFs, for folder tree mode. Settings and the
    /// certificate are read again on every call, so the store is opened once per folder. Callers
    /// create the output folders first, except the root call when the root holds no files.
    /// </summary>
    private static void SignFolderFiles(String mSourcePath, String mSignedPath, String mDestinationPath)
    {
        bool Allow_EMeterai = ConfigReader.AsBoolean(ConfigurationManager.AppSettings["Allow_EMeterai"]);
        string SourceCertificateIssuer_Signer = ConfigReader.AsString(ConfigurationManager.AppSettings["SourceCertificateIssuer_Signer"]);
        string SourceCertificateSerial_Signer = ConfigReader.AsString(ConfigurationManager.AppSettings["SourceCertificateSerial_Signer"]);
        bool SourceCertificateRSAIsCSP = ConfigReader.AsBoolean(ConfigurationManager.AppSettings["SourceCertificateRSAIsCSP"]);
        string SourceCertificateFile = ConfigReader.AsString(ConfigurationManager.AppSettings["SourceCertificateFile"]);
        string SourceQRCodeIssuer_Signer = ConfigReader.AsString(ConfigurationManager.AppSettings["SourceQRCodeIssuer_Signer"]);
        string SourceImage = ConfigReader.AsString(ConfigurationManager.AppSettings["SourceImage"]);
        string ArchivePath = ConfigReader.AsString(ConfigurationManager.AppSettings["ArchivePath"]);
        bool SourcePutArsip = ConfigReader.AsBoolean(ConfigurationManager.AppSettings["SourcePutArsip"]);

        // Log calls in this method pass an empty folder, whereas Main passes the LogSignFolder
        // setting.
        string mLogSignFolder = string.Empty;

        AppSettings2.LogSign(mLogSignFolder, "Signing folder : " + mSourcePath + " --> " + mSignedPath + " --> " + mDestinationPath);

        // Same choice as in single folder mode: the store certificate wins over the RSA file, and
        // when neither is enabled only the cleanup runs.
        if (Allow_EMeterai)
        {
            AppSettings2.LogSign(string.Empty, "Using Token for folder.");

            CertificateBundle _certificateBundle = new CertificateBundle();

            X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);

            store.Open(OpenFlags.ReadOnly);

            X509Certificate2Collection certCol;

            if (SourceCertificateSerial_Signer.ToString() != string.Empty)
            {
                certCol = store.Certificates.Find(X509FindType.FindBySerialNumber, SourceCertificateSerial_Signer, false);
            }
            else
            {
                certCol = store.Certificates.Find(X509FindType.FindBySubjectName, SourceCertificateIssuer_Signer, false);
            }

            store.Close();

            X509Certificate2 certificate = new X509Certificate2();

            if (certCol.Count > 0)
            {
                certificate = certCol[0];

                Org.BouncyCastle.X509.X509CertificateParser cp = new Org.BouncyCastle.X509.X509CertificateParser();

                Org.BouncyCastle.X509.X509Certificate[] mCAChain = new Org.BouncyCastle.X509.X509Certificate[] { cp.ReadCertificate(certificate.RawData) };

                _certificateBundle.Certificate = certificate;
                _certificateBundle.SetCertificateChain(mCAChain);
                _certificateBundle.SetQrCodeIssuer(SourceQRCodeIssuer_Signer);
            }

            PdfSigner _pdfSigner = new PdfSigner(mSourcePath, mSignedPath, _certificateBundle);

            _pdfSigner.SignAllFiles(_certificateBundle, mSourcePath, mSignedPath, mDestinationPath, true, SourceQRCodeIssuer_Signer, SourceImage, ArchivePath, SourcePutArsip);
        }
        else if (SourceCertificateRSAIsCSP)
        {
            AppSettings2.LogSign(string.Empty, "Using RSA Certificate for folder.");

            CertificateBundle _certificateBundle = new CertificateBundle(SourceCertificateFile, SourceQRCodeIssuer_Signer);

            PdfSigner _pdfSigner = new PdfSigner(mSourcePath, mSignedPath, _certificateBundle);

            _pdfSigner.SignAllFiles(_certificateBundle, mSourcePath, mSignedPath, mDestinationPath, false, SourceQRCodeIssuer_Signer, SourceImage, ArchivePath, SourcePutArsip);
        }

        // Files are listed after signing and non-recursively, so each subfolder is left to its own
        // call.
        string[] mSourceFiles = Directory.GetFiles(mSourcePath);

        AppSettings2.LogSign(string.Empty, "Cleaning up signed source files in folder.");

        foreach (string mSourceFile in mSourceFiles)
        {
            if (Path.GetExtension(mSourceFile).ToUpper() == ".PDF")
            {
                string fileName = mSourceFile.Substring(mSourceFile.LastIndexOf('\\') + 1);
                string signedFile = mSignedPath + "\\" + fileName;
                // ArchivePath is one folder shared by every source folder, so a same-named PDF
                // archived from another folder also marks this file as handled.
                string archivedFile = ArchivePath + "\\" + fileName;
                string destinationFile = mDestinationPath + "\\" + fileName;

                if (File.Exists(signedFile) || File.Exists(archivedFile))
                {
                    // Unlike single folder mode, an existing destination file is kept. The source
                    // is moved and marked only when the name is free, and deleted either way.
                    // After a successful move the source is gone, and File.Delete on a missing
                    // file does nothing.
                    if (!File.Exists(destinationFile))
                    {
                        File.Move(mSourceFile, destinationFile);
                        FileHelper.MarkAsProcessed(destinationFile);
                    }

                    File.Delete(mSourceFile);
                }
            }
        }

        AppSettings2.LogSign(string.Empty, "Folder is processed.");
    }
}
