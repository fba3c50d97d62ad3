using RalreNo;
using System;
using System.Drawing;
using System.Freevision;
using System.Windows.Forms;

namespace SyvaNor
{
    public partial class Form1_lf : Form
    {
        #region 隐藏页(tabPage2)：HF UID、T5577 配置字与块读写
        //T5577 出厂配置字：RF/32、Manchester、最大块7、ST (= Form1_Load 选中的组合)
        private static readonly byte[] T5577DefaultConfig = { 0x00, 0x08, 0x80, 0xE8 };
        //调制下拉框序号 -> 配置字调制值：direct, PSK1, PSK2, PSK3, FSK1, FSK2, FSK1a, FSK2a, Manchester, Biphase, Biphase57
        private static readonly uint[] T5577Modulation = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 0x10, 0x18 };

        private void button_readuid_Click(object sender, EventArgs e)
        {
            StartCardWork(sender, delegate
            {
                byte[] uid;
                if (D30ND_CMD.SendDataReturn(mMainform.reader, DT100.CET632_Cmd_Category.ISO14443A, DT100.ISO14443A_CMD.A_Req_Anti_Sel, 0, new byte[] { 0x52 }, out uid, 1000) == 1)
                {
                    // The UID is shown only when the command returns 1. Any other result counts as
                    // a failure.
                    SetTextBoxString(textBox_uid, Utils.byteToHexStr(uid));
                    mMainform.DisplayOut("UID: " + Utils.byteToHexStr(uid), Color.Blue);
                }
                else
                    mMainform.DisplayOut("Fail to read UID!", Color.Red);
            });
        }

        //T5577 block 0 配置字(位1 = 最高位)：1-4 nrepeat 组合框(主密钥半字节)，12-14 位速率，15 X-mode，16-20 调制，
        //21-22 PSK 载波，23 RoA，24 OTP，25-27 最大块，28 PWD，29 ST，30 快写，31 反相，32 上电延时
        private void button_sector0genrate_Click(object sender, EventArgs e)
        {
            // Builds the block 0 word with bit 1 as the most significant bit, so a field at bits
            // k..m shifts by 32-m. For example, nrepeat at bits 1-4 shifts by 28, and init delay
            // at bit 32 shifts by 0. Every combo box needs a selection, because an index of -1
            // breaks the cast and the T5577Modulation lookup. With bit rate index 2, modulation
            // index 8, max block index 7 and ST checked, the result is 000880E8, the same as
            // T5577DefaultConfig.
            uint config = (uint)Combo_sector0nrepeat.SelectedIndex << 28
                | (uint)Combo_sector0bitrate.SelectedIndex << 18
                | (CheckBox_sector0xmode.Checked ? 0x20000u : 0)
                | T5577Modulation[Combo_secotr0modulation.SelectedIndex] << 12
                | (uint)Combo_sector0pskcf.SelectedIndex << 10
                | (CheckBox_sector0roa.Checked ? 0x200u : 0)
                | (CheckBox_sector0otp.Checked ? 0x100u : 0)
                | (uint)Combo_sector0maxblock.SelectedIndex << 5
                | (CheckBox_sector0pwd.Checked ? 0x10u : 0)
                | (CheckBox_sector0st.Checked ? 0x8u : 0)
                | (CheckBox_sector0fastwrite.Checked ? 0x4u : 0)
                | (CheckBox_sector0inversedata.Checked ? 0x2u : 0)
                | (CheckBox_sector0initdelay.Checked ? 0x1u : 0);
            // X8 always gives 8 hex digits, which is the 4-byte form that the block write accepts.
            textBoxBLOCK0.Text = config.ToString("X8");
        }

        //块0..7 的勾选框和数据框
        private void GetBlockControls(out CheckBox[] checks, out TextBox[] texts)
        {
            // The array index is the block number, and checks[i] and texts[i] always refer to the
            // same block.
            checks = new CheckBox[] { checkBox_block0, checkBox_block1, checkBox_block2, checkBox_block3, checkBox_block4, checkBox_block5, checkBox_block6, checkBox_block7 };
            texts = new TextBox[] { textBoxBLOCK0, textBoxBLOCK1, textBoxBLOCK2, textBoxBLOCK3, textBoxBLOCK4, textBoxBLOCK5, textBoxBLOCK6, textBoxBLOCK7 };
        }

