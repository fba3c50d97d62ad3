using RalreNo;
using RalreNo.Properties;
using RalreNo.webhelper;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Threading;
using System.Linq;
using System.Freevision;
using System.Drawing;

namespace SyvaNor
{
    public partial class Form1_lf : Form
    {
        //批量读卡所用的格式
        public UserDefinedFormat muserbatchread;

        #region 格式
        //云端格式列表，失败时为 null
        private LayoutList[] GetLayouts()
        {
            JObject jo;
            if (!WebHelper.GetLayoutList(mMainform.token, Settings.Default.company_id, out jo) || jo["status"].ToString() != "OK")
                return null;
            return JsonConvert.DeserializeObject<LayoutList[]>(jo["result"].ToString());
        }

        //按标题下载并解析格式，失败时为 null
        public UserDefinedFormat LoadLayoutByTitle(string title)
        {
            string secretd = "YOUR_SECRET_KEY";
            string secretiv = "YOUR_SECRET_IV";
            JObject jo;
            LayoutList item = GetLayouts()?.FirstOrDefault(l => l.title == title);
            if (item == null || !WebHelper.GetLayoutDetail(mMainform.token, item.id, Settings.Default.company_id, out jo) || jo["status"].ToString() != "OK")
                return null;
            UserDefinedFormat fmt = new UserDefinedFormat(AesCrypto.formatdecode(jo["result"]["data"].ToString(), secretd, secretiv));
            fmt.FormatName = item.title;
            fmt.layoutidandtile = item;
            return fmt.DecodeFormatString() ? fmt : null;
        }
        #endregion

        #region 批量写卡
        //同 StartCardWork，新线程开始前复位停止标志
        private void StartBatchThread(Button b, ThreadStart job)
        {
            if (mthread == null || !mthread.IsAlive)
                mthreadcanceller.Reset();
            StartCardWork(b, job);
        }

        private void button_importexcel_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Title = "Open The BatchProcessing File";
            ofd.Filter = @"Excel|*.xls;*.xlsx";
            if (ofd.ShowDialog() == DialogResult.OK && !ImportBatchFile(ofd.FileName))
                MessageBoxShow(this, "The file is not a BatchProcessing file!");
        }

        //读入批量文件 (模板的第一个表：ID, Format, 各字段, Programmed)
        public bool ImportBatchFile(string path)
        {
            DataTable dt = ExcelHelper.ExcelToDataTable(path, null, true);
            if (dt == null || !dt.Columns.Contains("Format") || !dt.Columns.Contains("Programmed"))
            {
                mMainform.DisplayOut("The file is not a BatchProcessing file!", Color.Red);
                return false;
            }
            batchcodetable = dt;
            //绑定时不自动调整列宽 (Mono 的 DataGridView 在绑定中调整列宽会越界)
            dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            dataGridView1.DataSource = batchcodetable;
            dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            mMainform.DisplayOut(dt.Rows.Count + " rows were imported!", Color.Blue);
            return true;
        }

        //第一个未写入的行，没有时为 -1
        private int NextBatchRow()
        {
            if (batchcodetable != null)
                for (int i = 0; i < batchcodetable.Rows.Count; i++)
                    if (Convert.ToString(batchcodetable.Rows[i]["Programmed"]).Trim() == "")
                        return i;
            return -1;
        }

