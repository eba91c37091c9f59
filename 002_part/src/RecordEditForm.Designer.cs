using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using Telerik.WinControls.UI;
using Telerik.WinControls;

public sealed class RecordEditForm : RadForm
{
    private System.ComponentModel.IContainer components = null;
    private Telerik.WinControls.UI.RadMultiColumnComboBox RadMultiColumnComboBox1;
    private Telerik.WinControls.UI.RadButton RadButton_Insatu;
    private Telerik.WinControls.UI.RadLabel RadLabel_UserName;
    private Telerik.WinControls.UI.RadLabel RadLabel_Barstfind;
    private Telerik.WinControls.UI.RadLabel RadLabel_Gengo;
    private Telerik.WinControls.UI.RadLabel RadLabel_ReportName;
    private Telerik.WinControls.UI.RadLabel RadLabel_Status;
    private Telerik.WinControls.UI.RadButton RadButton_HozonPath;
    private Telerik.WinControls.UI.RadLabel RadLabel_FilePath;
    private Telerik.WinControls.UI.RadTextBox RadTextBox_ReportName;
    private Telerik.WinControls.UI.RadDropDownList RadDropDownList_Gengo;
    private Telerik.WinControls.UI.RadDropDownList RadDropDownList_Barstfind;
    private Telerik.WinControls.UI.RadTextBox RadTextBox_UserName;
    private Telerik.WinControls.UI.RadDropDownList RadDropDownList_Status;
    private Telerik.WinControls.UI.RadTextBox RadTextBox_FilePath;
    private Telerik.WinControls.UI.RadGroupBox RadGroupBox_ElementDataList;
    private Telerik.WinControls.UI.RadButton RadButton_Close;
    private Telerik.WinControls.UI.RadGridView RadGridView_ElementDataList;
    private Telerik.WinControls.UI.RadPanel RadPanel_Bottom;
    private Telerik.WinControls.UI.RadButton RadButton_SaveFolder;
    private Telerik.WinControls.UI.RadTextBox RadTextBox_HozonPath;
    private Telerik.WinControls.UI.RadLabel RadLabel_HozonPath;
    private Telerik.WinControls.UI.RadGroupBox RadGroupBox_Option;
    private Telerik.WinControls.UI.RadLabel RadLabel_Kara;
    private Telerik.WinControls.UI.RadLabel RadLabel_Kikan;
    private Telerik.WinControls.UI.RadDateTimePicker RadDateTimePicker_Year1;
    private Telerik.WinControls.UI.RadDateTimePicker RadDateTimePicker_Year2;
    private Telerik.WinControls.UI.RadDropDownList RadDropDownList_Gaka;
    private Telerik.WinControls.UI.RadLabel RadLabel_Gaka;
    private Telerik.WinControls.UI.RadDropDownList RadDropDownList_Jisseki;
    private Telerik.WinControls.UI.RadDropDownList RadDropDownList_Kobetu;
    private Telerik.WinControls.UI.RadLabel RadLabel_Jisseki;
    private Telerik.WinControls.UI.RadDropDownList RadDropDownList_Syubetu;
    private Telerik.WinControls.UI.RadLabel RadLabel_Syubetu;
    private Telerik.WinControls.UI.RadLabel RadLabel_Kobetu;
    private Telerik.WinControls.UI.RadDropDownList RadDropDownList_KansaUmu;
    private Telerik.WinControls.UI.RadLabel RadLabel_KansaUmu;

    private string _str_YokiIdou;
    private string _str_UniqId;
    private string _str_BunyaCode;
    private DataAccessor _dp = DatabaseFactory.CreateAccessor();

    public RecordEditForm()
    {
        InitializeComponent();
    }

    public string GetMode()
    {
        return _str_YokiIdou;
    }

    public void SetMode(string value)
    {
        this._str_YokiIdou = value;
    }

    public string GetRecordId()
    {
        return _str_UniqId;
    }

    public void SetRecordId(string value)
    {
        this._str_UniqId = value;
    }

    public string GetUserId()
    {
        return _str_BunyaCode;
    }

    public void SetUserId(string value)
    {
        this._str_BunyaCode = value;
    }

    // The date pickers' culture is named by a hidden string; a name no culture has keeps the current one.
    private static System.Globalization.CultureInfo GetPickerCulture()
    {
        return System.Array.Find(System.Globalization.CultureInfo.GetCultures(System.Globalization.CultureTypes.AllCultures), c => c.Name == StringTable.GetString(-1167390692)) ?? System.Globalization.CultureInfo.CurrentCulture;
    }

    private void GetDataList()
    {
        string cmdText = StringTable.GetString(-1167343863);
        System.Data.DataTable dtTemp_ElementDataList = _dp.GetDataTable(cmdText);
        RadGridView_ElementDataList.DataSource = dtTemp_ElementDataList;

        cmdText = StringTable.GetString(-1167374959);
        System.Data.DataTable dtTemp_YD_M_COUNTRY = _dp.GetDataTable(cmdText);
        RadDropDownList_Barstfind.DisplayMember = StringTable.GetString(-1167374851);
        RadDropDownList_Barstfind.ValueMember = StringTable.GetString(-1167374902);
        RadDropDownList_Barstfind.DataSource = dtTemp_YD_M_COUNTRY;

        cmdText = StringTable.GetString(-1167343679);
        System.Data.DataTable dtTemp_YD_M_GENGO = _dp.GetDataTable(cmdText);
        RadDropDownList_Gengo.DisplayMember = StringTable.GetString(-1167382953);
        RadDropDownList_Gengo.ValueMember = StringTable.GetString(-1167381304);
        RadDropDownList_Gengo.DataSource = dtTemp_YD_M_GENGO;

        cmdText = StringTable.GetString(-1167375265);
        System.Data.DataTable dtTemp_YD_M_STATUS = _dp.GetDataTable(cmdText);
        if (dtTemp_YD_M_STATUS != null) {
        System.Data.DataRow dr_YD_M_STATUS = dtTemp_YD_M_STATUS.NewRow();
        dr_YD_M_STATUS[StringTable.GetString(-1167381608)] = StringTable.GetString(-1167381516);
        dr_YD_M_STATUS[StringTable.GetString(-1167381562)] = 0;
        dtTemp_YD_M_STATUS.Rows.InsertAt(dr_YD_M_STATUS, 0);
        dr_YD_M_STATUS = dtTemp_YD_M_STATUS.NewRow();
        dr_YD_M_STATUS[StringTable.GetString(-1167381608)] = StringTable.GetString(-1167381549);
        dr_YD_M_STATUS[StringTable.GetString(-1167381562)] = 100;
        dtTemp_YD_M_STATUS.Rows.InsertAt(dr_YD_M_STATUS, 1);
        RadDropDownList_Status.DisplayMember = StringTable.GetString(-1167382859);
        RadDropDownList_Status.ValueMember = StringTable.GetString(-1167381285);
        RadDropDownList_Status.DataSource = dtTemp_YD_M_STATUS;
        }

        this.RadDropDownList_KansaUmu.Items.Add(StringTable.GetString(-1167344022));
        this.RadDropDownList_KansaUmu.Items.Add(StringTable.GetString(-1167344005));
        this.RadDropDownList_KansaUmu.SelectedIndex = 0;

        this.RadDropDownList_Syubetu.Items.Add(StringTable.GetString(-1167383988));
        this.RadDropDownList_Syubetu.Items.Add(StringTable.GetString(-1167383602));
        this.RadDropDownList_Syubetu.SelectedIndex = 0;

        this.RadDropDownList_Jisseki.Items.Add(StringTable.GetString(-1167383171));
        this.RadDropDownList_Jisseki.Items.Add(StringTable.GetString(-1167383844));
        this.RadDropDownList_Jisseki.SelectedIndex = 0;

        this.RadDropDownList_Gaka.Items.Add(StringTable.GetString(-1167383062));
        this.RadDropDownList_Gaka.Items.Add(StringTable.GetString(-1167383533));
        this.RadDropDownList_Gaka.SelectedIndex = 0;

        this.RadDropDownList_Kobetu.Items.Add(StringTable.GetString(-1167344303));
        this.RadDropDownList_Kobetu.Items.Add(StringTable.GetString(-1167344042));
        this.RadDropDownList_Kobetu.Items.Add(StringTable.GetString(-1167343962));
        this.RadDropDownList_Kobetu.Items.Add(StringTable.GetString(-1167343958));
        this.RadDropDownList_Kobetu.Items.Add(StringTable.GetString(-1167343939));
        this.RadDropDownList_Kobetu.Items.Add(StringTable.GetString(-1167343986));
        this.RadDropDownList_Kobetu.SelectedIndex = 0;

        string cmdText_1 = StringTable.GetString(-1167343983) + ValueConverter.ToSqlString(GetUserId()) + StringTable.GetString(-1167388884);
        System.Data.DataTable dtTemp_Kiart_Data_Hdr = _dp.GetDataTable(cmdText_1);
        if (dtTemp_Kiart_Data_Hdr == null) { MessageService.Info(_dp.GetMessage()); return; }
        RadTextBox_UserName.Text = ValueConverter.ToStr(dtTemp_Kiart_Data_Hdr.Rows[0][StringTable.GetString(-1167375103)]);
        RadTextBox_ReportName.Text = (StringTable.GetString(-1167343921) + AppState.GetPeriodStart().Year + StringTable.GetString(-1167388802) + AppState.GetPeriodEnd().Year + StringTable.GetString(-1167343915) + ValueConverter.ToStr(dtTemp_Kiart_Data_Hdr.Rows[0][StringTable.GetString(-1167381440)])).Trim();

        RadTextBox_HozonPath.Text = FilePathValidKigou(StringTable.GetString(-1167343910) + ValueConverter.ToStr(dtTemp_Kiart_Data_Hdr.Rows[0][StringTable.GetString(-1167375103)]) + StringTable.GetString(-1167347394) + AppState.GetPeriodStart().Year + StringTable.GetString(-1167388802) + AppState.GetPeriodEnd().Year);
        RadDropDownList_Barstfind.SelectedValue = ValueConverter.ToStr(dtTemp_Kiart_Data_Hdr.Rows[0][StringTable.GetString(-1167374469)]);
        RadDropDownList_Gengo.SelectedValue = ValueConverter.ToStr(dtTemp_Kiart_Data_Hdr.Rows[0][StringTable.GetString(-1167381460)]);
        RadDropDownList_Status.SelectedValue = ValueConverter.ToInt(dtTemp_Kiart_Data_Hdr.Rows[0][StringTable.GetString(-1167381498)]);

        if (!ValueConverter.IsEmpty(dtTemp_Kiart_Data_Hdr.Rows[0][StringTable.GetString(-1167390764)]))
        {
            if (System.IO.File.Exists(ValueConverter.ToStr(dtTemp_Kiart_Data_Hdr.Rows[0][StringTable.GetString(-1167390764)])))
            {
                RadTextBox_FilePath.Text = ValueConverter.ToStr(dtTemp_Kiart_Data_Hdr.Rows[0][StringTable.GetString(-1167390764)]);
            }
        }
    }