        //块访问密码选项：不用密码时 pwd 0；无效密码提示并返回 false
        private bool GetBlockPassword(out byte pwd, out byte[] password)
        {
            pwd = 0;
            password = new byte[4];
            if (!GetCheckBoxState(checkBoxblockaccessusepassword))
                return true;
            pwd = 1;
            password = Utils.strToHexByte(GetTextBoxText(textBoxblockaccesspassword));
            // The password must be exactly 4 bytes (8 hex digits). Anything else is rejected
            // before the card is touched.
            if (password != null && password.Length == 4)
                return true;
            MessageBoxShow(this, RalreNo.Properties.Resources.invalidpassword);
            return false;
        }

        private void buttonreadblock_Click(object sender, EventArgs e)
        {
            CheckBox[] checks;
            TextBox[] texts;
            GetBlockControls(out checks, out texts);
            StartCardWork(sender, delegate
            {
                byte pwd;
                byte[] password;
                if (!GetBlockPassword(out pwd, out password))
                    return;
                // Blocks are read in ascending order. The first failure stops the read, but text
                // boxes for blocks already read keep their new values.
                for (byte i = 0; i < 8; i++)
                {
                    if (!GetCheckBoxState(checks[i]))
                        continue;
                    byte[] data = D10ND_CMD.T5577ReadBlock(mMainform.reader, i, pwd, password);
                    if (data == null)
                    {
                        mMainform.DisplayOut("Fail to read block " + i + "!", Color.Red);
                        return;
                    }
                    SetTextBoxString(texts[i], Utils.byteToHexStr(data));
                }
                mMainform.DisplayOut("Read blocks successfully!", Color.Blue);
            });
        }

        private void buttonwriteblock_Click(object sender, EventArgs e)
        {
            CheckBox[] checks;
            TextBox[] texts;
            GetBlockControls(out checks, out texts);
            StartCardWork(sender, delegate
            {
                byte pwd;
                byte[] password;
                if (!GetBlockPassword(out pwd, out password))
                    return;
                // Read once before the loop and used for block 0 only.
                byte lockflag = GetCheckBoxState(checkBoxSECOTR0lock) ? (byte)1 : (byte)0;
                //从块7写到块0：配置字(块0)最后写；锁定选项(SECOTR0lock)只锁块0
                for (int i = 7; i >= 0; i--)
                {
                    if (!GetCheckBoxState(checks[i]))
                        continue;
                    byte[] data = Utils.strToHexByte(GetTextBoxText(texts[i]));
                    // Each block takes exactly 4 bytes. A bad box stops the loop, but any
                    // higher-numbered checked blocks have already been written by then.
                    if (data == null || data.Length != 4)
                    {
                        mMainform.DisplayOut("Block " + i + " must be 8 hex digits!", Color.Red);
                        return;
                    }
                    // Only block 0 gets the lock flag. Because the loop runs from block 7 down,
                    // block 0 is written, and locked, after every other checked block.
                    if (!D10ND_CMD.T5577WriteBlock(mMainform.reader, (byte)i, pwd, password, i == 0 ? lockflag : (byte)0, data))
                    {
                        mMainform.DisplayOut("Fail to write block " + i + "!", Color.Red);
                        return;
                    }
                }
                mMainform.DisplayOut("Write blocks successfully!", Color.Blue);
            });
        }

        //块0写回出厂配置字
        private void buttonformat_Click(object sender, EventArgs e)
        {
            StartCardWork(sender, delegate
            {
                byte pwd;
                byte[] password;
                if (!GetBlockPassword(out pwd, out password))
                    return;
                // Only block 0 is rewritten, and always without the lock flag. Other blocks keep
                // their data, and the password option still applies to a protected card.
                if (D10ND_CMD.T5577WriteBlock(mMainform.reader, 0, pwd, password, 0, T5577DefaultConfig))
                    mMainform.DisplayOut("Format successfully!", Color.Blue);
                else
                    mMainform.DisplayOut("Fail to format!", Color.Red);
            });
        }
        #endregion
    }
}
