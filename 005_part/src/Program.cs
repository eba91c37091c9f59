/*
 * Starts the application: it carries a per-version file forward, swaps in a staged executable if
 * one is present, checks the license, and then either runs a headless signing pass or opens the
 * main form. The headless pass is chosen when the first command-line argument starts with -file:,
 * and it takes every folder path, certificate choice and logo setting from appSettings. It either
 * signs one input folder and moves the originals to a result folder, or walks a process folder up
 * to five levels deep, handing the root and subfolders that hold files to SignFolder with Done and
 * Fail paths built under the output root. SignFolder repeats the certificate lookup and signing
 * for one folder, then moves originals that have a same-named counterpart. The headless path never
 * reaches the main form; it ends with Environment.Exit(0) or in the message box that catches
 * startup errors.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using System.Configuration;

using Org.BouncyCastle.X509;

static class Program
{
    /// <summary>
    /// The main entry point for the application.
    /// </summary>
    [STAThread]
    private static void Main()
    {
        // Any exception not caught by the inner handlers below, including ones from the license
        // check, settings loading or the main form, ends up in the message box at the bottom of
        // Main.
        try
        {
            // Copies a version-specific file forward once: the path is the startup folder plus a
            // fixed prefix, AppInfo.es and a fixed suffix, and when it is missing the same name
            // built with AppInfo.es minus one is copied in. For example, with AppInfo.es equal to
            // 7 the file named with 6 is copied to the name with 7. Any failure is ignored so
            // startup continues.
            try
            { // Carry the file of the previous version over to the current version
                String currentVersionFile = Application.StartupPath + ResourceStrings.Get(1504818547) + AppInfo.es + ResourceStrings.Get(1504818440);
                if (!File.Exists(currentVersionFile))
                {
                    String previousVersionFile = Application.StartupPath + ResourceStrings.Get(1504818547) + (AppInfo.es - 1) + ResourceStrings.Get(1504818440);
                    // Copy without overwrite is enough here because the target was just found
                    // missing.
                    if (File.Exists(previousVersionFile))
                        File.Copy(previousVersionFile, currentVersionFile);
                }
            }
            catch
            { }

            Telerik.WinControls.RadTypeResolver.Instance.ResolveTypesInCurrentAssembly = true;

            // Both visual-style calls must come before any window is created, since
            // SetCompatibleTextRenderingDefault throws once one exists, so they precede the
            // license dialog.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            try
            {
                // A staged EmSignReg.exe in the startup folder triggers a swap: the current
                // PrjEvnolixDSignReg.exe is renamed to a backup, the staged file is copied in its
                // place and then removed. When no staged file exists this block does nothing.
                if (File.Exists(Application.StartupPath + "\\EmSignReg.exe"))
                {
                    try
                    {
                        // Back up the current executable and replace it with the update
                        if (File.Exists(Application.StartupPath + "\\PrjEvnolixDSignReg.exe"))
                        {
                            // File.Move throws if the destination already exists, so a backup left
                            // by an earlier swap is deleted first.
                            if (File.Exists(Application.StartupPath + "\\bkPrjEvnolixDSignReg.exe"))
                                File.Delete(Application.StartupPath + "\\bkPrjEvnolixDSignReg.exe");
                            File.Move(Application.StartupPath + "\\PrjEvnolixDSignReg.exe", Application.StartupPath + "\\bkPrjEvnolixDSignReg.exe");
                        }

                        // Overwrite is true so the copy succeeds whether or not the rename above
                        // happened.
                        File.Copy(Application.StartupPath + "\\EmSignReg.exe", Application.StartupPath + "\\PrjEvnolixDSignReg.exe", true);
                        // Removing the staged file keeps the next start from repeating the swap.
                        File.Delete(Application.StartupPath + "\\EmSignReg.exe");
                    }
                    catch
                    {
                        // Restore the backup
                        try
                        {
                            // Any failure in the swap lands here and the backup is copied back
                            // over the executable; if no backup exists or this copy fails too, the
                            // error is ignored and startup goes on.
                            File.Copy(Application.StartupPath + "\\bkPrjEvnolixDSignReg.exe", Application.StartupPath + "\\PrjEvnolixDSignReg.exe", true);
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

            //INPUT : PrjEvnolixDSignReg.exe [Path_For_Files]
            if (!LicenseManager.TryLoadLicense())
            {
                // ShowDialog blocks until the dialog closes; Main then continues whatever the
                // dialog did, and the next check decides whether anything else runs.
                LicenseForm licenseForm = new LicenseForm();
                licenseForm.ShowDialog();
            }

            // Everything after this point, including both the headless pass and the main form,
            // runs only when AppInfo.el or AppInfo.em is true; otherwise Main simply returns.
            if (AppInfo.el || AppInfo.em)
            {
                // Loaded before any of the MailSettings log calls below.
                MailSettings.Load();

                // Get all command line arguments
                String[] args = Environment.GetCommandLineArgs();

                Boolean isSilentMode = false;
                // GetCommandLineArgs puts the executable path at index 0, so index 1 is the first
                // real argument; with no arguments the headless branch is skipped and the UI
                // starts. The prefix check is case-insensitive, so -FILE:x also matches, and the
                // text after the prefix is never read.
                if (args.Length > 1)
                {
                    // Trim to clear white spaces of given arguments
                    String command = args[1].Trim();

                    //Filter process according to silent command
                    if (command.ToLower().StartsWith("-file:"))
                    {
                        //Get Log file path
                        String logFile = ObjectHelper.ToSafeString(ConfigurationManager.AppSettings["DebugFile"]);
                        DateTime expiryDate = AppInfo.ew();
                        DateTime now = DateTime.Now;

                        MailSettings.WriteLog(logFile, "START Silent Log File ]------>");

                        // The comparison is strict and includes the time of day, so a run at
                        // exactly the returned instant still goes on to sign.
                        if (now > expiryDate)
                        {
                            MailSettings.jb(logFile, "TimeistooGoodProject" + now + "---->" + expiryDate + "]------TimeistooGood");
                            FileHelper.fe(Application.StartupPath + "\\MyRegistration.LogFile.xml", false);
                            // Ends with exit code 0, the same code a completed run returns.
                            Environment.Exit(0);
                        }

                        MailSettings.WriteLog(logFile, "TimePassed]------>");

                        //Avoid starting the user interface
                        isSilentMode = true;

                        //Begins silent signing operation
                        try
                        {
                            // All headless inputs come from appSettings, not from the command
                            // line. PDFFilePath is the input folder, DebugFile serves both as the
                            // log path and as the folder checked for a same-named file after
                            // signing, and ResultFilePath receives the originals.
                            String pdfPath = ObjectHelper.ToSafeString(ConfigurationManager.AppSettings["PDFFilePath"]);
                            String resultFilePath = ObjectHelper.ToSafeString(ConfigurationManager.AppSettings["ResultFilePath"]);
                            String debugFilePath = ObjectHelper.ToSafeString(ConfigurationManager.AppSettings["DebugFile"]);
                            Boolean isWindowsStore = ObjectHelper.ToBool(ConfigurationManager.AppSettings["isWindStore"]);
                            String certificateSubject = ObjectHelper.ToSafeString(ConfigurationManager.AppSettings["StoreCertificatesubject"]);
                            String certificateSerialNo = ObjectHelper.ToSafeString(ConfigurationManager.AppSettings["StoreCertificateSno"]);
                            Boolean isClientCertificate = ObjectHelper.ToBool(ConfigurationManager.AppSettings["isClient"]);
                            String clientCertificate = ObjectHelper.ToSafeString(ConfigurationManager.AppSettings["SelectedClientCertificate"]); // Selected Client System Token/File Path
                            String showLogo2OnPage = ObjectHelper.ToSafeString(ConfigurationManager.AppSettings["sShowLogo2OnPage"]);
                            String logo = ObjectHelper.ToSafeString(ConfigurationManager.AppSettings["Logo"]);
                            String logo2 = ObjectHelper.ToSafeString(ConfigurationManager.AppSettings["Logo2"]);
                            // The key for this flag comes from ResourceStrings, unlike the literal
                            // keys around it; SignFolder reads the same key.
                            Boolean signingOption = ObjectHelper.ToBool(ConfigurationManager.AppSettings[ResourceStrings.Get(1504818424)]);
                            Boolean isProcessFolder = ObjectHelper.ToBool(ConfigurationManager.AppSettings["IsProcessFolder"]);
                            String processFolderPath = ObjectHelper.ToSafeString(ConfigurationManager.AppSettings["ProcessFolderPath"]);
                            String processOutputPath = ObjectHelper.ToSafeString(ConfigurationManager.AppSettings["ProcessOutput"]);

                            MailSettings.WriteLog(logFile, "]------>");

                            // IsProcessFolder chooses between signing the single PDFFilePath
                            // folder and walking the ProcessFolderPath tree.
                            if (!isProcessFolder)
                            {
                                MailSettings.WriteLog(logFile, "IsMachineModeClientType]------>True");

                                // Both folders must already exist; if either is missing nothing is
                                // signed or moved and only log lines are written.
                                if (Directory.Exists(pdfPath) && Directory.Exists(resultFilePath))
                                {
                                    MailSettings.WriteLog(logFile, "]------>");

                                    // The Windows store takes precedence when both isWindStore and
                                    // isClient are true; when neither is, no signing happens but
                                    // the move loop below still runs.
                                    if (isWindowsStore) // If Windows Store
                                    {
                                        MailSettings.WriteLog(logFile, "UseWithWindowsCertificateStore]------>True");

                                        CertificateBundle storeCertificate = new CertificateBundle();
                                        // Only the current user's personal store is searched,
                                        // opened read-only.
                                        System.Security.Cryptography.X509Certificates.X509Store store = new System.Security.Cryptography.X509Certificates.X509Store(System.Security.Cryptography.X509Certificates.StoreName.My, System.Security.Cryptography.X509Certificates.StoreLocation.CurrentUser);
                                        store.Open(System.Security.Cryptography.X509Certificates.OpenFlags.ReadOnly);

                                        // Find certificate
                                        System.Security.Cryptography.X509Certificates.X509Certificate2Collection found;
                                        // A non-empty serial number wins; the subject name is used
                                        // only when the serial setting is empty. The last Find
                                        // argument false means matching certificates are returned
                                        // even if they are expired or untrusted.
                                        if (certificateSerialNo.ToString() != String.Empty)
                                        {
                                            found = store.Certificates.Find(System.Security.Cryptography.X509Certificates.X509FindType.FindBySerialNumber, certificateSerialNo, false);
                                        }
                                        else
                                        {
                                            found = store.Certificates.Find(System.Security.Cryptography.X509Certificates.X509FindType.FindBySubjectName, certificateSubject, false);
                                        }

                                        // The found collection stays usable after the store is
                                        // closed.
                                        store.Close();

                                        System.Security.Cryptography.X509Certificates.X509Certificate2 certificate = new System.Security.Cryptography.X509Certificates.X509Certificate2();

                                        // Only the first match is used; with no match the bundle
                                        // is still passed to the signer, with no certificate or
                                        // chain set on it.
                                        if (found.Count > 0)
                                        {
                                            certificate = found[0];

                                            X509CertificateParser parser = new X509CertificateParser();

                                            // The chain holds just the signing certificate itself,
                                            // re-parsed from its DER bytes into a BouncyCastle
                                            // certificate; no issuer certificates are added.
                                            X509Certificate[] chain = new X509Certificate[] {
                                                parser.ReadCertificate(certificate.RawData)
                                            };
                                            storeCertificate.Certificate = certificate;
                                            storeCertificate.SetCertificateChain(chain);
                                            storeCertificate.SetQrCodeIssuer(showLogo2OnPage);
                                        }

                                        MailSettings.WriteLog(logFile, "InEMSASigning]------>");

                                        // Here debugFilePath is passed as the result folder and
                                        // resultFilePath as the output folder; the fifth argument
                                        // to SignDirectory is true for the store branch and false
                                        // for the token branch.
                                        PdfSigner signer = new PdfSigner(pdfPath, debugFilePath, storeCertificate);
                                        signer.SignDirectory(storeCertificate, pdfPath, debugFilePath, resultFilePath, true, showLogo2OnPage, logo, logo2, signingOption);

                                        MailSettings.WriteLog(logFile, "OutEMSASigning]------>");
                                    }
                                    else if (isClientCertificate)
                                    {
                                        //Certificate Object for System Token certificate
                                        MailSettings.WriteLog(logFile, "EmsaIccRevocationCheck]------>True");
                                        // The token bundle is built from the
                                        // SelectedClientCertificate setting and the same
                                        // sShowLogo2OnPage value the store branch hands to
                                        // SetQrCodeIssuer.
                                        CertificateBundle tokenCertificate = new CertificateBundle(clientCertificate, showLogo2OnPage);

                                        PdfSigner signer = new PdfSigner(pdfPath, debugFilePath, tokenCertificate);
                                        signer.SignDirectory(tokenCertificate, pdfPath, debugFilePath, resultFilePath, false, showLogo2OnPage, logo, logo2, signingOption);

                                        MailSettings.WriteLog(logFile, "OutCompetentAuthoritySigning]------>");
                                    }

                                    MailSettings.WriteLog(logFile, "]------>");

                                    //Finally move signed files to the result folder
                                    String[] files = Directory.GetFiles(pdfPath);
                                    // Runs after signing over every file still in the input
                                    // folder. A PDF, matched case-insensitively, counts as done
                                    // when a same-named file exists in the DebugFile folder or in
                                    // the Logo2 folder. For example, In\a.pdf with Debug\a.pdf
                                    // present is moved to Result\a.pdf; files with no such match
                                    // stay where they are.
                                    foreach (String file in files)
                                    {
                                        if (Path.GetExtension(file).ToUpper() == ".PDF")
                                        {
                                            String fileName = Path.GetFileName(file);
                                            // Paths are joined with a literal backslash, so a
                                            // setting that already ends in one yields a doubled
                                            // separator, which Windows path APIs accept.
                                            String signedFile = debugFilePath + "\\" + fileName;
                                            String logo2File = logo2 + "\\" + fileName;
                                            String targetFile = resultFilePath + "\\" + fileName;

                                            if (File.Exists(signedFile) || File.Exists(logo2File))
                                            {
                                                // If the result folder already has that name, the
                                                // original is not moved and the delete below simply
                                                // removes it.
                                                if (!File.Exists(targetFile))
                                                {
                                                    // After a successful move the File.Delete below
                                                    // finds nothing and, as File.Delete does for a
                                                    // missing file, does not throw.
                                                    File.Move(file, targetFile);
                                                    // Called on the moved file; its result does not
                                                    // affect the delete that follows.
                                                    FileHelper2.IsFileReady(targetFile);
                                                }
                                                //Delete the original file
                                                File.Delete(file);
                                            }
                                        }
                                    }
                                    MailSettings.WriteLog(logFile, "]------>");
                                }

                                MailSettings.WriteLog(logFile, "]------>");
                            }
                            else
                            {
                                // Process-folder mode signs ProcessFolderPath and then up to five
                                // levels of subfolders beneath it, each with its own Done and Fail
                                // folders under ProcessOutput.
                                MailSettings.WriteLog(logFile, "InProcessFolder]------>");
                                if (Directory.Exists(processFolderPath))
                                {
                                    MailSettings.WriteLog(logFile, "]------>");

                                    // Root files and subfolders are listed once here, before the
                                    // root folder is signed.
                                    String[] rootFiles = Directory.GetFiles(processFolderPath, "*.pdf");
                                    String[] rootFolders = Directory.GetDirectories(processFolderPath);

                                    String rootName = Path.GetFileName(processFolderPath);
                                    MailSettings.WriteLog(logFile, "]------>" + processFolderPath);

                                    MailSettings.WriteLog(logFile, "Transp]------>" + rootFiles.Length);

                                    // Example: ProcessFolderPath C:\In\Batch with ProcessOutput
                                    // D:\Out gives D:\Out\Batch\Done and D:\Out\Batch\Fail. A
                                    // trailing backslash on ProcessFolderPath makes rootName
                                    // empty, giving D:\Out\\Done.
                                    String doneFolder = processOutputPath + "\\" + rootName + "\\Done"; // Done Folder
                                    String failFolder = processOutputPath + "\\" + rootName + "\\Fail"; // Fail Folder

                                    MailSettings.WriteLog(logFile, doneFolder + "]------>" + failFolder);
                                    // The root Done and Fail folders are created only when the
                                    // root holds PDFs, yet SignFolder is called on the root either
                                    // way.
                                    if (rootFiles.Length > 0)
                                    {
                                        if (!Directory.Exists(doneFolder))
                                        {
                                            Directory.CreateDirectory(doneFolder);
                                        }

                                        if (!Directory.Exists(failFolder))
                                        {
                                            Directory.CreateDirectory(failFolder);
                                        }
                                    }

                                    // SignFolder receives the Done path as its result folder and
                                    // the Fail path as its output folder, so an original is moved
                                    // into the Fail path once a same-named file exists in the Done
                                    // path or the Logo2 folder.
                                    SignFolder(processFolderPath, doneFolder, failFolder);

                                    MailSettings.WriteLog(logFile, "]------>");

                                    // Sign the sub folders, down to five levels
                                    for (int first = 0; first < rootFolders.Length; first++)
                                    {
                                        // Each of the five nested loops handles one depth below
                                        // the root; anything deeper than the fifth level is not
                                        // visited.
                                        String firstFolder = rootFolders[first];
                                        String[] firstFiles = Directory.GetFiles(firstFolder, "*.pdf");
                                        String[] firstSubFolders = Directory.GetDirectories(firstFolder);
                                        String firstName = Path.GetFileName(firstFolder);

                                        MailSettings.WriteLog(logFile, ResourceStrings.Get(1504819856) + first + ResourceStrings.Get(1504819875) + firstFolder);
                                        MailSettings.WriteLog(logFile, ResourceStrings.Get(1504819892) + firstFiles.Length);

                                        // The first three levels count only *.pdf files, so a
                                        // folder with no PDFs is skipped for signing but its
                                        // subfolders are still walked.
                                        if (firstFiles.Length > 0)
                                        {
                                            // Output paths drop the root name and repeat the leaf
                                            // name: C:\In\Batch\A gives D:\Out\A\A\Done and
                                            // D:\Out\A\A\Fail.
                                            String firstDone = processOutputPath + "\\" + firstName + "\\" + firstName + "\\Done";
                                            String firstFail = processOutputPath + "\\" + firstName + "\\" + firstName + "\\Fail";
                                            if (!Directory.Exists(firstDone))
                                            {
                                                Directory.CreateDirectory(firstDone);
                                            }
                                            if (!Directory.Exists(firstFail))
                                            {
                                                Directory.CreateDirectory(firstFail);
                                            }
                                            SignFolder(firstFolder, firstDone, firstFail);
                                        }

                                        for (int second = 0; second < firstSubFolders.Length; second++)
                                        {
                                            String secondFolder = firstSubFolders[second];
                                            String[] secondFiles = Directory.GetFiles(secondFolder, "*.pdf");
                                            String[] secondSubFolders = Directory.GetDirectories(secondFolder);
                                            String secondName = Path.GetFileName(secondFolder);

                                            MailSettings.WriteLog(logFile, ResourceStrings.Get(1504819523) + second + ResourceStrings.Get(1504819875) + secondFolder);
                                            MailSettings.WriteLog(logFile, ResourceStrings.Get(1504819550) + secondFiles.Length);

                                            if (secondFiles.Length > 0)
                                            {
                                                // For C:\In\Batch\A\B this gives D:\Out\A\B\B\Done;
                                                // each deeper level appends its own name and then
                                                // repeats it once.
                                                String secondDone = processOutputPath + "\\" + firstName + "\\" + secondName + "\\" + secondName + "\\Done";
                                                String secondFail = processOutputPath + "\\" + firstName + "\\" + secondName + "\\" + secondName + "\\Fail";
                                                if (!Directory.Exists(secondDone))
                                                {
                                                    Directory.CreateDirectory(secondDone);
                                                }
                                                if (!Directory.Exists(secondFail))
                                                {
                                                    Directory.CreateDirectory(secondFail);
                                                }
                                                SignFolder(secondFolder, secondDone, secondFail);
                                            }

                                            for (int third = 0; third < secondSubFolders.Length; third++)
                                            {
                                                String thirdFolder = secondSubFolders[third];
                                                String[] thirdFiles = Directory.GetFiles(thirdFolder, "*.pdf");
                                                String thirdName = Path.GetFileName(thirdFolder);
                                                String[] thirdSubFolders = Directory.GetDirectories(thirdFolder);

                                                MailSettings.WriteLog(logFile, ResourceStrings.Get(1504819574) + third + ResourceStrings.Get(1504819875) + thirdFolder);
                                                MailSettings.WriteLog(logFile, ResourceStrings.Get(1504819457) + thirdFiles.Length);

                                                if (thirdFiles.Length > 0)
                                                {
                                                    // Third level: C:\In\Batch\A\B\C maps to
                                                    // D:\Out\A\B\C\C\Done and the matching Fail path.
                                                    String thirdDone = processOutputPath + "\\" + firstName + "\\" + secondName + "\\" + thirdName + "\\" + thirdName + "\\Done";
                                                    String thirdFail = processOutputPath + "\\" + firstName + "\\" + secondName + "\\" + thirdName + "\\" + thirdName + "\\Fail";
                                                    if (!Directory.Exists(thirdDone))
                                                    {
                                                        Directory.CreateDirectory(thirdDone);
                                                    }
                                                    if (!Directory.Exists(thirdFail))
                                                    {
                                                        Directory.CreateDirectory(thirdFail);
                                                    }
                                                    SignFolder(thirdFolder, thirdDone, thirdFail);
                                                }

                                                for (int fourth = 0; fourth < thirdSubFolders.Length; fourth++)
                                                {
                                                    String fourthFolder = thirdSubFolders[fourth];
                                                    // From the fourth level on, all files are counted,
                                                    // not just *.pdf, so a folder holding any file gets
                                                    // Done and Fail folders and a SignFolder call.
                                                    String[] fourthFiles = Directory.GetFiles(fourthFolder);
                                                    String fourthName = Path.GetFileName(fourthFolder);
                                                    String[] fourthSubFolders = Directory.GetDirectories(fourthFolder);

                                                    MailSettings.WriteLog(logFile, ResourceStrings.Get(1504819482) + fourth + ResourceStrings.Get(1504819875) + fourthFolder);
                                                    MailSettings.WriteLog(logFile, ResourceStrings.Get(1504819509) + fourthFiles.Length);

                                                    // Computed even when the folder has no files, but
                                                    // only used inside the check below.
                                                    String fourthDone = processOutputPath + "\\" + firstName + "\\" + secondName + "\\" + thirdName + "\\" + fourthName + "\\" + fourthName + "\\Done";
                                                    String fourthFail = processOutputPath + "\\" + firstName + "\\" + secondName + "\\" + thirdName + "\\" + fourthName + "\\" + fourthName + "\\Fail";

                                                    if (fourthFiles.Length > 0)
                                                    {
                                                        if (!Directory.Exists(fourthDone))
                                                        {
                                                            Directory.CreateDirectory(fourthDone);
                                                        }
                                                        if (!Directory.Exists(fourthFail))
                                                        {
                                                            Directory.CreateDirectory(fourthFail);
                                                        }
                                                        SignFolder(fourthFolder, fourthDone, fourthFail);
                                                    }

                                                    for (int fifth = 0; fifth < fourthSubFolders.Length; fifth++)
                                                    {
                                                        String fifthFolder = fourthSubFolders[fifth];
                                                        // Fifth-level folders whose full path contains
                                                        // either of two resource strings are skipped
                                                        // entirely, including their files; String.Contains
                                                        // matches case-sensitively anywhere in the path.
                                                        if (!fifthFolder.Contains(ResourceStrings.Get(1504819657)) && !fifthFolder.Contains(ResourceStrings.Get(1504819672)))
                                                        {
                                                            String[] fifthFiles = Directory.GetFiles(fifthFolder);
                                                            String fifthName = Path.GetFileName(fifthFolder);

                                                            MailSettings.WriteLog(logFile, ResourceStrings.Get(1504819693) + fifth + ResourceStrings.Get(1504819875) + fifthFolder);
                                                            MailSettings.WriteLog(logFile, ResourceStrings.Get(1504819704) + fifthFiles.Length);

                                                            // For C:\In\Batch\A\B\C\D\E this gives
                                                            // D:\Out\A\B\C\D\E\E\Done.
                                                            String fifthDone = processOutputPath + "\\" + firstName + "\\" + secondName + "\\" + thirdName + "\\" + fourthName + "\\" + fifthName + "\\" + fifthName + "\\Done";
                                                            String fifthFail = processOutputPath + "\\" + firstName + "\\" + secondName + "\\" + thirdName + "\\" + fourthName + "\\" + fifthName + "\\" + fifthName + "\\Fail";

                                                            if (fifthFiles.Length > 0)
                                                            {
                                                                if (!Directory.Exists(fifthDone))
                                                                {
                                                                    Directory.CreateDirectory(fifthDone);
                                                                }
                                                                if (!Directory.Exists(fifthFail))
                                                                {
                                                                    Directory.CreateDirectory(fifthFail);
                                                                }
                                                                SignFolder(fifthFolder, fifthDone, fifthFail);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    MailSettings.WriteLog(logFile, "]------>");
                                }

                                MailSettings.WriteLog(logFile, "]------>");
                            }
                            MailSettings.WriteLog(logFile, "]------>");
                        }
                        catch (Exception oo)
                        {   //Catch the exception of the silent signing process
                            // Any exception in either mode stops the whole run at that point:
                            // files and folders not yet reached stay untouched, the message is
                            // logged, and the process exits with code 0.
                            MailSettings.WriteLog(logFile, "SilentSigningFailed " + oo.Message);

                            //Forcefully terminate the program
                            Environment.Exit(0);
                        }

                        MailSettings.WriteLog(logFile, "]------>");

                        //Last block in log file of a silent process
                        MailSettings.WriteLog(logFile, "]------>");

                        //Completed the silent signing process
                        Environment.Exit(0);
                    }
                }

                // Reached only without the -file: argument, since every headless path exits or
                // throws before this point.
                if (isSilentMode == false)
                {
                    try
                    {
                        // Unless AppInfo.ev is true, MyRegMOUManager.exe is launched without
                        // waiting for it; a failure to start it is ignored and the main form still
                        // opens.
                        if (!AppInfo.ev)
                        {
                            ProcessStartInfo info = new ProcessStartInfo();
                            info.FileName = Application.StartupPath + "\\MyRegMOUManager.exe";
                            // Passes AppInfo.ei after /lt: and AppInfo.es after /pt:,
                            // space-separated.
                            info.Arguments = "/lt:" + AppInfo.ei + " /pt:" + AppInfo.es;

                            Process.Start(info);
                        }
                    }
                    catch
                    { }

                    // Application.Run blocks until the main form closes, which ends Main.
                    Application.Run(new MainForm());
                }
            }
        }
        catch (Exception ex)
        {
            // Only the exception message is shown, and Main returns afterwards.
            MessageBox.Show(ex.Message);
        }
    }  // Main

    /// <summary>
    /// Signs the PDF files of one folder and moves the signed originals to the output folder.
    /// </summary>
    /// <param name="pdfPath">PDF folder path.</param>
    /// <param name="resultPath">Result folder path.</param>
    /// <param name="outputPath">Output folder path.</param>
    private static void SignFolder(string pdfPath, string resultPath, string outputPath)
    {
        String[] fileList;

        // Each call re-reads the same appSettings keys as Main's single-folder branch and repeats
        // the certificate lookup for every folder it is given.
        Boolean isWindowsStore = ObjectHelper.ToBool(ConfigurationManager.AppSettings["isWindStore"]);
        String certificateSubject = ObjectHelper.ToSafeString(ConfigurationManager.AppSettings["StoreCertificatesubject"]);
        String certificateSerialNo = ObjectHelper.ToSafeString(ConfigurationManager.AppSettings["StoreCertificateSno"]);
        Boolean isClientCertificate = ObjectHelper.ToBool(ConfigurationManager.AppSettings["isClient"]);
        String clientCertificate = ObjectHelper.ToSafeString(ConfigurationManager.AppSettings["SelectedClientCertificate"]); // Selected Client System Token/File Path
        String showLogo2OnPage = ObjectHelper.ToSafeString(ConfigurationManager.AppSettings["sShowLogo2OnPage"]);
        String logo = ObjectHelper.ToSafeString(ConfigurationManager.AppSettings["Logo"]);
        String logo2 = ObjectHelper.ToSafeString(ConfigurationManager.AppSettings["Logo2"]);
        Boolean signingOption = ObjectHelper.ToBool(ConfigurationManager.AppSettings[ResourceStrings.Get(1504818424)]);

        String logFile = String.Empty;

        MailSettings.WriteLog(logFile, "EnterIn" + pdfPath + "]------>" + resultPath + "]------>" + outputPath);

        // Same precedence as Main: the store wins over isClient, and with neither set nothing is
        // signed but the move loop still runs.
        if (isWindowsStore) // If Windows Store
        {
            MailSettings.WriteLog(logFile, "WindStore]------>True");

            CertificateBundle storeCertificate = new CertificateBundle();
            System.Security.Cryptography.X509Certificates.X509Store store = new System.Security.Cryptography.X509Certificates.X509Store(System.Security.Cryptography.X509Certificates.StoreName.My, System.Security.Cryptography.X509Certificates.StoreLocation.CurrentUser);
            store.Open(System.Security.Cryptography.X509Certificates.OpenFlags.ReadOnly);

            // Find certificate
            System.Security.Cryptography.X509Certificates.X509Certificate2Collection found;
            // Serial number first, subject name only when the serial setting is empty, as in Main.
            if (certificateSerialNo.ToString() != String.Empty)
            {
                found = store.Certificates.Find(System.Security.Cryptography.X509Certificates.X509FindType.FindBySerialNumber, certificateSerialNo, false);
            }
            else
            {
                found = store.Certificates.Find(System.Security.Cryptography.X509Certificates.X509FindType.FindBySubjectName, certificateSubject, false);
            }

            store.Close();

            System.Security.Cryptography.X509Certificates.X509Certificate2 certificate = new System.Security.Cryptography.X509Certificates.X509Certificate2();

            // With no match the bundle reaches the signer without a certificate or chain.
            if (found.Count > 0)
            {
                certificate = found[0];

                X509CertificateParser parser = new X509CertificateParser();
                X509Certificate[] chain = new X509Certificate[] {
                    parser.ReadCertificate(certificate.RawData)
                };
                storeCertificate.Certificate = certificate;
                storeCertificate.SetCertificateChain(chain);
                storeCertificate.SetQrCodeIssuer(showLogo2OnPage);
            }

            // Unlike Main's single-folder branch, the signer gets resultPath, the Done folder from
            // Main, as its second argument, and outputPath, the Fail folder, as the output folder.
            PdfSigner signer = new PdfSigner(pdfPath, resultPath, storeCertificate);
            signer.SignDirectory(storeCertificate, pdfPath, resultPath, outputPath, true, showLogo2OnPage, logo, logo2, signingOption);
        }
        else if (isClientCertificate)
        {
            //Certificate Object for System Token certificate
            MailSettings.WriteLog(logFile, "EmsaIccRevocationCheck]------>True");
            CertificateBundle tokenCertificate = new CertificateBundle(clientCertificate, showLogo2OnPage);

            PdfSigner signer = new PdfSigner(pdfPath, resultPath, tokenCertificate);
            // The token branch passes false where the store branch passes true.
            signer.SignDirectory(tokenCertificate, pdfPath, resultPath, outputPath, false, showLogo2OnPage, logo, logo2, signingOption);
        }

        //Finally move signed files to the output folder

        fileList = Directory.GetFiles(pdfPath);

        MailSettings.WriteLog(logFile, "]------>");

        // Lists the folder again after signing; a PDF, matched case-insensitively, moves to
        // outputPath only when a same-named file exists in resultPath or the Logo2 folder.
        foreach (String file in fileList)
        {
            if (Path.GetExtension(file).ToUpper() == ".PDF")
            {
                String fileName = Path.GetFileName(file);

                String resultFile = resultPath + "\\" + fileName;
                String logo2File = logo2 + "\\" + fileName;
                String targetFile = outputPath + "\\" + fileName; //out folder

                if (File.Exists(resultFile) || File.Exists(logo2File))
                {
                    // An existing target means the original is deleted without being moved; after
                    // a successful move the delete finds no file and does not throw.
                    if (!File.Exists(targetFile))
                    {
                        File.Move(file, targetFile);
                        FileHelper2.IsFileReady(targetFile);
                    }
                    //Delete the original file
                    File.Delete(file);
                }
            }
        }

        MailSettings.WriteLog(logFile, "]------>");
    }

}// Class