    private string FilePathValidKigou(string strFileName)
    {
        char[] invalids = System.IO.Path.GetInvalidFileNameChars();
        for (int chars = 0; chars < invalids.Length; chars++)
        {
            if (invalids[chars] == '\\')
                continue;
            if (invalids[chars] == ':')
                continue;
            strFileName = strFileName.Replace(invalids[chars].ToString(), string.Empty);
        }

        return strFileName;
    }

    private bool Validation()
    {

        if (RadTextBox_ReportName.Text == string.Empty)
        {
            MessageService.Info(StringTable.GetString(-1167347451));
            return false;
        }
        if (RadTextBox_FilePath.Text == string.Empty)
        {
            MessageService.Info(StringTable.GetString(-1167347357));
            return false;
        }

        DateTime dtyear1 = RadDateTimePicker_Year1.Value;
        if (dtyear1.Year < 1980 || RadDateTimePicker_Year2.Value.Year < 1980)
        {
            MessageService.Info(StringTable.GetString(-1167347377));
            return false;
        }

        if (RadTextBox_FilePath.Text.Trim() != string.Empty)
        {
            if (RadTextBox_FilePath.Text.Contains(StringTable.GetString(-1167381487)))
            {
                if (!System.IO.File.Exists(RadTextBox_FilePath.Text))
                {
                    MessageService.Error(StringTable.GetString(-1167374455));
                    return false;
                }
            }
            else
            {
                if (!System.IO.File.Exists(Application.StartupPath + StringTable.GetString(-1167388794) + RadTextBox_FilePath.Text))
                {
                    MessageService.Error(StringTable.GetString(-1167374455));
                    return false;
                }
            }
        }
        else
        {
            MessageService.Info(StringTable.GetString(-1167347266));
            return false;
        }

        bool flgcheck = false;
        bool flgyear = false;
        for (int i = 0; i < RadGridView_ElementDataList.Rows.Count; i++)
        {
            DataRowView drv = RadGridView_ElementDataList.Rows[i].DataBoundItem as DataRowView;
            if (ValueConverter.ToBoolean(drv[StringTable.GetString(-1167370814)]))
            {
                flgcheck = true;
                if (ValueConverter.ToDateTime(drv[StringTable.GetString(-1167384211)]) == AppState.GetPeriodStart() && ValueConverter.ToDateTime(drv[StringTable.GetString(-1167384239)]) == AppState.GetPeriodEnd())
                {
                    flgyear = true;
                }
            }
        }

        if (!flgcheck)
        {
            MessageService.Info(StringTable.GetString(-1167347228));
            return false;
        }
        if (!flgyear)
        {
            MessageService.Info(StringTable.GetString(-1167347258));
            return false;
        }
        return true;
    }

    private bool ProsessInsert()
    {
        string cmdText = StringTable.GetString(-1167347659) + ValueConverter.ToSqlString(GetRecordId()) +
                StringTable.GetString(-1167382890) + ValueConverter.ToSqlString(RadTextBox_ReportName.Text) +
                StringTable.GetString(-1167382890) + RadDropDownList_Barstfind.SelectedValue +
                StringTable.GetString(-1167382890) + RadDropDownList_Gengo.SelectedValue +
                StringTable.GetString(-1167377560) + ValueConverter.ToInt(RadDropDownList_Status.SelectedValue) +
                StringTable.GetString(-1167377565) + ValueConverter.ToSqlString(RadTextBox_FilePath.Text) +
                StringTable.GetString(-1167382890) + ValueConverter.ToSqlString(GetUserId()) +
                StringTable.GetString(-1167382890) + ValueConverter.ToSqlString(RadTextBox_HozonPath.Text) +
                StringTable.GetString(-1167346909) + System.DateTime.Now.ToString(StringTable.GetString(-1167346903)) +
                StringTable.GetString(-1167346937) + RadDateTimePicker_Year1.Value.ToString(StringTable.GetString(-1167346903)) +
                StringTable.GetString(-1167346937) + RadDateTimePicker_Year2.Value.ToString(StringTable.GetString(-1167346903)) +
                StringTable.GetString(-1167346931) + ValueConverter.ToSqlString(RadDropDownList_Kobetu.SelectedItem.Text) +
                StringTable.GetString(-1167382890) + ValueConverter.ToSqlString(RadDropDownList_Syubetu.SelectedItem.Text) +
                StringTable.GetString(-1167382890) + ValueConverter.ToSqlString(RadDropDownList_Jisseki.SelectedItem.Text) +
                StringTable.GetString(-1167382890) + ValueConverter.ToSqlString(RadDropDownList_Gaka.SelectedItem.Text) +
                StringTable.GetString(-1167382890) + ValueConverter.ToSqlString(RadDropDownList_KansaUmu.SelectedItem.Text) +
                StringTable.GetString(-1167371791);

        _dp.ExecuteNonQuery(cmdText);
        return !ValueConverter.IsEmpty(_dp.GetMessage());
    }