        //界面线程：标记该行已写入并滚动到该行
        private void updatebatchtabledis(DataTable table, DataGridView grid, int firstdisplayindex)
        {
            table.Rows[firstdisplayindex]["Programmed"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            grid.FirstDisplayedScrollingRowIndex = firstdisplayindex;
        }

        //该行各字段的值（按格式检查范围）；不合格时报告并返回 false
        private bool RowToCards(UserDefinedFormat fmt, DataRow row, int i, Dictionary<string, ulong> cards)
        {
            foreach (string tag in fmt.showitems.Keys)
            {
                ulong v;
                if (!row.Table.Columns.Contains(tag) || !ParseLayoutValue(fmt, tag, Convert.ToString(row[tag]).Trim(), out v))
                {
                    mMainform.DisplayOut("Row " + (i + 1) + ": " + tag + " does not fit the Format " + fmt.FormatName + "!", Color.Red);
                    return false;
                }
                cards[tag] = v;
            }
            return true;
        }

        //按该行的格式和字段写卡
        private bool WriteBatchRow(int i, out UserDefinedFormat fmt, out Dictionary<string, ulong> cards)
        {
            DataRow row = batchcodetable.Rows[i];
            cards = new Dictionary<string, ulong>();
            fmt = LoadLayoutByTitle(Convert.ToString(row["Format"]));
            if (fmt == null)
            {
                mMainform.DisplayOut("Row " + (i + 1) + ": the Format Can not loaded!", Color.Red);
                return false;
            }
            if (!RowToCards(fmt, row, i, cards))
                return false;
            if (!WriteByLayout(fmt, cards, GetCheckBoxState(checkBox_batchpassword), GetTextBoxText(textBox_batchpassword), GetCheckBoxState(checkBox_batchwritelock),
                GetCheckBoxState(checkBox_batchprowriterexids), GetCheckBoxState(checkBox_readonlybatch), GetCheckBoxState(checkBox_eprinthidbatch)))
            {
                mMainform.DisplayOut("Row " + (i + 1) + " was not written!", Color.Red);
                return false;
            }
            this.Invoke(new deleupdatetabledis(updatebatchtabledis), new object[] { batchcodetable, dataGridView1, i });
            mMainform.DisplayOut("Row " + (i + 1) + " was written!", Color.Blue);
            return true;
        }

        private void button_batchwrite_Click(object sender, EventArgs e)
        {
            StartBatchThread((Button)sender, BatchWriteOne);
        }

        private void BatchWriteOne()
        {
            UserDefinedFormat fmt;
            Dictionary<string, ulong> cards;
            int i = NextBatchRow();
            if (i < 0)
                mMainform.DisplayOut("No row left to write!Please import a BatchProcessing file.", Color.Red);
            else
                WriteBatchRow(i, out fmt, out cards);
        }

        private void button_batautowrite_Click(object sender, EventArgs e)
        {
            StartBatchThread((Button)sender, BatchAutoWrite);
        }

        private void button_stopbatautowrite_Click(object sender, EventArgs e)
        {
            mthreadcanceller.Cancel();
        }

        //自动批量写：一张接一张，直到行写完或停止
        private void BatchAutoWrite()
        {
            UserDefinedFormat fmt = null;
            Dictionary<string, ulong> cards = null;
            mMainform.DisplayOut("Automatic batch write is Starting!", Color.Blue);
            while (!mthreadcanceller.IsCancellationRequested)
            {
                int i = NextBatchRow();
                if (i < 0)
                {
                    mMainform.DisplayOut("All rows were written!", Color.Blue);
                    return;
                }
                //等待换卡：读卡器上有芯片，且不是刚写的那张
                if (cards != null && !NewCardPresent(fmt, cards))
                {
                    Thread.Sleep(300);
                    continue;
                }
                if (!WriteBatchRow(i, out fmt, out cards))
                    break;
                D10ND_CMD.Beep(mMainform.reader, 80);
            }
            mMainform.DisplayOut("Automatic batch write was stopped!", Color.Red);
        }

        private bool NewCardPresent(UserDefinedFormat fmt, Dictionary<string, ulong> written)
        {
            int cardtype = 0;
            Dictionary<string, ulong> values;
            return D10ND_CMD.CheckCardType(mMainform.reader, ref cardtype) == 1
                && !(ReadByLayout(fmt, out values) && values.Count == written.Count && !values.Except(written).Any());
        }
        #endregion

        #region 批量读卡
        private void comboBox_batchreadselectformat_DropDown(object sender, EventArgs e)
        {
            comboBox_batchreadselectformat.Items.Clear();
            LayoutList[] list = GetLayouts();
            if (list != null)
                comboBox_batchreadselectformat.Items.AddRange(list.Select(l => (object)l.title).ToArray());
        }

        private void comboBox_batchreadselectformat_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBox_batchreadselectformat.SelectedIndex < 0)
                return;
            muserbatchread = LoadLayoutByTitle(comboBox_batchreadselectformat.SelectedItem.ToString());
            if (muserbatchread == null)
                mMainform.DisplayOut("the Format Can not loaded!", Color.Red);
            else
                mMainform.DisplayOut("the Format File was loaded!", Color.Blue);
        }

        private void button_batch_setsavingpath_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Title = "Save The Data Of The Cards";
            sfd.Filter = @"Text|*.txt|CSV|*.csv";
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                batchreadfilepath = sfd.FileName;
                textBox_setsavepath.Text = sfd.FileName;
            }
        }

        private void button_batchstartread_Click(object sender, EventArgs e)
        {
            if (muserbatchread == null)
                MessageBoxShow(this, "Please Select a Format to read the cards!");
            else if (string.IsNullOrEmpty(batchreadfilepath))
                MessageBoxShow(this, "Please Set the saving path!");
            else
                StartBatchThread((Button)sender, BatchRead);
        }

        private void button_batchstopread_Click(object sender, EventArgs e)
        {
            mthreadcanceller.Cancel();
        }

        //每张新卡 (与上一张不同) 的字段值追加为文件的一行
        private void BatchRead()
        {
            UserDefinedFormat fmt = muserbatchread;
            string path = batchreadfilepath, last = null;
            mMainform.DisplayOut("Batch read is Starting!", Color.Blue);
            while (!mthreadcanceller.IsCancellationRequested)
            {
                Dictionary<string, ulong> values;
                if (ReadByLayout(fmt, out values))
                {
                    string line = LayoutLog(fmt, values);
                    if (line != last)
                    {
                        File.AppendAllText(path, line + Environment.NewLine);
                        mMainform.DisplayOut(line, Color.Blue);
                        D10ND_CMD.Beep(mMainform.reader, 80);
                        last = line;
                    }
                }
                Thread.Sleep(300);
            }
            mMainform.DisplayOut("Batch read was stopped!", Color.Blue);
        }
        #endregion
    }
}
