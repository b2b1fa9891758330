/*
 * Edits eight numeric parameters held as ParamName/ParamValue rows in XML\TemperatureRiseSlope.xml
 * under the startup folder. On load the file is read into a DataSet and each named row's value
 * goes into its text box, with "0" for a missing name. On save every box is parsed in turn, the
 * first bad one stops the save with a message and is selected, then the file is reread, the
 * matching rows' values are overwritten, the whole DataSet is written back and DialogResult
 * becomes OK. Both handlers catch any exception and show its message.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.IO;

namespace Common
{
    public partial class TRCConfig : Form
    {
        public TRCConfig()
        {
            // Builds the controls and hooks Load to TRCConfig_Load and the save button's Click to
            // btnSave_Click.
            InitializeComponent();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                decimal rotatingSpeed1 = 0;
                decimal rotatingSpeed2 = 0;
                decimal riseTime1 = 0;
                decimal riseTime2 = 0;
                decimal samplingInterval = 0;
                int samplingNum = 0;
                decimal outputGain = 0;
                decimal conversionFactor = 0;
                // Boxes are checked in the order speed 1, speed 2, rise time 1, rise time 2,
                // interval, count, conversion factor, gain; parsing uses the current culture's
                // number format.
                if (!decimal.TryParse(txtRotatingSpeed01.Text.Trim(), out rotatingSpeed1))
                {
                    MessageBox.Show("密炼机转速1，数据格式错误！");
                    this.txtRotatingSpeed01.Focus();
                    this.txtRotatingSpeed01.SelectAll();
                    return;
                }
                if (!decimal.TryParse(txtRotatingSpeed02.Text.Trim(), out rotatingSpeed2))
                {
                    MessageBox.Show("密炼机转速2，数据格式错误！");
                    this.txtRotatingSpeed02.Focus();
                    this.txtRotatingSpeed02.SelectAll();
                    return;
                }
                if (!decimal.TryParse(txtTemperatureRiseTime01.Text.Trim(), out riseTime1))
                {
                    MessageBox.Show("转速1温升时间，数据格式错误！");
                    this.txtTemperatureRiseTime01.Focus();
                    this.txtTemperatureRiseTime01.SelectAll();
                    return;
                }
                if (!decimal.TryParse(txtTemperatureRiseTime02.Text.Trim(), out riseTime2))
                {
                    MessageBox.Show("转速2温升时间，数据格式错误！");
                    this.txtTemperatureRiseTime02.Focus();
                    this.txtTemperatureRiseTime02.SelectAll();
                    return;
                }
                if (!decimal.TryParse(txtIntervals.Text.Trim(), out samplingInterval))
                {
                    MessageBox.Show("取样间隔时间，数据格式错误！");
                    this.txtIntervals.Focus();
                    this.txtIntervals.SelectAll();
                    return;
                }
                // Only the count must be a whole number: "1.5" fails here, the later boxes are not
                // checked and the file is left untouched.
                if (!int.TryParse(txtSampleNum.Text.Trim(), out samplingNum))
                {
                    MessageBox.Show("取样个数，数据格式错误！");
                    this.txtSampleNum.Focus();
                    this.txtSampleNum.SelectAll();
                    return;
                }
                if (!decimal.TryParse(txtConversionFactor.Text.Trim(), out conversionFactor))
                {
                    MessageBox.Show("转换系数，数据格式错误！");
                    this.txtConversionFactor.Focus();
                    this.txtConversionFactor.SelectAll();
                    return;
                }
                if (!decimal.TryParse(txtOutputGain.Text.Trim(), out outputGain))
                {
                    MessageBox.Show("输出增益，数据格式错误！");
                    this.txtOutputGain.Focus();
                    this.txtOutputGain.SelectAll();
                    return;
                }
                // The file is read again rather than reusing what Load saw, so the write-back
                // keeps all rows and columns the file holds now, including ones this form does not
                // edit.
                DataSet ds = new DataSet();
                string filePath = Application.StartupPath + "\\XML\\TemperatureRiseSlope.xml";
                // If the file is absent the DataSet stays empty, the check below fails, and the
                // click ends with no message, no file created and the dialog still open.
                if (File.Exists(filePath))
                {
                    ds.ReadXml(filePath);
                }
                if (ds.Tables.Count > 0 && ds.Tables.Contains("row") && ds.Tables["row"].Rows.Count > 0)
                {
                    // Only the first row with each name is updated, and a name with no row is
                    // skipped, so saving never adds a parameter.
                    DataRow[] dr = ds.Tables["row"].Select("ParamName='RotatingSpeed1'");
                    if (dr.Length > 0) dr[0]["ParamValue"] = rotatingSpeed1;
                    dr = ds.Tables["row"].Select("ParamName='RotatingSpeed2'");
                    if (dr.Length > 0) dr[0]["ParamValue"] = rotatingSpeed2;
                    dr = ds.Tables["row"].Select("ParamName='RiseTime1'");
                    if (dr.Length > 0) dr[0]["ParamValue"] = riseTime1;
                    dr = ds.Tables["row"].Select("ParamName='RiseTime2'");
                    if (dr.Length > 0) dr[0]["ParamValue"] = riseTime2;
                    dr = ds.Tables["row"].Select("ParamName='SamplingInterval'");
                    if (dr.Length > 0) dr[0]["ParamValue"] = samplingInterval;
                    dr = ds.Tables["row"].Select("ParamName='SamplingNum'");
                    if (dr.Length > 0) dr[0]["ParamValue"] = samplingNum;
                    dr = ds.Tables["row"].Select("ParamName='OutputGain'");
                    if (dr.Length > 0) dr[0]["ParamValue"] = outputGain;
                    dr = ds.Tables["row"].Select("ParamName='ConversionFactor'");
                    if (dr.Length > 0) dr[0]["ParamValue"] = conversionFactor;
                    // WriteXml rewrites the whole file from the DataSet, so values are stored as
                    // parsed: "08" typed in a box is written as 8.
                    ds.WriteXml(filePath);
                    // Reached only when WriteXml returns; if it throws, the catch shows the
                    // message and the dialog keeps its result.
                    this.DialogResult = DialogResult.OK ;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// A missing file is reported but not fatal: the empty DataSet then fails the check below,
        /// so a second message about missing data follows and the boxes stay empty.
        /// </summary>
        private void TRCConfig_Load(object sender, EventArgs e)
        {
            try
            {
                DataSet ds = new DataSet();
                string filePath = Application.StartupPath + "\\XML\\TemperatureRiseSlope.xml";
                if (File.Exists(filePath))
                {
                    ds.ReadXml(filePath);
                }
                else
                {
                    MessageBox.Show(filePath + "文件不存在");
                }
                // ReadXml infers a table named "row" from elements named row, and at least one
                // such row is needed before any box is filled.
                if (ds.Tables.Count > 0 && ds.Tables.Contains("row") && ds.Tables["row"].Rows.Count > 0)
                {
                    DataRow[] dr = ds.Tables["row"].Select("ParamName='RotatingSpeed1'");
                    // A missing name shows "0" so a save right after load still parses, but save
                    // skips names with no row, so that 0 is never written.
                    this.txtRotatingSpeed01.Text = dr.Length > 0 ? dr[0]["ParamValue"].ToString() : "0";
                    dr = ds.Tables["row"].Select("ParamName='RotatingSpeed2'");
                    this.txtRotatingSpeed02.Text = dr.Length > 0 ? dr[0]["ParamValue"].ToString() : "0";
                    dr = ds.Tables["row"].Select("ParamName='RiseTime1'");
                    this.txtTemperatureRiseTime01.Text = dr.Length > 0 ? dr[0]["ParamValue"].ToString() : "0";
                    dr = ds.Tables["row"].Select("ParamName='RiseTime2'");
                    this.txtTemperatureRiseTime02.Text = dr.Length > 0 ? dr[0]["ParamValue"].ToString() : "0";
                    dr = ds.Tables["row"].Select("ParamName='SamplingInterval'");
                    this.txtIntervals.Text = dr.Length > 0 ? dr[0]["ParamValue"].ToString() : "0";
                    dr = ds.Tables["row"].Select("ParamName='SamplingNum'");
                    this.txtSampleNum.Text = dr.Length > 0 ? dr[0]["ParamValue"].ToString() : "0";
                    dr = ds.Tables["row"].Select("ParamName='OutputGain'");
                    this.txtOutputGain.Text =dr.Length > 0? dr[0]["ParamValue"].ToString():"0";
                    dr = ds.Tables["row"].Select("ParamName='ConversionFactor'");
                    this.txtConversionFactor.Text = dr.Length > 0 ? dr[0]["ParamValue"].ToString() : "0";
                }
                else
                {
                    // Shown both when the file was missing and when it loaded without any row
                    // data.
                    MessageBox.Show(filePath + "文件缺少数据");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    } 
}