    private bool ProsessUpdate()
    {
        string cmdText = StringTable.GetString(-1167346925) + ValueConverter.ToSqlString(RadTextBox_ReportName.Text) +
            StringTable.GetString(-1167346876) + RadDropDownList_Barstfind.SelectedValue +
            StringTable.GetString(-1167346854) + RadDropDownList_Gengo.SelectedValue +
            StringTable.GetString(-1167369950) + ValueConverter.ToInt(RadDropDownList_Status.SelectedValue) +
            StringTable.GetString(-1167369928) + ValueConverter.ToSqlString(RadTextBox_FilePath.Text) +
            StringTable.GetString(-1167346768) + ValueConverter.ToSqlString(RadTextBox_HozonPath.Text) +
            StringTable.GetString(-1167346805) + ValueConverter.ToSqlString(GetUserId()) +
            StringTable.GetString(-1167346716) + RadDateTimePicker_Year1.Value.ToString(StringTable.GetString(-1167346903)) +
            StringTable.GetString(-1167346690) + RadDateTimePicker_Year2.Value.ToString(StringTable.GetString(-1167346903)) +
            StringTable.GetString(-1167346742) + ValueConverter.ToSqlString(RadDropDownList_Kobetu.SelectedItem.Text) +
            StringTable.GetString(-1167346727) + ValueConverter.ToSqlString(RadDropDownList_Syubetu.SelectedItem.Text) +
            StringTable.GetString(-1167347148) + ValueConverter.ToSqlString(RadDropDownList_Jisseki.SelectedItem.Text) +
            StringTable.GetString(-1167347197) + ValueConverter.ToSqlString(RadDropDownList_Gaka.SelectedItem.Text) +
            StringTable.GetString(-1167347170) + ValueConverter.ToSqlString(RadDropDownList_KansaUmu.SelectedItem.Text) +
            StringTable.GetString(-1167347081) + ValueConverter.ToSqlString(GetRecordId()) +
            StringTable.GetString(-1167388884);

        _dp.ExecuteNonQuery(cmdText);

        cmdText = StringTable.GetString(-1167347128) + ValueConverter.ToSqlString(GetRecordId()) + StringTable.GetString(-1167388884);
        _dp.ExecuteNonQuery(cmdText);

        return !ValueConverter.IsEmpty(_dp.GetMessage());
    }

    private System.Data.DataTable GetKiart_Data_Hdr()
    {
        string cmdText = StringTable.GetString(-1167346378) + ValueConverter.ToSqlString(GetRecordId()) + StringTable.GetString(-1167388884);

        System.Data.DataTable dt = _dp.GetDataTable(cmdText);

        return dt;
    }

    private void RecordEditForm_Load(object sender, EventArgs e)
    {

        RadTextBox_FilePath.Text = AppState.GetFilePath();
        RadDateTimePicker_Year1.Value = AppState.GetPeriodStart();
        RadDateTimePicker_Year2.Value = AppState.GetPeriodEnd();

        this.GetDataList();

        if (GetMode() == StringTable.GetString(-1167392089))
        {
            DataTable dt = GetKiart_Data_Hdr();

            if (dt != null && dt.Rows.Count > 0)
            {
                RadTextBox_UserName.Text = ValueConverter.ToStr(dt.Rows[0][StringTable.GetString(-1167375103)]);
                RadTextBox_ReportName.Text = ValueConverter.ToStr(dt.Rows[0][StringTable.GetString(-1167392567)]);

                RadDropDownList_Barstfind.SelectedValue = ValueConverter.ToStr(dt.Rows[0][StringTable.GetString(-1167374469)]);
                RadDropDownList_Gengo.SelectedValue = ValueConverter.ToStr(dt.Rows[0][StringTable.GetString(-1167381460)]);
                RadDropDownList_Status.SelectedValue = ValueConverter.ToInt(dt.Rows[0][StringTable.GetString(-1167381498)]);
                RadTextBox_FilePath.Text = ValueConverter.ToStr(dt.Rows[0][StringTable.GetString(-1167390764)]);

                RadDropDownList_KansaUmu.SelectedValue = ValueConverter.ToStr(dt.Rows[0][StringTable.GetString(-1167391775)]);
                RadDropDownList_Kobetu.SelectedValue = ValueConverter.ToStr(dt.Rows[0][StringTable.GetString(-1167346303)]);
                RadDropDownList_Syubetu.SelectedValue = ValueConverter.ToStr(dt.Rows[0][StringTable.GetString(-1167346288)]);
                RadDropDownList_Jisseki.SelectedValue = ValueConverter.ToStr(dt.Rows[0][StringTable.GetString(-1167346205)]);
                RadDropDownList_Gaka.SelectedValue = ValueConverter.ToStr(dt.Rows[0][StringTable.GetString(-1167346190)]);

                RadDateTimePicker_Year1.Value = ValueConverter.ToDateTime(dt.Rows[0][StringTable.GetString(-1167378146)]);
                RadDateTimePicker_Year2.Value = ValueConverter.ToDateTime(dt.Rows[0][StringTable.GetString(-1167378068)]);

                SetRange();
            }
        }
    }

    private void RadButton_Insatu_Click(object sender, EventArgs e)
    {
        if (!Validation())
        {
            return;
        }
        string strSamplePath;
        try
        {
            strSamplePath = FilePathValidKigou(RadTextBox_HozonPath.Text);
            if (!System.IO.Directory.Exists(strSamplePath))
            {
                Directory.CreateDirectory(strSamplePath);
            }
        }
        catch
        {
        }
        if (GetMode() == StringTable.GetString(-1167392132))
        {
            SetRecordId(System.Guid.NewGuid().ToString());
        }
        bool flg = false;

        //--新規
        if (GetMode() == StringTable.GetString(-1167392132))
        {
            flg = ProsessInsert();

        }
        //--編集
        else if (GetMode() == StringTable.GetString(-1167392089))
        {
            flg = ProsessUpdate();
        }

        if (flg)
        {
            MessageService.Info(_dp.GetMessage());
            return;
        }

        GetSetKomuku();

        if (GetMode() == StringTable.GetString(-1167392132))
        {
            this.Close();
        }
        else
        {
            this.Close();
        }
    }

    private void MoveClicked(object sender, EventArgs e)
    {
        this.Close();
    }

    private void GetSetKomuku()
    {
        string values = string.Empty;
        for (int i = 0; i < RadGridView_ElementDataList.Rows.Count; i++)
        {
            if (ValueConverter.ToBoolean(RadGridView_ElementDataList.Rows[i].Cells[StringTable.GetString(-1167370814)].Value))
            {
                values = values + StringTable.GetString(-1167388884) + ValueConverter.ToSqlString(ValueConverter.ToStr(RadGridView_ElementDataList.Rows[i].Cells[StringTable.GetString(-1167381257)].Value)) + StringTable.GetString(-1167377560);
            }
        }

        values = values.Trim(',');
        string[] val = values.Split(',');

        string tmpStrQueryDelete = StringTable.GetString(-1167346235) + ValueConverter.ToSqlString(GetRecordId()) + StringTable.GetString(-1167388884);
        _dp.ExecuteNonQuery(tmpStrQueryDelete);
        if (values != string.Empty)
        {
            for (int j = 0; j < val.Length; j++)
            {
                string tmpStrir = StringTable.GetString(-1167346684) + System.Guid.NewGuid().ToString() + StringTable.GetString(-1167382890) + ValueConverter.ToSqlString(GetRecordId()) + StringTable.GetString(-1167377560) + ValueConverter.ToStr(val[j]) + StringTable.GetString(-1167382795);
                _dp.ExecuteNonQuery(tmpStrir);
            }
        }
    }

