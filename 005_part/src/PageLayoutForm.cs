/*
 * Lets the user pick a paper size, one of four page styles, picture, keyword and QR options, and
 * where a draggable mark sits on a scaled page preview, then stores all of it in MailSettings. On
 * load, settings are read into the controls, the preview is sized and the mark is moved to its
 * saved position. The four style check boxes act as one exclusive group through their Click
 * handlers, and each handler sets the page style in MailSettings at once. Submitting checks the
 * custom size and QR text, stores every value, converts the mark's preview position into page
 * offsets, saves, shows those offsets on the owning MainForm and copies a chosen logo into the
 * application directory before closing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Resources;
using System.Text.RegularExpressions;

public sealed class PageLayoutForm : Form
{
    public PageLayoutForm()
    {
        InitializeComponent();
        // The mark can be dragged inside picPreview, and its final Location is what
        // bntChangePic_Click stores as mark X/Y and converts into the signature offsets.
        EnableDrag.EnableMouseDrag(grCode, DragMode.MoveControl);
    }

    private void PageLayoutForm_Load(object sender, EventArgs e)
    {
        // Runs before the custom-logo block below, so when both apply, the logo read from the
        // application directory replaces this image.
        LoadSavedImage();

        check_show_pic.Visible = MailSettings.GetKeywordPlacement();
        check_show_pic.Checked = MailSettings.GetShowPicture();
        // The keyword box is shown only when the keyword placement setting and the show-picture
        // setting are both true.
        pic_pic_BK_download_size.Visible = check_show_pic.Checked && MailSettings.GetKeywordPlacement();
        pic_pic_BK_download_size.Text = MailSettings.GetKeyword();
        txt_pic_X.Text = MailSettings.GetOffsetX().ToString();
        txt_pic_Y.Text = MailSettings.GetOffsetY().ToString();
        txt_pic_X.Visible = ObjectHelper.ToBool(MailSettings.GetShowOffsetX());
        lbl_ch_show_X.Visible = ObjectHelper.ToBool(MailSettings.GetShowOffsetX());
        // In the else branch QR is not offered: check_qr is set to GetQrVisible, which is false
        // there, so the box is unchecked, txt_qr stays hidden and no QR text is loaded.
        if (MailSettings.GetQrVisible())
        {
            check_qr.Visible = MailSettings.GetQrVisible();
            check_qr.Checked = MailSettings.GetQrOption();
            txt_qr.Visible = check_qr.Checked;
            txt_qr.Text = MailSettings.GetQrText();
        }
        else
        {
            check_qr.Visible = MailSettings.GetQrVisible();
            check_qr.Checked = MailSettings.GetQrVisible();
            txt_qr.Visible = check_qr.Checked;
        }
        picCustLogo.Checked = MailSettings.GetCustomLogo();
        chk_ch_inspe_1.Checked = MailSettings.GetInspe1();
        // The paper size is stored as the combo index. Index 2 is the size whose width and height
        // are typed, so only that size restores them.
        cmbPaperSize.SelectedIndex = ObjectHelper.ToInt(MailSettings.GetPaperSize());
        if (cmbPaperSize.SelectedIndex == 2)
        {
            txtWidth.Text = MailSettings.GetPageWidth().ToString();
            txtHeigth.Text = MailSettings.GetPageHeight().ToString();
        }
        chk_ch_inspe_3.Checked = MailSettings.GetHideInspe3();
        chk_ch_inspe_4.Checked = MailSettings.GetHideInspe4();
        chk_ch_inspe_2.Checked = MailSettings.GetHideInspe2();
        chk_ch_nfc.Checked = MailSettings.GetHideNfc();
        // Order matters: RefreshPreviewSize scales the preview from the typed size and moves the
        // mark to the origin, ApplyPaperSize then replaces that with fixed sizes for the first two
        // paper sizes, and only after both can the saved mark position be applied.
        RefreshPreviewSize();
        ApplyPaperSize();
        grCode.Location = new Point(MailSettings.GetMarkX(), MailSettings.GetMarkY());

        // The bytes are read into memory first, so the image does not read from the file on disk
        // and a later File.Copy in bntChangePic_Click can overwrite it.
        if (picCustLogo.Checked && File.Exists(AppDomain.CurrentDomain.BaseDirectory + ResourceStrings.Get(1504814364)))
        {
            byte[] buffer = File.ReadAllBytes(AppDomain.CurrentDomain.BaseDirectory + ResourceStrings.Get(1504814364));
            MemoryStream ms = new MemoryStream(buffer);
            grCode.BackgroundImage = System.Drawing.Image.FromStream(ms);
            grCode.BackgroundImageLayout = ImageLayout.Stretch;
            grCode.BorderStyle = BorderStyle.FixedSingle;
        }
        // The page style is restored only when the picture option is hidden or unchecked. An
        // unrecognised stored style falls back to the same box as the first case.
        if (!check_show_pic.Visible || !check_show_pic.Checked)
        {
            if (MailSettings.GetPageStyle() == ResourceStrings.Get(1504836904))
                check_ch_pic_code_black.Checked = true;
            else if (MailSettings.GetPageStyle() == ResourceStrings.Get(1504817866))
                pic_ch_BCH_slash.Checked = true;
            else if (MailSettings.GetPageStyle() == ResourceStrings.Get(1504817705))
                check_ch_pic_code.Checked = true;
            else if (MailSettings.GetPageStyle() == ResourceStrings.Get(1504817721))
            {
                // Only the fourth style also shows lbl_details and the pages box, filled from
                // GetPages.
                pic_ch_BCH_upper.Checked = true;
                lbl_details.Visible = true;
                pic_pic_BK_download_size_float.Visible = true;
                pic_pic_BK_download_size_float.Text = MailSettings.GetPages();
            }
            else
                check_ch_pic_code_black.Checked = true;
        }
        // These visibility settings are applied last, so they override the visibility set for
        // check_show_pic and the keyword box earlier in this method.
        check_show_pic.Visible = MailSettings.GetShowPictureVisible();
        pic_pic_BK_download_size.Visible = MailSettings.GetShowPictureVisible();
        chk_ch_inspe_2.Visible = MailSettings.GetInspe2Visible();
        chk_ch_inspe_3.Visible = MailSettings.GetInspe3Visible();
        chk_ch_inspe_4.Visible = MailSettings.GetInspe4Visible();
        chk_ch_nfc.Visible = MailSettings.GetNfcVisible();
        lbl_pic.Visible = MailSettings.GetShowOffsetY();
        txt_pic_Y.Visible = MailSettings.GetShowOffsetY();

        // When AppInfo.ev is true, custom logo is unchecked and its handler is called directly.
        // This hides the path box and browse button even if the box was already unchecked and no
        // CheckedChanged event fires. The fourth style, the picture and keyword controls, the
        // extra check boxes and the X offset are hidden too.
        if (AppInfo.ev)
        {
            picCustLogo.Checked = false;
            picCustLogo_CheckedChanged(null, null);
            picCustLogo.Visible = false;
            pic_ch_BCH_upper.Visible = false;
            lbl_details.Visible = false;
            pic_pic_BK_download_size_float.Visible = false;
            check_show_pic.Visible = false;
            pic_pic_BK_download_size.Visible = false;
            chk_ch_inspe_2.Visible = false;
            chk_ch_inspe_3.Visible = false;
            chk_ch_inspe_4.Visible = false;
            chk_ch_nfc.Visible = false;
            lbl_ch_show_X.Visible = false;
            txt_pic_X.Visible = false;
        }
    }

    private void chk_ch_inspe_1_CheckedChanged(object sender, EventArgs e)
    {
    }

    private void chk_ch_inspe_1_TextChanged(object sender, EventArgs e)
    {
    }

    private void chk_ch_inspe_1_CheckStateChanged(object sender, EventArgs e)
    {
    }

    private void cmbPaperSize_SelectedIndexChanged(object sender, EventArgs e)
    {
        ApplyPaperSize();
    }

    private void btn_cancel_Click(object sender, EventArgs e)
    {
        this.Close();
    }

    /// <summary>
    /// Each of the four style Click handlers unchecks the other three. It also unchecks the picture
    /// option, but only while that option is visible, and then records its own style in
    /// MailSettings.
    /// </summary>
    private void pic_ch_BCH_upper_Click(object sender, EventArgs e)
    {
        check_ch_pic_code.Checked = false;
        pic_ch_BCH_slash.Checked = false;
        check_ch_pic_code_black.Checked = false;
        if (check_show_pic.Visible)
        {
            check_show_pic.Checked = false;
            pic_pic_BK_download_size.Visible = false;
        }
        MailSettings.SetPageStyle(ResourceStrings.Get(1504817721));
        // The control toggles its own Checked state before Click is raised, so the details label
        // and pages box follow that new state and a second click hides them again.
        lbl_details.Visible = pic_ch_BCH_upper.Checked;
        pic_pic_BK_download_size_float.Visible = pic_ch_BCH_upper.Checked;
    }

    private void check_ch_pic_code_CheckedChanged(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Same pattern as the other style handlers, except that this style never shows the details
    /// label or the pages box.
    /// </summary>
    private void check_ch_pic_code_Click(object sender, EventArgs e)
    {
        pic_ch_BCH_slash.Checked = false;
        check_ch_pic_code_black.Checked = false;
        pic_ch_BCH_upper.Checked = false;
        if (check_show_pic.Visible)
        {
            check_show_pic.Checked = false;
            pic_pic_BK_download_size.Visible = false;
        }
        MailSettings.SetPageStyle(ResourceStrings.Get(1504817705));
        lbl_details.Visible = false;
        pic_pic_BK_download_size_float.Visible = false;
    }

    private void pic_ch_BCH_slash_Click(object sender, EventArgs e)
    {
        check_ch_pic_code.Checked = false;
        check_ch_pic_code_black.Checked = false;
        pic_ch_BCH_upper.Checked = false;
        if (check_show_pic.Visible)
        {
            check_show_pic.Checked = false;
            pic_pic_BK_download_size.Visible = false;
        }
        MailSettings.SetPageStyle(ResourceStrings.Get(1504817866));
        lbl_details.Visible = false;
        pic_pic_BK_download_size_float.Visible = false;
    }

    private void check_ch_pic_code_black_Click(object sender, EventArgs e)
    {
        check_ch_pic_code.Checked = false;
        pic_ch_BCH_slash.Checked = false;
        pic_ch_BCH_upper.Checked = false;
        if (check_show_pic.Visible)
        {
            check_show_pic.Checked = false;
            pic_pic_BK_download_size.Visible = false;
        }
        MailSettings.SetPageStyle(ResourceStrings.Get(1504836904));
        lbl_details.Visible = false;
        pic_pic_BK_download_size_float.Visible = false;
    }

    /// <summary>
    /// Only enabled for the typed-size paper choice; it rescales the preview to the entered width
    /// and height and moves the mark back to the origin.
    /// </summary>
    private void btnSubmit_Click(object sender, EventArgs e)
    {
        RefreshPreviewSize();
    }

    /// <summary>
    /// The corner handlers place the mark flush against a corner using the current sizes. With a
    /// 202-pixel-wide preview and a 26-pixel mark, X is 176.
    /// </summary>
    private void radio_location_right_top_CheckedChanged(object sender, EventArgs e)
    {
        grCode.Location = new Point(picPreview.Width - grCode.Width, 0);
    }

    private void radio_location_left_up_CheckedChanged(object sender, EventArgs e)
    {
        grCode.Location = new Point(0, 0);
    }

    /// <summary>
    /// The logo path box and browse button are visible only while custom logo is checked.
    /// </summary>
    private void picCustLogo_CheckedChanged(object sender, EventArgs e)
    {
        txt_pic_download.Visible = picCustLogo.Checked;
        show_txt_open_file.Visible = picCustLogo.Checked;
    }

    private void check_show_pic_CheckedChanged(object sender, EventArgs e)
    {
    }

    private void radio_location_right_down_CheckedChanged(object sender, EventArgs e)
    {
        grCode.Location = new Point(picPreview.Width - grCode.Width, picPreview.Height - grCode.Height);
    }

    private void radio_location_left_down_CheckedChanged(object sender, EventArgs e)
    {
        grCode.Location = new Point(0, picPreview.Height - grCode.Height);
    }

    /// <summary>
    /// Both size checks apply only to the typed-size choice (index 2). A zero or unparsable
    /// dimension is rejected, and so is any dimension of 36 or more; for example, 8.5 by 40 fails
    /// the second check.
    /// </summary>
    private void bntChangePic_Click(object sender, EventArgs e)
    {
        double width = ObjectHelper.ToDouble(txtWidth.Text);
        double height = ObjectHelper.ToDouble(txtHeigth.Text);
        if (width == 0 || height == 0)
        {
            if (cmbPaperSize.SelectedIndex == 2)
            {
                MessageBox.Show(ResourceStrings.Get(1504814376), ResourceStrings.Get(1504828085), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
        }
        if (width >= 36 || height >= 36)
        {
            if (cmbPaperSize.SelectedIndex == 2)
            {
                MessageBox.Show(ResourceStrings.Get(1504814556), ResourceStrings.Get(1504828085), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
        }
        // QR text that matches the pattern is rejected unless, trimmed and lower-cased, it equals
        // the one string allowed as an exception.
        Regex regex = new Regex(ResourceStrings.Get(1504814475));
        if (regex.IsMatch(txt_qr.Text.Trim()) && txt_qr.Text.ToLower().Trim() != ResourceStrings.Get(1504818059))
        {
            MessageBox.Show(ResourceStrings.Get(1504814492), ResourceStrings.Get(1504828085), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }
        // All values are stored here, after validation and before the margin conversion, so a
        // later logo error leaves these settings already saved.
        MailSettings.SetPaperSize(cmbPaperSize.SelectedIndex.ToString());
        MailSettings.SetPageWidth(ObjectHelper.ToDouble(txtWidth.Text));
        MailSettings.SetPageHeight(ObjectHelper.ToDouble(txtHeigth.Text));
        MailSettings.SetMarkX(grCode.Location.X);
        MailSettings.SetMarkY(grCode.Location.Y);
        MailSettings.SetPages(pic_pic_BK_download_size_float.Text);
        MailSettings.SetCustomLogo(picCustLogo.Checked);
        MailSettings.SetInspe1(chk_ch_inspe_1.Checked);
        MailSettings.SetShowPicture(check_show_pic.Checked);
        MailSettings.SetKeyword(pic_pic_BK_download_size.Text);
        MailSettings.SetOffsetX(ObjectHelper.ToFloat(txt_pic_X.Text));
        MailSettings.SetOffsetY(ObjectHelper.ToFloat(txt_pic_Y.Text));
        MailSettings.SetQrOption(check_qr.Checked);
        MailSettings.SetQrText(txt_qr.Text);

        // Margins stay 0 when the selected item matches none of the three strings the combo was
        // filled with.
        double marginX = 0;
        double marginY = 0;
        if (cmbPaperSize.SelectedItem.ToString() == ResourceStrings.Get(1504814082))
        {
            // For the first size, preview pixels are scaled by 8.27/202 and 11.69/286, and these
            // divisors are the preview size ApplyPaperSize sets for it. A mark at X=50 gives
            // 50*8.27/202 = 2.047, stored as 2.0.
            marginX = grCode.Location.X * 8.27 / 202;
            marginY = grCode.Location.Y * 11.69 / 286;
        }
        else if (cmbPaperSize.SelectedItem.ToString() == ResourceStrings.Get(1504814091))
        {
            marginX = grCode.Location.X * 8.5 / 208;
            marginY = grCode.Location.Y * 11d / 269;
        }
        else if (cmbPaperSize.SelectedItem.ToString() == ResourceStrings.Get(1504814104))
        {
            // For the typed size, the scale is the entered dimension over the current preview
            // size. A mark at X=60 with width 10 and a 202-pixel preview gives 600/202 = 2.97,
            // stored as 3.0.
            marginX = grCode.Location.X * ObjectHelper.ToDouble(txtWidth.Text) / picPreview.Width;
            marginY = grCode.Location.Y * ObjectHelper.ToDouble(txtHeigth.Text) / picPreview.Height;
        }
        MailSettings.SetSignatureY(ObjectHelper.ToFloat(Math.Round(marginY, 1, MidpointRounding.AwayFromZero)));
        MailSettings.SetSignatureX(ObjectHelper.ToFloat(Math.Round(marginX, 1, MidpointRounding.AwayFromZero)));
        MailSettings.SetHideInspe2(ObjectHelper.ToBool(chk_ch_inspe_2.Checked));
        MailSettings.SetHideInspe4(ObjectHelper.ToBool(chk_ch_inspe_4.Checked));
        MailSettings.SetHideInspe3(ObjectHelper.ToBool(chk_ch_inspe_3.Checked));
        MailSettings.SetHideNfc(ObjectHelper.ToBool(chk_ch_nfc.Checked));
        // Save comes after every setter, and the signature values are read back from MailSettings
        // right after it.
        MailSettings.Save();

        // The form must be shown with a MainForm as its Owner, or this cast fails.
        MainForm mainForm = (MainForm)Owner;
        mainForm.WarningDaysBox.Text = MailSettings.GetSignatureX().ToString();
        mainForm.GraceDaysBox.Text = MailSettings.GetSignatureY().ToString();
        try
        {
            // The copy runs only when a logo path is given. If the file is missing, an error is
            // shown and the form stays open.
            if (picCustLogo.Checked && txt_pic_download.Text != string.Empty)
            {
                if (!File.Exists(txt_pic_download.Text))
                {
                    MessageBox.Show(ResourceStrings.Get(1504814125), ResourceStrings.Get(1504837196), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                if (grCode.BackgroundImage != null)
                {
                    // The current background image is disposed and cleared before the copy, so the
                    // preview no longer holds the image that may be overwritten.
                    grCode.BackgroundImage.Dispose();
                }
                grCode.BackgroundImage = null;
                string logoPath = AppDomain.CurrentDomain.BaseDirectory + ResourceStrings.Get(1504814364);
                // Full paths are compared without regard to case, so the copy is skipped when the
                // chosen file is already the target in the application directory; File.Copy cannot
                // copy a file onto itself.
                if (!string.Equals(Path.GetFullPath(txt_pic_download.Text), Path.GetFullPath(logoPath), StringComparison.OrdinalIgnoreCase))
                {
                    File.Copy(txt_pic_download.Text, logoPath, true);
                }
            }
            // The form closes only when the logo step finished without an exception. Otherwise the
            // catch shows a message and the form stays open.
            this.Close();
        }
        catch
        {
            MessageBox.Show(ResourceStrings.Get(1504814290));
        }
    }

    /// <summary>
    /// Loads the image only when both settings are true and the stored path is not empty, and shows
    /// it stretched inside the mark with a border.
    /// </summary>
    public void LoadSavedImage()
    {
        if (MailSettings.GetDriverLicence() && MailSettings.GetDriverLicenceImage())
        {
            txt_pic_download.Text = MailSettings.GetDriverLicencePath();
            if (txt_pic_download.Text != string.Empty)
            {
                System.Drawing.Image image = System.Drawing.Image.FromFile(txt_pic_download.Text);
                grCode.BackgroundImage = image;
                grCode.BackgroundImageLayout = ImageLayout.Stretch;
                grCode.BorderStyle = BorderStyle.FixedSingle;
            }
        }
    }

    /// <summary>
    /// Cancelling the dialog changes nothing. A chosen image is shown in the mark right away, but
    /// it is copied into the application directory only when the form is submitted.
    /// </summary>
    private void show_txt_open_file_Click(object sender, EventArgs e)
    {
        OpenFileDialog dialog = new OpenFileDialog();
        dialog.Filter = ResourceStrings.Get(1504832778);
        dialog.Multiselect = false;
        dialog.Title = AppInfo.GetProductName() + ResourceStrings.Get(1504830964);
        if (dialog.ShowDialog() != DialogResult.OK)
        {
            return;
        }
        txt_pic_download.Text = dialog.FileName;
        System.Drawing.Image image = System.Drawing.Image.FromFile(txt_pic_download.Text);
        grCode.BackgroundImage = image;
        grCode.BackgroundImageLayout = ImageLayout.Stretch;
        grCode.BorderStyle = BorderStyle.FixedSingle;
    }

    /// <summary>
    /// The two fixed sizes disable the size fields and the rescale button, give the preview a fixed
    /// pixel size, reset the mark to 26 by 37 at the origin and return. The typed size only enables
    /// the fields and keeps the preview RefreshPreviewSize produced.
    /// </summary>
    private void ApplyPaperSize()
    {
        if (cmbPaperSize.SelectedItem.ToString() == ResourceStrings.Get(1504814082))
        {
            txtWidth.Enabled = false;
            txtHeigth.Enabled = false;
            btnSubmit.Enabled = false;
            grCode.Location = new Point(0, 0);
            picPreview.Width = 202;
            picPreview.Height = 286;
            grCode.Width = 26;
            grCode.Height = 37;
            return;
        }
        if (cmbPaperSize.SelectedItem.ToString() == ResourceStrings.Get(1504814091))
        {
            txtWidth.Enabled = false;
            txtHeigth.Enabled = false;
            btnSubmit.Enabled = false;
            grCode.Location = new Point(0, 0);
            picPreview.Width = 208;
            picPreview.Height = 269;
            grCode.Width = 26;
            grCode.Height = 37;
            return;
        }
        if (cmbPaperSize.SelectedItem.ToString() == ResourceStrings.Get(1504814104))
        {
            txtWidth.Enabled = true;
            txtHeigth.Enabled = true;
            btnSubmit.Enabled = true;
        }
    }

    /// <summary>
    /// Fits the typed page into a box at most 202 wide and 286 high while keeping its aspect ratio.
    /// For example, 10 by 5 gives 202 by 101.
    /// </summary>
    private void RefreshPreviewSize()
    {
        double convertedWidth = 0;
        double convertedHeigth = 0;
        double width = ObjectHelper.ToDouble(txtWidth.Text);
        double height = ObjectHelper.ToDouble(txtHeigth.Text);
        if (width == 0 || height == 0)
        {
            if (cmbPaperSize.SelectedIndex == 2)
            {
                MessageBox.Show(ResourceStrings.Get(1504814376), ResourceStrings.Get(1504828085), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
        }
        // Both size checks repeat the rules in bntChangePic_Click and return before the preview is
        // changed.
        if (width >= 36 || height >= 36)
        {
            if (cmbPaperSize.SelectedIndex == 2)
            {
                MessageBox.Show(ResourceStrings.Get(1504814556), ResourceStrings.Get(1504828085), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
        }
        if (width > height)
        {
            convertedWidth = 202;
            convertedHeigth = (height * 202) / width;
        }
        else if (height > width)
        {
            convertedHeigth = 286;
            convertedWidth = (width * 286) / height;
        }
        else if (height == width)
        {
            // Equal sides give a 202 by 202 square, the widest square that fits.
            convertedWidth = 202;
            convertedHeigth = 202;
        }
        // The height-led result can still be too wide. For 10 by 12, the height branch gives 286
        // high and 238.3 wide, so it is clamped to 202 wide and 242.4 high.
        if (convertedWidth > 202)
        {
            convertedWidth = 202;
            convertedHeigth = (height * 202) / width;
        }
        if (convertedHeigth > 286)
        {
            convertedHeigth = 286;
            convertedWidth = (width * 286) / height;
        }

        // Convert.ToInt32 rounds to the nearest integer and sends halves to even, so 71.5 becomes
        // 72.
        picPreview.Width = Convert.ToInt32(convertedWidth);
        picPreview.Height = Convert.ToInt32(convertedHeigth);
        // The mark goes back to the origin because its old position may lie outside the resized
        // preview.
        grCode.Location = new Point(0, 0);
    }

    private void pic_ch_BCH_upper_CheckStateChanged(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Checking the picture option clears all four style boxes and hides the details label and the
    /// pages box, and the keyword box follows the checked state.
    /// </summary>
    private void check_show_pic_Click(object sender, EventArgs e)
    {
        if (check_show_pic.Checked)
        {
            check_ch_pic_code.Checked = false;
            check_ch_pic_code_black.Checked = false;
            pic_ch_BCH_upper.Checked = false;
            pic_ch_BCH_slash.Checked = false;
            lbl_details.Visible = false;
            pic_pic_BK_download_size_float.Visible = false;
        }
        if (check_show_pic.Visible && check_show_pic.Checked)
        {
            check_ch_pic_code_black.Checked = false;
        }
        pic_pic_BK_download_size.Visible = check_show_pic.Checked;
    }

    private void pic_ch_BCH_upper_CheckedChanged(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// The QR text box is visible only while the QR option is checked.
    /// </summary>
    private void check_qr_Click(object sender, EventArgs e)
    {
        txt_qr.Visible = check_qr.Checked;
    }

    /// <summary>
    /// components owns the tooltip created in InitializeComponent, so disposing it here releases
    /// the tooltip with the form.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region %Component Designer generated code%

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.picCustLogo = new System.Windows.Forms.CheckBox();
        this.label2 = new System.Windows.Forms.Label();
        this.cmbPaperSize = new System.Windows.Forms.ComboBox();
        this.label1 = new System.Windows.Forms.Label();
        this.txtWidth = new System.Windows.Forms.TextBox();
        this.label3 = new System.Windows.Forms.Label();
        this.txtHeigth = new System.Windows.Forms.TextBox();
        this.label4 = new System.Windows.Forms.Label();
        this.label5 = new System.Windows.Forms.Label();
        this.panelBase = new System.Windows.Forms.Panel();
        this.btnSubmit = new System.Windows.Forms.Button();
        this.groupBox1 = new System.Windows.Forms.GroupBox();
        this.txt_qr = new System.Windows.Forms.TextBox();
        this.check_qr = new System.Windows.Forms.CheckBox();
        this.txt_pic_X = new System.Windows.Forms.TextBox();
        this.lbl_ch_show_X = new System.Windows.Forms.Label();
        this.chk_ch_nfc = new System.Windows.Forms.CheckBox();
        this.chk_ch_inspe_4 = new System.Windows.Forms.CheckBox();
        this.chk_ch_inspe_3 = new System.Windows.Forms.CheckBox();
        this.chk_ch_inspe_2 = new System.Windows.Forms.CheckBox();
        this.txt_pic_download = new System.Windows.Forms.TextBox();
        this.lbl_details = new System.Windows.Forms.Label();
        this.show_txt_open_file = new System.Windows.Forms.Button();
        this.pic_pic_BK_download_size_float = new System.Windows.Forms.TextBox();
        this.btn_cancel = new System.Windows.Forms.Button();
        this.bntChangePic = new System.Windows.Forms.Button();
        this.radio_location_right_down = new System.Windows.Forms.RadioButton();
        this.radio_location_left_down = new System.Windows.Forms.RadioButton();
        this.radio_location_right_top = new System.Windows.Forms.RadioButton();
        this.radio_location_left_up = new System.Windows.Forms.RadioButton();
        this.picPreview = new System.Windows.Forms.Panel();
        this.grCode = new System.Windows.Forms.PictureBox();
        this.panel2 = new System.Windows.Forms.Panel();
        this.chk_ch_inspe_1 = new System.Windows.Forms.CheckBox();
        this.pic_pic_BK_download_size = new System.Windows.Forms.TextBox();
        this.check_show_pic = new System.Windows.Forms.CheckBox();
        this.pic_ch_BCH_upper = new System.Windows.Forms.CheckBox();
        this.check_ch_pic_code = new System.Windows.Forms.CheckBox();
        this.check_ch_pic_code_black = new System.Windows.Forms.CheckBox();
        this.pic_ch_BCH_slash = new System.Windows.Forms.CheckBox();
        this.picObjectsToolTip = new System.Windows.Forms.ToolTip(this.components);
        this.txt_pic_Y = new System.Windows.Forms.TextBox();
        this.lbl_pic = new System.Windows.Forms.Label();
        this.panelBase.SuspendLayout();
        this.groupBox1.SuspendLayout();
        this.picPreview.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.grCode)).BeginInit();
        this.SuspendLayout();
        // 
        // picCustLogo
        // 
        this.picCustLogo.AutoSize = true;
        this.picCustLogo.Location = new System.Drawing.Point(16, 13);
        this.picCustLogo.Name = ResourceStrings.Get(1504814322);
        this.picCustLogo.Size = new System.Drawing.Size(125, 17);
        this.picCustLogo.TabIndex = 0;
        this.picCustLogo.Text = ResourceStrings.Get(1504826110);
        this.picCustLogo.UseVisualStyleBackColor = true;
        this.picCustLogo.CheckedChanged += new System.EventHandler(this.picCustLogo_CheckedChanged);
        // 
        // label2
        // 
        this.label2.Location = new System.Drawing.Point(8, 41);
        this.label2.Name = ResourceStrings.Get(1504825473);
        this.label2.Size = new System.Drawing.Size(80, 20);
        this.label2.TabIndex = 1;
        this.label2.Text = ResourceStrings.Get(1504814209);
        // 
        // cmbPaperSize
        // 
        this.cmbPaperSize.FormattingEnabled = true;
        this.cmbPaperSize.Items.AddRange(new object[] {
        ResourceStrings.Get(1504814082),
        ResourceStrings.Get(1504814091),
        ResourceStrings.Get(1504814104)});
        this.cmbPaperSize.Location = new System.Drawing.Point(73, 39);
        this.cmbPaperSize.Name = ResourceStrings.Get(1504814227);
        this.cmbPaperSize.Size = new System.Drawing.Size(81, 21);
        this.cmbPaperSize.TabIndex = 2;
        this.cmbPaperSize.Text = ResourceStrings.Get(1504814104);
        this.cmbPaperSize.SelectedIndexChanged += new System.EventHandler(this.cmbPaperSize_SelectedIndexChanged);
        // 
        // label1
        // 
        this.label1.Location = new System.Drawing.Point(4, 6);
        this.label1.Name = ResourceStrings.Get(1504814241);
        this.label1.Size = new System.Drawing.Size(35, 16);
        this.label1.TabIndex = 3;
        this.label1.Text = ResourceStrings.Get(1504814256);
        // 
        // txtWidth
        // 
        this.txtWidth.Location = new System.Drawing.Point(40, 3);
        this.txtWidth.Name = ResourceStrings.Get(1504815940);
        this.txtWidth.Size = new System.Drawing.Size(38, 20);
        this.txtWidth.TabIndex = 4;
        // 
        // label3
        // 
        this.label3.Location = new System.Drawing.Point(124, 7);
        this.label3.Name = ResourceStrings.Get(1504815957);
        this.label3.Size = new System.Drawing.Size(39, 16);
        this.label3.TabIndex = 5;
        this.label3.Text = ResourceStrings.Get(1504815973);
        // 
        // txtHeigth
        // 
        this.txtHeigth.Location = new System.Drawing.Point(165, 4);
        this.txtHeigth.Name = ResourceStrings.Get(1504815978);
        this.txtHeigth.Size = new System.Drawing.Size(38, 20);
        this.txtHeigth.TabIndex = 6;
        // 
        // label4
        // 
        this.label4.Location = new System.Drawing.Point(78, 7);
        this.label4.Name = ResourceStrings.Get(1504826929);
        this.label4.Size = new System.Drawing.Size(44, 16);
        this.label4.TabIndex = 7;
        this.label4.Text = ResourceStrings.Get(1504815876);
        // 
        // label5
        // 
        this.label5.Location = new System.Drawing.Point(204, 7);
        this.label5.Name = ResourceStrings.Get(1504825568);
        this.label5.Size = new System.Drawing.Size(47, 16);
        this.label5.TabIndex = 8;
        this.label5.Text = ResourceStrings.Get(1504815876);
        // 
        // panelBase
        // 
        this.panelBase.Controls.Add(this.btnSubmit);
        this.panelBase.Controls.Add(this.txtWidth);
        this.panelBase.Controls.Add(this.label5);
        this.panelBase.Controls.Add(this.label1);
        this.panelBase.Controls.Add(this.label4);
        this.panelBase.Controls.Add(this.label3);
        this.panelBase.Controls.Add(this.txtHeigth);
        this.panelBase.Location = new System.Drawing.Point(161, 35);
        this.panelBase.Name = ResourceStrings.Get(1504833619);
        this.panelBase.Size = new System.Drawing.Size(314, 27);
        this.panelBase.TabIndex = 9;
        // 
        // btnSubmit
        // 
        this.btnSubmit.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
        this.btnSubmit.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
        this.btnSubmit.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
        this.btnSubmit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btnSubmit.Font = new System.Drawing.Font(ResourceStrings.Get(1504835544), 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
        this.btnSubmit.Location = new System.Drawing.Point(251, 2);
        this.btnSubmit.Name = ResourceStrings.Get(1504815883);
        this.btnSubmit.Size = new System.Drawing.Size(60, 22);
        this.btnSubmit.TabIndex = 9;
        this.btnSubmit.Text = ResourceStrings.Get(1504815908);
        this.btnSubmit.UseVisualStyleBackColor = false;
        this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
        // 
        // groupBox1
        // 
        this.groupBox1.Controls.Add(this.txt_pic_Y);
        this.groupBox1.Controls.Add(this.lbl_pic);
        this.groupBox1.Controls.Add(this.txt_qr);
        this.groupBox1.Controls.Add(this.check_qr);
        this.groupBox1.Controls.Add(this.txt_pic_X);
        this.groupBox1.Controls.Add(this.lbl_ch_show_X);
        this.groupBox1.Controls.Add(this.chk_ch_nfc);
        this.groupBox1.Controls.Add(this.chk_ch_inspe_4);
        this.groupBox1.Controls.Add(this.chk_ch_inspe_3);
        this.groupBox1.Controls.Add(this.chk_ch_inspe_2);
        this.groupBox1.Controls.Add(this.txt_pic_download);
        this.groupBox1.Controls.Add(this.lbl_details);
        this.groupBox1.Controls.Add(this.show_txt_open_file);
        this.groupBox1.Controls.Add(this.pic_pic_BK_download_size_float);
        this.groupBox1.Controls.Add(this.btn_cancel);
        this.groupBox1.Controls.Add(this.bntChangePic);
        this.groupBox1.Controls.Add(this.radio_location_right_down);
        this.groupBox1.Controls.Add(this.radio_location_left_down);
        this.groupBox1.Controls.Add(this.radio_location_right_top);
        this.groupBox1.Controls.Add(this.radio_location_left_up);
        this.groupBox1.Controls.Add(this.picPreview);
        this.groupBox1.Controls.Add(this.panel2);
        this.groupBox1.Controls.Add(this.chk_ch_inspe_1);
        this.groupBox1.Controls.Add(this.pic_pic_BK_download_size);
        this.groupBox1.Controls.Add(this.check_show_pic);
        this.groupBox1.Controls.Add(this.pic_ch_BCH_upper);
        this.groupBox1.Controls.Add(this.check_ch_pic_code);
        this.groupBox1.Controls.Add(this.check_ch_pic_code_black);
        this.groupBox1.Controls.Add(this.pic_ch_BCH_slash);
        this.groupBox1.Controls.Add(this.cmbPaperSize);
        this.groupBox1.Controls.Add(this.picCustLogo);
        this.groupBox1.Controls.Add(this.panelBase);
        this.groupBox1.Controls.Add(this.label2);
        this.groupBox1.Location = new System.Drawing.Point(3, 2);
        this.groupBox1.Name = ResourceStrings.Get(1504815915);
        this.groupBox1.Size = new System.Drawing.Size(490, 462);
        this.groupBox1.TabIndex = 10;
        this.groupBox1.TabStop = false;
        // 
        // txt_qr
        // 
        this.txt_qr.Location = new System.Drawing.Point(161, 270);
        this.txt_qr.Name = ResourceStrings.Get(1504815931);
        this.txt_qr.Size = new System.Drawing.Size(53, 20);
        this.txt_qr.TabIndex = 34;
        this.txt_qr.Visible = false;
        // 
        // check_qr
        // 
        this.check_qr.Location = new System.Drawing.Point(19, 250);
        this.check_qr.Name = ResourceStrings.Get(1504816108);
        this.check_qr.Size = new System.Drawing.Size(144, 47);
        this.check_qr.TabIndex = 33;
        this.check_qr.Text = ResourceStrings.Get(1504816021);
        this.check_qr.UseVisualStyleBackColor = true;
        this.check_qr.Click += new System.EventHandler(this.check_qr_Click);
        // 
        // txt_pic_X
        // 
        this.txt_pic_X.Location = new System.Drawing.Point(162, 401);
        this.txt_pic_X.Name = ResourceStrings.Get(1504816059);
        this.txt_pic_X.Size = new System.Drawing.Size(49, 20);
        this.txt_pic_X.TabIndex = 10;
        // 
        // lbl_ch_show_X
        // 
        this.lbl_ch_show_X.AutoSize = true;
        this.lbl_ch_show_X.Location = new System.Drawing.Point(13, 401);
        this.lbl_ch_show_X.Name = ResourceStrings.Get(1504815698);
        this.lbl_ch_show_X.Size = new System.Drawing.Size(147, 13);
        this.lbl_ch_show_X.TabIndex = 32;
        this.lbl_ch_show_X.Text = ResourceStrings.Get(1504815726);
        // 
        // chk_ch_nfc
        // 
        this.chk_ch_nfc.AutoSize = true;
        this.chk_ch_nfc.Location = new System.Drawing.Point(19, 375);
        this.chk_ch_nfc.Name = ResourceStrings.Get(1504815626);
        this.chk_ch_nfc.Size = new System.Drawing.Size(138, 17);
        this.chk_ch_nfc.TabIndex = 31;
        this.chk_ch_nfc.Text = ResourceStrings.Get(1504815654);
        this.chk_ch_nfc.UseVisualStyleBackColor = true;
        // 
        // chk_ch_inspe_4
        // 
        this.chk_ch_inspe_4.AutoSize = true;
        this.chk_ch_inspe_4.Location = new System.Drawing.Point(19, 349);
        this.chk_ch_inspe_4.Name = ResourceStrings.Get(1504815674);
        this.chk_ch_inspe_4.Size = new System.Drawing.Size(142, 17);
        this.chk_ch_inspe_4.TabIndex = 30;
        this.chk_ch_inspe_4.Text = ResourceStrings.Get(1504815824);
        this.chk_ch_inspe_4.UseVisualStyleBackColor = true;
        // 
        // chk_ch_inspe_3
        // 
        this.chk_ch_inspe_3.AutoSize = true;
        this.chk_ch_inspe_3.Location = new System.Drawing.Point(19, 326);
        this.chk_ch_inspe_3.Name = ResourceStrings.Get(1504815862);
        this.chk_ch_inspe_3.Size = new System.Drawing.Size(124, 17);
        this.chk_ch_inspe_3.TabIndex = 29;
        this.chk_ch_inspe_3.Text = ResourceStrings.Get(1504815744);
        this.chk_ch_inspe_3.UseVisualStyleBackColor = true;
        // 
        // chk_ch_inspe_2
        // 
        this.chk_ch_inspe_2.AutoSize = true;
        this.chk_ch_inspe_2.Location = new System.Drawing.Point(19, 303);
        this.chk_ch_inspe_2.Name = ResourceStrings.Get(1504815770);
        this.chk_ch_inspe_2.Size = new System.Drawing.Size(176, 17);
        this.chk_ch_inspe_2.TabIndex = 28;
        this.chk_ch_inspe_2.Text = ResourceStrings.Get(1504815804);
        this.chk_ch_inspe_2.UseVisualStyleBackColor = true;
        // 
        // txt_pic_download
        // 
        this.txt_pic_download.Location = new System.Drawing.Point(194, 13);
        this.txt_pic_download.Name = ResourceStrings.Get(1504815448);
        this.txt_pic_download.Size = new System.Drawing.Size(204, 20);
        this.txt_pic_download.TabIndex = 27;
        this.txt_pic_download.Visible = false;
        // 
        // lbl_details
        // 
        this.lbl_details.Location = new System.Drawing.Point(28, 164);
        this.lbl_details.Name = ResourceStrings.Get(1504815477);
        this.lbl_details.Size = new System.Drawing.Size(83, 16);
        this.lbl_details.TabIndex = 26;
        this.lbl_details.Text = ResourceStrings.Get(1504815365);
        this.picObjectsToolTip.SetToolTip(this.lbl_details, ResourceStrings.Get(1504815378));
        this.lbl_details.Visible = false;
        // 
        // show_txt_open_file
        // 
        this.show_txt_open_file.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
        this.show_txt_open_file.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
        this.show_txt_open_file.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
        this.show_txt_open_file.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.show_txt_open_file.Font = new System.Drawing.Font(ResourceStrings.Get(1504835544), 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
        this.show_txt_open_file.Location = new System.Drawing.Point(412, 13);
        this.show_txt_open_file.Name = ResourceStrings.Get(1504815565);
        this.show_txt_open_file.Size = new System.Drawing.Size(55, 21);
        this.show_txt_open_file.TabIndex = 25;
        this.show_txt_open_file.Text = ResourceStrings.Get(1504826328);
        this.show_txt_open_file.UseVisualStyleBackColor = false;
        this.show_txt_open_file.Visible = false;
        this.show_txt_open_file.Click += new System.EventHandler(this.show_txt_open_file_Click);
        // 
        // pic_pic_BK_download_size_float
        // 
        this.pic_pic_BK_download_size_float.Location = new System.Drawing.Point(115, 161);
        this.pic_pic_BK_download_size_float.Name = ResourceStrings.Get(1504815581);
        this.pic_pic_BK_download_size_float.Size = new System.Drawing.Size(99, 20);
        this.pic_pic_BK_download_size_float.TabIndex = 24;
        this.picObjectsToolTip.SetToolTip(this.pic_pic_BK_download_size_float, ResourceStrings.Get(1504815378));
        this.pic_pic_BK_download_size_float.Visible = false;
        // 
        // btn_cancel
        // 
        this.btn_cancel.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
        this.btn_cancel.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
        this.btn_cancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
        this.btn_cancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.btn_cancel.Font = new System.Drawing.Font(ResourceStrings.Get(1504835544), 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
        this.btn_cancel.Location = new System.Drawing.Point(359, 431);
        this.btn_cancel.Name = ResourceStrings.Get(1504835468);
        this.btn_cancel.Size = new System.Drawing.Size(120, 23);
        this.btn_cancel.TabIndex = 23;
        this.btn_cancel.Text = ResourceStrings.Get(1504837602);
        this.btn_cancel.UseVisualStyleBackColor = false;
        this.btn_cancel.Click += new System.EventHandler(this.btn_cancel_Click);
        // 
        // bntChangePic
        // 
        this.bntChangePic.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
        this.bntChangePic.FlatAppearance.BorderColor = System.Drawing.Color.SteelBlue;
        this.bntChangePic.FlatAppearance.MouseOverBackColor = System.Drawing.Color.NavajoWhite;
        this.bntChangePic.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
        this.bntChangePic.Font = new System.Drawing.Font(ResourceStrings.Get(1504835544), 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
        this.bntChangePic.Location = new System.Drawing.Point(226, 431);
        this.bntChangePic.Name = ResourceStrings.Get(1504815597);
        this.bntChangePic.Size = new System.Drawing.Size(122, 23);
        this.bntChangePic.TabIndex = 22;
        this.bntChangePic.Text = ResourceStrings.Get(1504815610);
        this.bntChangePic.UseVisualStyleBackColor = false;
        this.bntChangePic.Click += new System.EventHandler(this.bntChangePic_Click);
        // 
        // radio_location_right_down
        // 
        this.radio_location_right_down.AutoSize = true;
        this.radio_location_right_down.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.radio_location_right_down.Location = new System.Drawing.Point(376, 401);
        this.radio_location_right_down.Name = ResourceStrings.Get(1504815510);
        this.radio_location_right_down.Size = new System.Drawing.Size(86, 17);
        this.radio_location_right_down.TabIndex = 21;
        this.radio_location_right_down.TabStop = true;
        this.radio_location_right_down.Text = ResourceStrings.Get(1504815523);
        this.radio_location_right_down.UseVisualStyleBackColor = true;
        this.radio_location_right_down.CheckedChanged += new System.EventHandler(this.radio_location_right_down_CheckedChanged);
        // 
        // radio_location_left_down
        // 
        this.radio_location_left_down.AutoSize = true;
        this.radio_location_left_down.Location = new System.Drawing.Point(223, 401);
        this.radio_location_left_down.Name = ResourceStrings.Get(1504815550);
        this.radio_location_left_down.Size = new System.Drawing.Size(79, 17);
        this.radio_location_left_down.TabIndex = 20;
        this.radio_location_left_down.TabStop = true;
        this.radio_location_left_down.Text = ResourceStrings.Get(1504815178);
        this.radio_location_left_down.UseVisualStyleBackColor = true;
        this.radio_location_left_down.CheckedChanged += new System.EventHandler(this.radio_location_left_down_CheckedChanged);
        // 
        // radio_location_right_top
        // 
        this.radio_location_right_top.AutoSize = true;
        this.radio_location_right_top.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
        this.radio_location_right_top.Location = new System.Drawing.Point(390, 80);
        this.radio_location_right_top.Name = ResourceStrings.Get(1504815204);
        this.radio_location_right_top.Size = new System.Drawing.Size(72, 17);
        this.radio_location_right_top.TabIndex = 19;
        this.radio_location_right_top.TabStop = true;
        this.radio_location_right_top.Text = ResourceStrings.Get(1504815222);
        this.radio_location_right_top.UseVisualStyleBackColor = true;
        this.radio_location_right_top.CheckedChanged += new System.EventHandler(this.radio_location_right_top_CheckedChanged);
        // 
        // radio_location_left_up
        // 
        this.radio_location_left_up.AutoSize = true;
        this.radio_location_left_up.Location = new System.Drawing.Point(224, 80);
        this.radio_location_left_up.Name = ResourceStrings.Get(1504815110);
        this.radio_location_left_up.Size = new System.Drawing.Size(65, 17);
        this.radio_location_left_up.TabIndex = 18;
        this.radio_location_left_up.TabStop = true;
        this.radio_location_left_up.Text = ResourceStrings.Get(1504815127);
        this.radio_location_left_up.UseVisualStyleBackColor = true;
        this.radio_location_left_up.CheckedChanged += new System.EventHandler(this.radio_location_left_up_CheckedChanged);
        // 
        // picPreview
        // 
        this.picPreview.Controls.Add(this.grCode);
        this.picPreview.Location = new System.Drawing.Point(242, 106);
        this.picPreview.Name = ResourceStrings.Get(1504815142);
        this.picPreview.Size = new System.Drawing.Size(202, 286);
        this.picPreview.TabIndex = 0;
        // 
        // grCode
        // 
        this.grCode.BackColor = System.Drawing.SystemColors.ControlDarkDark;
        this.grCode.Location = new System.Drawing.Point(14, 238);
        this.grCode.Name = ResourceStrings.Get(1504833656);
        this.grCode.Size = new System.Drawing.Size(26, 37);
        this.grCode.TabIndex = 0;
        this.grCode.TabStop = false;
        // 
        // panel2
        // 
        this.panel2.BackColor = System.Drawing.Color.Silver;
        this.panel2.Location = new System.Drawing.Point(224, 100);
        this.panel2.Name = ResourceStrings.Get(1504815158);
        this.panel2.Size = new System.Drawing.Size(237, 298);
        this.panel2.TabIndex = 17;
        // 
        // chk_ch_inspe_1
        // 
        this.chk_ch_inspe_1.AutoSize = true;
        this.chk_ch_inspe_1.Location = new System.Drawing.Point(19, 232);
        this.chk_ch_inspe_1.Name = ResourceStrings.Get(1504815302);
        this.chk_ch_inspe_1.Size = new System.Drawing.Size(103, 17);
        this.chk_ch_inspe_1.TabIndex = 16;
        this.chk_ch_inspe_1.Text = ResourceStrings.Get(1504815326);
        this.chk_ch_inspe_1.UseVisualStyleBackColor = true;
        this.chk_ch_inspe_1.TextChanged += new System.EventHandler(this.chk_ch_inspe_1_TextChanged);
        this.chk_ch_inspe_1.CheckStateChanged += new System.EventHandler(this.chk_ch_inspe_1_CheckStateChanged);
        this.chk_ch_inspe_1.CheckedChanged += new System.EventHandler(this.chk_ch_inspe_1_CheckedChanged);
        // 
        // pic_pic_BK_download_size
        // 
        this.pic_pic_BK_download_size.Location = new System.Drawing.Point(53, 204);
        this.pic_pic_BK_download_size.Name = ResourceStrings.Get(1504815351);
        this.pic_pic_BK_download_size.Size = new System.Drawing.Size(150, 20);
        this.pic_pic_BK_download_size.TabIndex = 15;
        this.pic_pic_BK_download_size.Visible = false;
        // 
        // check_show_pic
        // 
        this.check_show_pic.AutoSize = true;
        this.check_show_pic.Location = new System.Drawing.Point(19, 183);
        this.check_show_pic.Name = ResourceStrings.Get(1504815240);
        this.check_show_pic.Size = new System.Drawing.Size(179, 17);
        this.check_show_pic.TabIndex = 14;
        this.check_show_pic.Text = ResourceStrings.Get(1504815265);
        this.check_show_pic.UseVisualStyleBackColor = true;
        this.check_show_pic.Click += new System.EventHandler(this.check_show_pic_Click);
        this.check_show_pic.CheckedChanged += new System.EventHandler(this.check_show_pic_CheckedChanged);
        // 
        // pic_ch_BCH_upper
        // 
        this.pic_ch_BCH_upper.AutoSize = true;
        this.pic_ch_BCH_upper.Location = new System.Drawing.Point(19, 142);
        this.pic_ch_BCH_upper.Name = ResourceStrings.Get(1504816973);
        this.pic_ch_BCH_upper.Size = new System.Drawing.Size(130, 17);
        this.pic_ch_BCH_upper.TabIndex = 13;
        this.pic_ch_BCH_upper.Text = ResourceStrings.Get(1504816993);
        this.pic_ch_BCH_upper.UseVisualStyleBackColor = true;
        this.pic_ch_BCH_upper.CheckStateChanged += new System.EventHandler(this.pic_ch_BCH_upper_CheckStateChanged);
        this.pic_ch_BCH_upper.Click += new System.EventHandler(this.pic_ch_BCH_upper_Click);
        this.pic_ch_BCH_upper.CheckedChanged += new System.EventHandler(this.pic_ch_BCH_upper_CheckedChanged);
        // 
        // check_ch_pic_code
        // 
        this.check_ch_pic_code.AutoSize = true;
        this.check_ch_pic_code.Location = new System.Drawing.Point(19, 118);
        this.check_ch_pic_code.Name = ResourceStrings.Get(1504817019);
        this.check_ch_pic_code.Size = new System.Drawing.Size(122, 17);
        this.check_ch_pic_code.TabIndex = 12;
        this.check_ch_pic_code.Text = ResourceStrings.Get(1504816926);
        this.check_ch_pic_code.UseVisualStyleBackColor = true;
        this.check_ch_pic_code.Click += new System.EventHandler(this.check_ch_pic_code_Click);
        this.check_ch_pic_code.CheckedChanged += new System.EventHandler(this.check_ch_pic_code_CheckedChanged);
        // 
        // check_ch_pic_code_black
        // 
        this.check_ch_pic_code_black.AutoSize = true;
        this.check_ch_pic_code_black.Location = new System.Drawing.Point(19, 94);
        this.check_ch_pic_code_black.Name = ResourceStrings.Get(1504821561);
        this.check_ch_pic_code_black.Size = new System.Drawing.Size(115, 17);
        this.check_ch_pic_code_black.TabIndex = 11;
        this.check_ch_pic_code_black.Text = ResourceStrings.Get(1504816951);
        this.check_ch_pic_code_black.UseVisualStyleBackColor = true;
        this.check_ch_pic_code_black.Click += new System.EventHandler(this.check_ch_pic_code_black_Click);
        // 
        // pic_ch_BCH_slash
        // 
        this.pic_ch_BCH_slash.AutoSize = true;
        this.pic_ch_BCH_slash.Location = new System.Drawing.Point(19, 70);
        this.pic_ch_BCH_slash.Name = ResourceStrings.Get(1504817103);
        this.pic_ch_BCH_slash.Size = new System.Drawing.Size(114, 17);
        this.pic_ch_BCH_slash.TabIndex = 10;
        this.pic_ch_BCH_slash.Text = ResourceStrings.Get(1504817122);
        this.pic_ch_BCH_slash.UseVisualStyleBackColor = true;
        this.pic_ch_BCH_slash.Click += new System.EventHandler(this.pic_ch_BCH_slash_Click);
        // 
        // txt_pic_Y
        // 
        this.txt_pic_Y.Location = new System.Drawing.Point(163, 423);
        this.txt_pic_Y.Name = ResourceStrings.Get(1504817147);
        this.txt_pic_Y.Size = new System.Drawing.Size(49, 20);
        this.txt_pic_Y.TabIndex = 35;
        // 
        // lbl_pic
        // 
        this.lbl_pic.Location = new System.Drawing.Point(13, 423);
        this.lbl_pic.Name = ResourceStrings.Get(1504817052);
        this.lbl_pic.Size = new System.Drawing.Size(147, 36);
        this.lbl_pic.TabIndex = 36;
        this.lbl_pic.Text = ResourceStrings.Get(1504817077);
        // 
        // PageLayoutForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(492, 467);
        this.Controls.Add(this.groupBox1);
        this.Name = ResourceStrings.Get(1504816723);
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = ResourceStrings.Get(1504827376);
        this.Load += new System.EventHandler(this.PageLayoutForm_Load);
        this.panelBase.ResumeLayout(false);
        this.panelBase.PerformLayout();
        this.groupBox1.ResumeLayout(false);
        this.groupBox1.PerformLayout();
        this.picPreview.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.grCode)).EndInit();
        this.ResumeLayout(false);

    }

    #endregion

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.CheckBox picCustLogo;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.ComboBox cmbPaperSize;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.TextBox txtWidth;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.TextBox txtHeigth;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.Panel panelBase;
    private System.Windows.Forms.Button btnSubmit;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.CheckBox pic_ch_BCH_slash;
    private System.Windows.Forms.CheckBox check_ch_pic_code_black;
    private System.Windows.Forms.CheckBox check_ch_pic_code;
    private System.Windows.Forms.CheckBox pic_ch_BCH_upper;
    private System.Windows.Forms.CheckBox check_show_pic;
    /// <summary>
    /// Keyword text box, saved through SetKeyword.
    /// </summary>
    private System.Windows.Forms.TextBox pic_pic_BK_download_size;
    private System.Windows.Forms.CheckBox chk_ch_inspe_1;
    private System.Windows.Forms.Panel panel2;
    /// <summary>
    /// The scaled page preview. Its size is the reference for the corner handlers and for
    /// converting the typed-size margins.
    /// </summary>
    private System.Windows.Forms.Panel picPreview;
    /// <summary>
    /// The draggable mark, which also shows the logo as its stretched background.
    /// </summary>
    private System.Windows.Forms.PictureBox grCode;
    private System.Windows.Forms.RadioButton radio_location_left_up;
    private System.Windows.Forms.RadioButton radio_location_right_top;
    private System.Windows.Forms.RadioButton radio_location_left_down;
    private System.Windows.Forms.RadioButton radio_location_right_down;
    private System.Windows.Forms.Button bntChangePic;
    private System.Windows.Forms.Button btn_cancel;
    /// <summary>
    /// Pages text box, used only with the fourth page style and saved through SetPages.
    /// </summary>
    private System.Windows.Forms.TextBox pic_pic_BK_download_size_float;
    private System.Windows.Forms.ToolTip picObjectsToolTip;
    private System.Windows.Forms.Button show_txt_open_file;
    private System.Windows.Forms.Label lbl_details;
    /// <summary>
    /// Path of the chosen logo file, which is copied into the application directory on submit.
    /// </summary>
    private System.Windows.Forms.TextBox txt_pic_download;
    private System.Windows.Forms.CheckBox chk_ch_nfc;
    private System.Windows.Forms.CheckBox chk_ch_inspe_4;
    private System.Windows.Forms.CheckBox chk_ch_inspe_3;
    private System.Windows.Forms.CheckBox chk_ch_inspe_2;
    private System.Windows.Forms.TextBox txt_pic_X;
    private System.Windows.Forms.Label lbl_ch_show_X;
    private System.Windows.Forms.TextBox txt_qr;
    private System.Windows.Forms.CheckBox check_qr;
    private System.Windows.Forms.TextBox txt_pic_Y;
    private System.Windows.Forms.Label lbl_pic;
}