    private void SetRange()
    {
        string strQuery_Range = StringTable.GetString(-1167346528) + ValueConverter.ToSqlString(GetRecordId()) + StringTable.GetString(-1167388884);
        System.Data.DataTable dt_Range = _dp.GetDataTable(strQuery_Range);
        string strQuery_List = StringTable.GetString(-1167343863);
        System.Data.DataTable dt_List = _dp.GetDataTable(strQuery_List);
        if (dt_Range.Rows.Count > 0)
        {
            for (int i = 0; i < dt_List.Rows.Count; i++)
            {
                for (int j = 0; j < dt_Range.Rows.Count; j++)
                {
                    string strListId = ValueConverter.ToStr(dt_List.Rows[i][StringTable.GetString(-1167381257)]);
                    string strRangeId = ValueConverter.ToStr(dt_Range.Rows[j][StringTable.GetString(-1167346450)]);
                    if (strListId == strRangeId)
                    {
                        dt_List.Rows[i][StringTable.GetString(-1167370814)] = true;
                    }
                }
            }
            RadGridView_ElementDataList.DataSource = dt_List;
        }
    }

    private void RadButton_HozonPath_Click(object sender, EventArgs e)
    {
        System.Windows.Forms.OpenFileDialog ofdSetPath = new System.Windows.Forms.OpenFileDialog()
        {
            Title = StringTable.GetString(-1167389941),
            InitialDirectory = Application.StartupPath,
            Filter = StringTable.GetString(-1167389856),
            FilterIndex = 2,
            RestoreDirectory = true
        };

        if (ofdSetPath.ShowDialog() == System.Windows.Forms.DialogResult.OK)
        {
            RadTextBox_FilePath.Text = ofdSetPath.FileName;
        }
        else
        {
            this.BringToFront();
            this.Activate();
            return;
        }
        this.BringToFront();
        this.Activate();
    }

    private void RadButton_SaveFolder_Click(object sender, EventArgs e)
    {
        System.Windows.Forms.FolderBrowserDialog ofdSetPath = new System.Windows.Forms.FolderBrowserDialog()
        {
            ShowNewFolderButton = true
        };
        if (ofdSetPath.ShowDialog() == System.Windows.Forms.DialogResult.OK)
        {
            RadTextBox_HozonPath.Text = ofdSetPath.SelectedPath;
        }
        else
        {
            this.BringToFront();
            this.Activate();
            return;
        }
        this.BringToFront();
        this.Activate();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        Telerik.WinControls.UI.GridViewCheckBoxColumn gridViewCheckBoxColumn1 = new Telerik.WinControls.UI.GridViewCheckBoxColumn();
        Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn1 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
        Telerik.WinControls.UI.GridViewTextBoxColumn gridViewTextBoxColumn2 = new Telerik.WinControls.UI.GridViewTextBoxColumn();
        this.RadMultiColumnComboBox1 = new Telerik.WinControls.UI.RadMultiColumnComboBox();
        this.RadButton_Insatu = new Telerik.WinControls.UI.RadButton();
        this.RadLabel_UserName = new Telerik.WinControls.UI.RadLabel();
        this.RadLabel_Barstfind = new Telerik.WinControls.UI.RadLabel();
        this.RadLabel_Gengo = new Telerik.WinControls.UI.RadLabel();
        this.RadLabel_ReportName = new Telerik.WinControls.UI.RadLabel();
        this.RadLabel_Status = new Telerik.WinControls.UI.RadLabel();
        this.RadButton_HozonPath = new Telerik.WinControls.UI.RadButton();
        this.RadLabel_FilePath = new Telerik.WinControls.UI.RadLabel();
        this.RadTextBox_UserName = new Telerik.WinControls.UI.RadTextBox();
        this.RadDropDownList_Barstfind = new Telerik.WinControls.UI.RadDropDownList();
        this.RadDropDownList_Gengo = new Telerik.WinControls.UI.RadDropDownList();
        this.RadDropDownList_Status = new Telerik.WinControls.UI.RadDropDownList();
        this.RadTextBox_ReportName = new Telerik.WinControls.UI.RadTextBox();
        this.RadTextBox_FilePath = new Telerik.WinControls.UI.RadTextBox();
        this.RadGroupBox_ElementDataList = new Telerik.WinControls.UI.RadGroupBox();
        this.RadGridView_ElementDataList = new Telerik.WinControls.UI.RadGridView();
        this.RadButton_Close = new Telerik.WinControls.UI.RadButton();
        this.RadPanel_Bottom = new Telerik.WinControls.UI.RadPanel();
        this.RadButton_SaveFolder = new Telerik.WinControls.UI.RadButton();
        this.RadTextBox_HozonPath = new Telerik.WinControls.UI.RadTextBox();
        this.RadLabel_HozonPath = new Telerik.WinControls.UI.RadLabel();
        this.RadGroupBox_Option = new Telerik.WinControls.UI.RadGroupBox();
        this.RadLabel_Kobetu = new Telerik.WinControls.UI.RadLabel();
        this.RadDropDownList_KansaUmu = new Telerik.WinControls.UI.RadDropDownList();
        this.RadLabel_KansaUmu = new Telerik.WinControls.UI.RadLabel();
        this.RadDropDownList_Kobetu = new Telerik.WinControls.UI.RadDropDownList();
        this.RadDropDownList_Gaka = new Telerik.WinControls.UI.RadDropDownList();
        this.RadLabel_Gaka = new Telerik.WinControls.UI.RadLabel();
        this.RadDropDownList_Jisseki = new Telerik.WinControls.UI.RadDropDownList();
        this.RadLabel_Jisseki = new Telerik.WinControls.UI.RadLabel();
        this.RadDropDownList_Syubetu = new Telerik.WinControls.UI.RadDropDownList();
        this.RadLabel_Syubetu = new Telerik.WinControls.UI.RadLabel();
        this.RadLabel_Kara = new Telerik.WinControls.UI.RadLabel();
        this.RadLabel_Kikan = new Telerik.WinControls.UI.RadLabel();
        this.RadDateTimePicker_Year1 = new Telerik.WinControls.UI.RadDateTimePicker();
        this.RadDateTimePicker_Year2 = new Telerik.WinControls.UI.RadDateTimePicker();
        ((System.ComponentModel.ISupportInitialize)(this.RadMultiColumnComboBox1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadMultiColumnComboBox1.EditorControl)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadMultiColumnComboBox1.EditorControl.MasterTemplate)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadButton_Insatu)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadLabel_UserName)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadLabel_Barstfind)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadLabel_Gengo)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadLabel_ReportName)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadLabel_Status)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadButton_HozonPath)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadLabel_FilePath)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadTextBox_UserName)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadDropDownList_Barstfind)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadDropDownList_Gengo)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadDropDownList_Status)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadTextBox_ReportName)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadTextBox_FilePath)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadGroupBox_ElementDataList)).BeginInit();
        this.RadGroupBox_ElementDataList.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.RadGridView_ElementDataList)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadGridView_ElementDataList.MasterTemplate)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadButton_Close)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadPanel_Bottom)).BeginInit();
        this.RadPanel_Bottom.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.RadButton_SaveFolder)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadTextBox_HozonPath)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadLabel_HozonPath)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadGroupBox_Option)).BeginInit();
        this.RadGroupBox_Option.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.RadLabel_Kobetu)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadDropDownList_KansaUmu)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadLabel_KansaUmu)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadDropDownList_Kobetu)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadDropDownList_Gaka)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadLabel_Gaka)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadDropDownList_Jisseki)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadLabel_Jisseki)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadDropDownList_Syubetu)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadLabel_Syubetu)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadLabel_Kara)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadLabel_Kikan)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadDateTimePicker_Year1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadDateTimePicker_Year2)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
        this.SuspendLayout();
        //
        // RadMultiColumnComboBox1
        //
        this.RadMultiColumnComboBox1.EditorControl.BackColor = System.Drawing.SystemColors.Window;
        this.RadMultiColumnComboBox1.EditorControl.Font = new System.Drawing.Font(StringTable.GetString(-1167392436), 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.RadMultiColumnComboBox1.EditorControl.ForeColor = System.Drawing.SystemColors.ControlText;
        this.RadMultiColumnComboBox1.EditorControl.Location = new System.Drawing.Point(0, 0);
        this.RadMultiColumnComboBox1.EditorControl.MasterTemplate.AllowAddNewRow = false;
        this.RadMultiColumnComboBox1.EditorControl.MasterTemplate.AllowCellContextMenu = false;
        this.RadMultiColumnComboBox1.EditorControl.MasterTemplate.AllowColumnChooser = false;
        this.RadMultiColumnComboBox1.EditorControl.MasterTemplate.EnableGrouping = false;
        this.RadMultiColumnComboBox1.EditorControl.MasterTemplate.ShowFilteringRow = false;
        this.RadMultiColumnComboBox1.EditorControl.Name = StringTable.GetString(-1167346436);
        this.RadMultiColumnComboBox1.EditorControl.ReadOnly = true;
        this.RadMultiColumnComboBox1.EditorControl.ShowGroupPanel = false;
        this.RadMultiColumnComboBox1.EditorControl.Size = new System.Drawing.Size(240, 150);
        this.RadMultiColumnComboBox1.EditorControl.TabIndex = 0;
        this.RadMultiColumnComboBox1.Location = new System.Drawing.Point(381, 364);
        this.RadMultiColumnComboBox1.Name = StringTable.GetString(-1167346476);
        this.RadMultiColumnComboBox1.RootElement.AutoSizeMode = Telerik.WinControls.RadAutoSizeMode.WrapAroundChildren;
        this.RadMultiColumnComboBox1.Size = new System.Drawing.Size(415, 20);
        this.RadMultiColumnComboBox1.TabIndex = 11;
        this.RadMultiColumnComboBox1.TabStop = false;
        //
        // RadButton_Insatu
        //
        this.RadButton_Insatu.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.RadButton_Insatu.Location = new System.Drawing.Point(427, 5);
        this.RadButton_Insatu.Name = StringTable.GetString(-1167345866);
        this.RadButton_Insatu.Size = new System.Drawing.Size(73, 24);
        this.RadButton_Insatu.TabIndex = 0;
        this.RadButton_Insatu.Text = StringTable.GetString(-1167345863);
        this.RadButton_Insatu.Click += new System.EventHandler(this.RadButton_Insatu_Click);
        //
        // RadLabel_UserName
        //
        this.RadLabel_UserName.Location = new System.Drawing.Point(12, 19);
        this.RadLabel_UserName.Name = StringTable.GetString(-1167390665);
        this.RadLabel_UserName.Size = new System.Drawing.Size(67, 18);
        this.RadLabel_UserName.TabIndex = 0;
        this.RadLabel_UserName.Text = StringTable.GetString(-1167356522);
        this.RadLabel_UserName.ThemeName = StringTable.GetString(-1167389890);
        //
        // RadLabel_Barstfind
        //
        this.RadLabel_Barstfind.Location = new System.Drawing.Point(12, 63);
        this.RadLabel_Barstfind.Name = StringTable.GetString(-1167390242);
        this.RadLabel_Barstfind.Size = new System.Drawing.Size(96, 18);
        this.RadLabel_Barstfind.TabIndex = 4;
        this.RadLabel_Barstfind.Text = StringTable.GetString(-1167368719);
        this.RadLabel_Barstfind.ThemeName = StringTable.GetString(-1167389890);
        //
        // RadLabel_Gengo
        //
        this.RadLabel_Gengo.Location = new System.Drawing.Point(12, 85);
        this.RadLabel_Gengo.Name = StringTable.GetString(-1167376305);
        this.RadLabel_Gengo.Size = new System.Drawing.Size(90, 18);
        this.RadLabel_Gengo.TabIndex = 6;
        this.RadLabel_Gengo.Text = StringTable.GetString(-1167391887);
        this.RadLabel_Gengo.ThemeName = StringTable.GetString(-1167389890);
        //
        // RadLabel_ReportName
        //
        this.RadLabel_ReportName.Location = new System.Drawing.Point(12, 41);
        this.RadLabel_ReportName.Name = StringTable.GetString(-1167345907);
        this.RadLabel_ReportName.Size = new System.Drawing.Size(81, 18);
        this.RadLabel_ReportName.TabIndex = 2;
        this.RadLabel_ReportName.Text = StringTable.GetString(-1167345812);
        this.RadLabel_ReportName.ThemeName = StringTable.GetString(-1167389890);
        //
        // RadLabel_Status
        //
        this.RadLabel_Status.Location = new System.Drawing.Point(12, 107);
        this.RadLabel_Status.Name = StringTable.GetString(-1167376330);
        this.RadLabel_Status.Size = new System.Drawing.Size(90, 18);
        this.RadLabel_Status.TabIndex = 8;
        this.RadLabel_Status.Text = StringTable.GetString(-1167391827);
        this.RadLabel_Status.ThemeName = StringTable.GetString(-1167389890);
        //
        // RadButton_HozonPath
        //
        this.RadButton_HozonPath.Location = new System.Drawing.Point(505, 152);
        this.RadButton_HozonPath.Name = StringTable.GetString(-1167368784);
        this.RadButton_HozonPath.Size = new System.Drawing.Size(73, 24);
        this.RadButton_HozonPath.TabIndex = 6;
        this.RadButton_HozonPath.Text = StringTable.GetString(-1167387413);
        this.RadButton_HozonPath.Click += new System.EventHandler(this.RadButton_HozonPath_Click);
        //
        // RadLabel_FilePath
        //
        this.RadLabel_FilePath.Location = new System.Drawing.Point(12, 158);
        this.RadLabel_FilePath.Name = StringTable.GetString(-1167376376);
        this.RadLabel_FilePath.Size = new System.Drawing.Size(91, 18);
        this.RadLabel_FilePath.TabIndex = 10;
        this.RadLabel_FilePath.Text = StringTable.GetString(-1167368831);
        this.RadLabel_FilePath.ThemeName = StringTable.GetString(-1167389890);
        //
        // RadTextBox_UserName
        //
        this.RadTextBox_UserName.Location = new System.Drawing.Point(163, 17);
        this.RadTextBox_UserName.Name = StringTable.GetString(-1167369541);
        this.RadTextBox_UserName.ReadOnly = true;
        this.RadTextBox_UserName.Size = new System.Drawing.Size(415, 20);
        this.RadTextBox_UserName.TabIndex = 0;
        this.RadTextBox_UserName.TabStop = false;
        //
        // RadDropDownList_Barstfind
        //
        this.RadDropDownList_Barstfind.DropDownAnimationEnabled = true;
        this.RadDropDownList_Barstfind.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
        this.RadDropDownList_Barstfind.Location = new System.Drawing.Point(163, 61);
        this.RadDropDownList_Barstfind.Name = StringTable.GetString(-1167368805);
        this.RadDropDownList_Barstfind.ShowImageInEditorArea = true;
        this.RadDropDownList_Barstfind.Size = new System.Drawing.Size(290, 20);
        this.RadDropDownList_Barstfind.TabIndex = 2;
        //
        // RadDropDownList_Gengo
        //
        this.RadDropDownList_Gengo.DropDownAnimationEnabled = true;
        this.RadDropDownList_Gengo.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
        this.RadDropDownList_Gengo.Location = new System.Drawing.Point(163, 83);
        this.RadDropDownList_Gengo.Name = StringTable.GetString(-1167368760);
        this.RadDropDownList_Gengo.ShowImageInEditorArea = true;
        this.RadDropDownList_Gengo.Size = new System.Drawing.Size(200, 20);
        this.RadDropDownList_Gengo.TabIndex = 3;
        //
        // RadDropDownList_Status
        //
        this.RadDropDownList_Status.DropDownAnimationEnabled = true;
        this.RadDropDownList_Status.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
        this.RadDropDownList_Status.Location = new System.Drawing.Point(163, 105);
        this.RadDropDownList_Status.Name = StringTable.GetString(-1167369170);
        this.RadDropDownList_Status.ShowImageInEditorArea = true;
        this.RadDropDownList_Status.Size = new System.Drawing.Size(200, 20);
        this.RadDropDownList_Status.TabIndex = 4;
        //
        // RadTextBox_ReportName
        //
        this.RadTextBox_ReportName.Location = new System.Drawing.Point(163, 39);
        this.RadTextBox_ReportName.Name = StringTable.GetString(-1167345800);
        this.RadTextBox_ReportName.Size = new System.Drawing.Size(415, 20);
        this.RadTextBox_ReportName.TabIndex = 1;
        this.RadTextBox_ReportName.TabStop = false;
        //
        // RadTextBox_FilePath
        //
        this.RadTextBox_FilePath.Location = new System.Drawing.Point(163, 127);
        this.RadTextBox_FilePath.Multiline = true;
        this.RadTextBox_FilePath.Name = StringTable.GetString(-1167345837);
        this.RadTextBox_FilePath.RootElement.StretchVertically = true;
        this.RadTextBox_FilePath.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
        this.RadTextBox_FilePath.Size = new System.Drawing.Size(340, 49);
        this.RadTextBox_FilePath.TabIndex = 5;
        this.RadTextBox_FilePath.TabStop = false;
        //
        // RadGroupBox_ElementDataList
        //
        this.RadGroupBox_ElementDataList.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
        this.RadGroupBox_ElementDataList.Controls.Add(this.RadGridView_ElementDataList);
        this.RadGroupBox_ElementDataList.FooterImageIndex = -1;
        this.RadGroupBox_ElementDataList.FooterImageKey = string.Empty;
        this.RadGroupBox_ElementDataList.HeaderImageIndex = -1;
        this.RadGroupBox_ElementDataList.HeaderImageKey = string.Empty;
        this.RadGroupBox_ElementDataList.HeaderMargin = new System.Windows.Forms.Padding(0);
        this.RadGroupBox_ElementDataList.HeaderText = StringTable.GetString(-1167345752);
        this.RadGroupBox_ElementDataList.Location = new System.Drawing.Point(0, 233);
        this.RadGroupBox_ElementDataList.Name = StringTable.GetString(-1167345779);
        this.RadGroupBox_ElementDataList.Padding = new System.Windows.Forms.Padding(2, 18, 2, 2);
        this.RadGroupBox_ElementDataList.RootElement.Padding = new System.Windows.Forms.Padding(2, 18, 2, 2);
        this.RadGroupBox_ElementDataList.Size = new System.Drawing.Size(587, 143);
        this.RadGroupBox_ElementDataList.TabIndex = 9;
        this.RadGroupBox_ElementDataList.Text = StringTable.GetString(-1167345752);
        //
        // RadGridView_ElementDataList
        //
        this.RadGridView_ElementDataList.AllowDrop = true;
        this.RadGridView_ElementDataList.Location = new System.Drawing.Point(16, 25);
        this.RadGridView_ElementDataList.MasterTemplate.AllowAddNewRow = false;
        this.RadGridView_ElementDataList.MasterTemplate.AllowColumnReorder = false;
        this.RadGridView_ElementDataList.MasterTemplate.AllowColumnResize = false;
        this.RadGridView_ElementDataList.MasterTemplate.AllowDeleteRow = false;
        this.RadGridView_ElementDataList.MasterTemplate.AllowDragToGroup = false;
        this.RadGridView_ElementDataList.MasterTemplate.AllowRowReorder = true;
        this.RadGridView_ElementDataList.MasterTemplate.AllowRowResize = false;
        this.RadGridView_ElementDataList.MasterTemplate.AutoGenerateColumns = false;
        this.RadGridView_ElementDataList.MasterTemplate.AutoSizeColumnsMode = Telerik.WinControls.UI.GridViewAutoSizeColumnsMode.Fill;
        gridViewCheckBoxColumn1.AllowFiltering = false;
        gridViewCheckBoxColumn1.AllowGroup = false;
        gridViewCheckBoxColumn1.AllowHide = false;
        gridViewCheckBoxColumn1.AllowResize = false;
        gridViewCheckBoxColumn1.AllowSort = false;
        gridViewCheckBoxColumn1.Expression = string.Empty;
        gridViewCheckBoxColumn1.FieldName = StringTable.GetString(-1167370814);
        gridViewCheckBoxColumn1.FormatString = string.Empty;
        gridViewCheckBoxColumn1.HeaderText = StringTable.GetString(-1167370800);
        gridViewCheckBoxColumn1.Name = StringTable.GetString(-1167370814);
        gridViewCheckBoxColumn1.Width = 80;
        gridViewTextBoxColumn1.FieldName = StringTable.GetString(-1167345766);
        gridViewTextBoxColumn1.FormatString = string.Empty;
        gridViewTextBoxColumn1.HeaderText = StringTable.GetString(-1167345766);
        gridViewTextBoxColumn1.Name = StringTable.GetString(-1167345766);
        gridViewTextBoxColumn1.ReadOnly = true;
        gridViewTextBoxColumn1.Width = 482;
        gridViewTextBoxColumn2.AcceptsReturn = true;
        gridViewTextBoxColumn2.AcceptsTab = true;
        gridViewTextBoxColumn2.AllowFiltering = false;
        gridViewTextBoxColumn2.AllowGroup = false;
        gridViewTextBoxColumn2.AllowHide = false;
        gridViewTextBoxColumn2.AllowResize = false;
        gridViewTextBoxColumn2.AllowSort = false;
        gridViewTextBoxColumn2.FieldName = StringTable.GetString(-1167381257);
        gridViewTextBoxColumn2.HeaderText = StringTable.GetString(-1167381257);
        gridViewTextBoxColumn2.IsVisible = false;
        gridViewTextBoxColumn2.Name = StringTable.GetString(-1167381257);
        gridViewTextBoxColumn2.ReadOnly = true;
        this.RadGridView_ElementDataList.MasterTemplate.Columns.AddRange(new Telerik.WinControls.UI.GridViewDataColumn[] {
        gridViewCheckBoxColumn1,
        gridViewTextBoxColumn1,
        gridViewTextBoxColumn2});
        this.RadGridView_ElementDataList.MasterTemplate.EnableGrouping = false;
        this.RadGridView_ElementDataList.MasterTemplate.EnableSorting = false;
        this.RadGridView_ElementDataList.MasterTemplate.ShowFilteringRow = false;
        this.RadGridView_ElementDataList.MasterTemplate.ShowGroupedColumns = true;
        this.RadGridView_ElementDataList.MasterTemplate.ShowRowHeaderColumn = false;
        this.RadGridView_ElementDataList.Name = StringTable.GetString(-1167345684);
        this.RadGridView_ElementDataList.Size = new System.Drawing.Size(562, 105);
        this.RadGridView_ElementDataList.TabIndex = 13;
        //
        // RadButton_Close
        //
        this.RadButton_Close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.RadButton_Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.RadButton_Close.Location = new System.Drawing.Point(506, 5);
        this.RadButton_Close.Name = StringTable.GetString(-1167392735);
        this.RadButton_Close.Size = new System.Drawing.Size(73, 24);
        this.RadButton_Close.TabIndex = 1;
        this.RadButton_Close.Text = StringTable.GetString(-1167370768);
        this.RadButton_Close.Click += new System.EventHandler(this.MoveClicked);
        //
        // RadPanel_Bottom
        //
        this.RadPanel_Bottom.Controls.Add(this.RadButton_Insatu);
        this.RadPanel_Bottom.Controls.Add(this.RadButton_Close);
        this.RadPanel_Bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.RadPanel_Bottom.Location = new System.Drawing.Point(0, 551);
        this.RadPanel_Bottom.Name = StringTable.GetString(-1167390430);
        this.RadPanel_Bottom.Size = new System.Drawing.Size(587, 35);
        this.RadPanel_Bottom.TabIndex = 12;
        //
        // RadButton_SaveFolder
        //
        this.RadButton_SaveFolder.Location = new System.Drawing.Point(505, 203);
        this.RadButton_SaveFolder.Name = StringTable.GetString(-1167345667);
        this.RadButton_SaveFolder.Size = new System.Drawing.Size(73, 24);
        this.RadButton_SaveFolder.TabIndex = 8;
        this.RadButton_SaveFolder.Text = StringTable.GetString(-1167387413);
        this.RadButton_SaveFolder.Click += new System.EventHandler(this.RadButton_SaveFolder_Click);
        //
        // RadTextBox_HozonPath
        //
        this.RadTextBox_HozonPath.Location = new System.Drawing.Point(163, 178);
        this.RadTextBox_HozonPath.Multiline = true;
        this.RadTextBox_HozonPath.Name = StringTable.GetString(-1167345715);
        this.RadTextBox_HozonPath.RootElement.StretchVertically = true;
        this.RadTextBox_HozonPath.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
        this.RadTextBox_HozonPath.Size = new System.Drawing.Size(340, 49);
        this.RadTextBox_HozonPath.TabIndex = 7;
        this.RadTextBox_HozonPath.TabStop = false;
        //
        // RadLabel_HozonPath
        //
        this.RadLabel_HozonPath.AutoSize = false;
        this.RadLabel_HozonPath.Location = new System.Drawing.Point(12, 193);
        this.RadLabel_HozonPath.Name = StringTable.GetString(-1167376278);
        this.RadLabel_HozonPath.Size = new System.Drawing.Size(136, 34);
        this.RadLabel_HozonPath.TabIndex = 19;
        this.RadLabel_HozonPath.Text = StringTable.GetString(-1167345699);
        this.RadLabel_HozonPath.ThemeName = StringTable.GetString(-1167389890);
        //
        // RadGroupBox_Option
        //
        this.RadGroupBox_Option.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
        this.RadGroupBox_Option.Controls.Add(this.RadLabel_Kobetu);
        this.RadGroupBox_Option.Controls.Add(this.RadDropDownList_KansaUmu);
        this.RadGroupBox_Option.Controls.Add(this.RadLabel_KansaUmu);
        this.RadGroupBox_Option.Controls.Add(this.RadDropDownList_Kobetu);
        this.RadGroupBox_Option.Controls.Add(this.RadDropDownList_Gaka);
        this.RadGroupBox_Option.Controls.Add(this.RadLabel_Gaka);
        this.RadGroupBox_Option.Controls.Add(this.RadDropDownList_Jisseki);
        this.RadGroupBox_Option.Controls.Add(this.RadLabel_Jisseki);
        this.RadGroupBox_Option.Controls.Add(this.RadDropDownList_Syubetu);
        this.RadGroupBox_Option.Controls.Add(this.RadLabel_Syubetu);
        this.RadGroupBox_Option.Controls.Add(this.RadLabel_Kara);
        this.RadGroupBox_Option.Controls.Add(this.RadLabel_Kikan);
        this.RadGroupBox_Option.Controls.Add(this.RadDateTimePicker_Year1);
        this.RadGroupBox_Option.Controls.Add(this.RadDateTimePicker_Year2);
        this.RadGroupBox_Option.FooterImageIndex = -1;
        this.RadGroupBox_Option.FooterImageKey = string.Empty;
        this.RadGroupBox_Option.HeaderImageIndex = -1;
        this.RadGroupBox_Option.HeaderImageKey = string.Empty;
        this.RadGroupBox_Option.HeaderMargin = new System.Windows.Forms.Padding(0);
        this.RadGroupBox_Option.HeaderText = StringTable.GetString(-1167368882);
        this.RadGroupBox_Option.Location = new System.Drawing.Point(0, 377);
        this.RadGroupBox_Option.Name = StringTable.GetString(-1167390545);
        this.RadGroupBox_Option.Padding = new System.Windows.Forms.Padding(2, 18, 2, 2);
        this.RadGroupBox_Option.RootElement.Padding = new System.Windows.Forms.Padding(2, 18, 2, 2);
        this.RadGroupBox_Option.Size = new System.Drawing.Size(587, 171);
        this.RadGroupBox_Option.TabIndex = 10;
        this.RadGroupBox_Option.Text = StringTable.GetString(-1167368882);
        //
        // RadLabel_Kobetu
        //
        this.RadLabel_Kobetu.Location = new System.Drawing.Point(12, 78);
        this.RadLabel_Kobetu.Name = StringTable.GetString(-1167375959);
        this.RadLabel_Kobetu.Size = new System.Drawing.Size(99, 18);
        this.RadLabel_Kobetu.TabIndex = 22;
        this.RadLabel_Kobetu.Text = StringTable.GetString(-1167346165);
        //
        // RadDropDownList_KansaUmu
        //
        this.RadDropDownList_KansaUmu.DropDownAnimationEnabled = true;
        this.RadDropDownList_KansaUmu.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
        this.RadDropDownList_KansaUmu.Location = new System.Drawing.Point(170, 52);
        this.RadDropDownList_KansaUmu.Name = StringTable.GetString(-1167346077);
        this.RadDropDownList_KansaUmu.ShowImageInEditorArea = true;
        this.RadDropDownList_KansaUmu.Size = new System.Drawing.Size(231, 20);
        this.RadDropDownList_KansaUmu.TabIndex = 18;
        //
        // RadLabel_KansaUmu
        //
        this.RadLabel_KansaUmu.Location = new System.Drawing.Point(12, 54);
        this.RadLabel_KansaUmu.Name = StringTable.GetString(-1167376093);
        this.RadLabel_KansaUmu.Size = new System.Drawing.Size(93, 18);
        this.RadLabel_KansaUmu.TabIndex = 19;
        this.RadLabel_KansaUmu.Text = StringTable.GetString(-1167391750);
        //
        // RadDropDownList_Kobetu
        //
        this.RadDropDownList_Kobetu.DropDownAnimationEnabled = true;
        this.RadDropDownList_Kobetu.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
        this.RadDropDownList_Kobetu.Location = new System.Drawing.Point(170, 74);
        this.RadDropDownList_Kobetu.Name = StringTable.GetString(-1167346061);
        this.RadDropDownList_Kobetu.ShowImageInEditorArea = true;
        this.RadDropDownList_Kobetu.Size = new System.Drawing.Size(231, 20);
        this.RadDropDownList_Kobetu.TabIndex = 11;
        //
        // RadDropDownList_Gaka
        //
        this.RadDropDownList_Gaka.DropDownAnimationEnabled = true;
        this.RadDropDownList_Gaka.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
        this.RadDropDownList_Gaka.Location = new System.Drawing.Point(170, 140);
        this.RadDropDownList_Gaka.Name = StringTable.GetString(-1167346105);
        this.RadDropDownList_Gaka.ShowImageInEditorArea = true;
        this.RadDropDownList_Gaka.Size = new System.Drawing.Size(231, 20);
        this.RadDropDownList_Gaka.TabIndex = 4;
        //
        // RadLabel_Gaka
        //
        this.RadLabel_Gaka.Location = new System.Drawing.Point(12, 142);
        this.RadLabel_Gaka.Name = StringTable.GetString(-1167376042);
        this.RadLabel_Gaka.Size = new System.Drawing.Size(153, 18);
        this.RadLabel_Gaka.TabIndex = 17;
        this.RadLabel_Gaka.Text = StringTable.GetString(-1167346091);
        //
        // RadDropDownList_Jisseki
        //
        this.RadDropDownList_Jisseki.DropDownAnimationEnabled = true;
        this.RadDropDownList_Jisseki.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
        this.RadDropDownList_Jisseki.Location = new System.Drawing.Point(170, 118);
        this.RadDropDownList_Jisseki.Name = StringTable.GetString(-1167345997);
        this.RadDropDownList_Jisseki.ShowImageInEditorArea = true;
        this.RadDropDownList_Jisseki.Size = new System.Drawing.Size(231, 20);
        this.RadDropDownList_Jisseki.TabIndex = 3;
        //
        // RadLabel_Jisseki
        //
        this.RadLabel_Jisseki.Location = new System.Drawing.Point(12, 120);
        this.RadLabel_Jisseki.Name = StringTable.GetString(-1167376011);
        this.RadLabel_Jisseki.Size = new System.Drawing.Size(130, 18);
        this.RadLabel_Jisseki.TabIndex = 15;
        this.RadLabel_Jisseki.Text = StringTable.GetString(-1167346047);
        //
        // RadDropDownList_Syubetu
        //
        this.RadDropDownList_Syubetu.DropDownAnimationEnabled = true;
        this.RadDropDownList_Syubetu.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;
        this.RadDropDownList_Syubetu.Location = new System.Drawing.Point(170, 96);
        this.RadDropDownList_Syubetu.Name = StringTable.GetString(-1167345952);
        this.RadDropDownList_Syubetu.ShowImageInEditorArea = true;
        this.RadDropDownList_Syubetu.Size = new System.Drawing.Size(231, 20);
        this.RadDropDownList_Syubetu.TabIndex = 2;
        //
        // RadLabel_Syubetu
        //
        this.RadLabel_Syubetu.Location = new System.Drawing.Point(12, 98);
        this.RadLabel_Syubetu.Name = StringTable.GetString(-1167375927);
        this.RadLabel_Syubetu.Size = new System.Drawing.Size(118, 18);
        this.RadLabel_Syubetu.TabIndex = 13;
        this.RadLabel_Syubetu.Text = StringTable.GetString(-1167345922);
        //
        // RadLabel_Kara
        //
        this.RadLabel_Kara.Location = new System.Drawing.Point(276, 30);
        this.RadLabel_Kara.Name = StringTable.GetString(-1167375991);
        this.RadLabel_Kara.Size = new System.Drawing.Size(19, 18);
        this.RadLabel_Kara.TabIndex = 11;
        this.RadLabel_Kara.Text = StringTable.GetString(-1167390674);
        //
        // RadLabel_Kikan
        //
        this.RadLabel_Kikan.Location = new System.Drawing.Point(12, 28);
        this.RadLabel_Kikan.Name = StringTable.GetString(-1167375895);
        this.RadLabel_Kikan.Size = new System.Drawing.Size(94, 18);
        this.RadLabel_Kikan.TabIndex = 10;
        this.RadLabel_Kikan.Text = StringTable.GetString(-1167390713);
        //
        // RadDateTimePicker_Year1
        //
        this.RadDateTimePicker_Year1.Culture = GetPickerCulture();
        this.RadDateTimePicker_Year1.Enabled = false;
        this.RadDateTimePicker_Year1.Format = System.Windows.Forms.DateTimePickerFormat.Short;
        this.RadDateTimePicker_Year1.Location = new System.Drawing.Point(170, 28);
        this.RadDateTimePicker_Year1.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
        this.RadDateTimePicker_Year1.MinDate = new System.DateTime(((long)(0)));
        this.RadDateTimePicker_Year1.Name = StringTable.GetString(-1167390624);
        this.RadDateTimePicker_Year1.NullableValue = new System.DateTime(2011, 8, 1, 0, 0, 0, 0);
        this.RadDateTimePicker_Year1.NullDate = new System.DateTime(((long)(0)));
        this.RadDateTimePicker_Year1.Size = new System.Drawing.Size(98, 20);
        this.RadDateTimePicker_Year1.TabIndex = 1;
        this.RadDateTimePicker_Year1.TabStop = false;
        this.RadDateTimePicker_Year1.Value = new System.DateTime(2011, 8, 1, 0, 0, 0, 0);
        //
        // RadDateTimePicker_Year2
        //
        this.RadDateTimePicker_Year2.Culture = GetPickerCulture();
        this.RadDateTimePicker_Year2.CustomFormat = string.Empty;
        this.RadDateTimePicker_Year2.Enabled = false;
        this.RadDateTimePicker_Year2.Format = System.Windows.Forms.DateTimePickerFormat.Short;
        this.RadDateTimePicker_Year2.Location = new System.Drawing.Point(303, 28);
        this.RadDateTimePicker_Year2.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
        this.RadDateTimePicker_Year2.MinDate = new System.DateTime(((long)(0)));
        this.RadDateTimePicker_Year2.Name = StringTable.GetString(-1167390596);
        this.RadDateTimePicker_Year2.NullableValue = new System.DateTime(2011, 8, 1, 0, 0, 0, 0);
        this.RadDateTimePicker_Year2.NullDate = new System.DateTime(((long)(0)));
        this.RadDateTimePicker_Year2.Size = new System.Drawing.Size(98, 20);
        this.RadDateTimePicker_Year2.TabIndex = 0;
        this.RadDateTimePicker_Year2.TabStop = false;
        this.RadDateTimePicker_Year2.Value = new System.DateTime(2011, 8, 1, 0, 0, 0, 0);
        //
        // RecordEditForm
        //
        this.AcceptButton = this.RadButton_Insatu;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.RadButton_Close;
        this.ClientSize = new System.Drawing.Size(587, 586);
        this.Controls.Add(this.RadGroupBox_Option);
        this.Controls.Add(this.RadLabel_HozonPath);
        this.Controls.Add(this.RadButton_SaveFolder);
        this.Controls.Add(this.RadTextBox_HozonPath);
        this.Controls.Add(this.RadPanel_Bottom);
        this.Controls.Add(this.RadGroupBox_ElementDataList);
        this.Controls.Add(this.RadLabel_UserName);
        this.Controls.Add(this.RadTextBox_UserName);
        this.Controls.Add(this.RadLabel_ReportName);
        this.Controls.Add(this.RadTextBox_ReportName);
        this.Controls.Add(this.RadLabel_FilePath);
        this.Controls.Add(this.RadLabel_Status);
        this.Controls.Add(this.RadDropDownList_Barstfind);
        this.Controls.Add(this.RadLabel_Barstfind);
        this.Controls.Add(this.RadDropDownList_Gengo);
        this.Controls.Add(this.RadLabel_Gengo);
        this.Controls.Add(this.RadButton_HozonPath);
        this.Controls.Add(this.RadTextBox_FilePath);
        this.Controls.Add(this.RadDropDownList_Status);
        this.Margin = new System.Windows.Forms.Padding(2);
        this.MinimizeBox = false;
        this.Name = StringTable.GetString(-1167345966);
        this.RootElement.ApplyShapeToControl = true;
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.ShowItemToolTips = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = StringTable.GetString(-1167341267);
        this.Load += new System.EventHandler(this.RecordEditForm_Load);
        ((System.ComponentModel.ISupportInitialize)(this.RadMultiColumnComboBox1.EditorControl.MasterTemplate)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadMultiColumnComboBox1.EditorControl)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadMultiColumnComboBox1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadButton_Insatu)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadLabel_UserName)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadLabel_Barstfind)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadLabel_Gengo)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadLabel_ReportName)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadLabel_Status)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadButton_HozonPath)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadLabel_FilePath)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadTextBox_UserName)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadDropDownList_Barstfind)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadDropDownList_Gengo)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadDropDownList_Status)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadTextBox_ReportName)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadTextBox_FilePath)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadGroupBox_ElementDataList)).EndInit();
        this.RadGroupBox_ElementDataList.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.RadGridView_ElementDataList.MasterTemplate)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadGridView_ElementDataList)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadButton_Close)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadPanel_Bottom)).EndInit();
        this.RadPanel_Bottom.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.RadButton_SaveFolder)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadTextBox_HozonPath)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadLabel_HozonPath)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadGroupBox_Option)).EndInit();
        this.RadGroupBox_Option.ResumeLayout(false);
        this.RadGroupBox_Option.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.RadLabel_Kobetu)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadDropDownList_KansaUmu)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadLabel_KansaUmu)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadDropDownList_Kobetu)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadDropDownList_Gaka)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadLabel_Gaka)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadDropDownList_Jisseki)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadLabel_Jisseki)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadDropDownList_Syubetu)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadLabel_Syubetu)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadLabel_Kara)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadLabel_Kikan)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadDateTimePicker_Year1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.RadDateTimePicker_Year2)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
