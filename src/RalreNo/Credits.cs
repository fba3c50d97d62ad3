using System;
using Newtonsoft.Json;
using System.Windows;

namespace RalreNo
{
    public class Credits
    {
        private float credits;
        private DateTime validitydate;
        //credits 对称加密的秘钥，修改算法为 服务器和客户端都修改 才有效
        private string aeskey = "AES_KEY_PLACEHOLDER";
        //初始化向量
        private string iv = "AES_IV_PLACEHOLDER";
        private string orderkey = "ORDER_KEY_PLACEHOLDER";
        public Credits()
        {
        }
        /// <summary>
        /// 加密剩余次数
        /// </summary>
        public  bool EnryptCredits(int creditsplain, out  string enryptcredits)
        {
            enryptcredits = AesCrypto.Encrypt(creditsplain.ToString("D10") + DateTime.Now.ToString(), aeskey, iv);
            if (enryptcredits == null)
                return false;
            return true;
        }
        /// <summary>
        /// 解析 剩余次数
        /// </summary>
        public bool DecryptCredits(string creditsencrypt, out int plaincredits)
        {
            plaincredits = 0;
            string t = AesCrypto.Decrypt(creditsencrypt, aeskey, iv);
            if (t == null)
                return false;
            if (Int32.TryParse(t.Substring(0, 10), out plaincredits))
                return true;
            return false;
        }
        /// <summary>
        /// 加密日期数据
        /// </summary>
        public bool EncryptValidityDate(DateTime tdate, out  string dateen)
        {
            dateen = AesCrypto.Encrypt(tdate.ToString(), aeskey, iv);
            if (dateen == null)
                return false;
            return true;
        }
        /// <summary>
        /// 解密日期
        /// </summary>
        public bool DecryptValidityDate(string dateen, out DateTime tdate)
        {
            string t = AesCrypto.Decrypt(dateen, aeskey, iv);
            if (t == null)
            {
                tdate = DateTime.MinValue;
                return false;
            }
            if (DateTime.TryParse(t, out tdate))
                return true;
            return false;
        }
        /// <summary>
        /// 获取剩余校验次数   
        /// </summary>
        public bool GetCredits(out int creditsnum)
        {
            if(Properties.Settings.Default.credits == "")
            {
                creditsnum = 0;
                return true;
            }
            return DecryptCredits(Properties.Settings.Default.credits, out creditsnum);
        }
        /// <summary>
        /// 保存已有次数 需要加密 存储
        /// </summary>
        public bool SaveCredits(int creditsnum)
        {
            string sencrycredits;
            bool isgood = EnryptCredits(creditsnum, out sencrycredits);
            if (isgood == false)
                return false;
            Properties.Settings.Default.credits = sencrycredits;
            Properties.Settings.Default.Save();
            return true;
        }
        /// <summary>
        /// 从常量订单号解密出来请求码
        /// </summary>
        public bool GetRequestcodefromordernum(string ordernum, out string reqcode)
        {
            reqcode = null;
            string t = AesCrypto.Decrypt(ordernum, orderkey, iv);
            if (t == null)
                return false;
            reqcode = t.Substring(47, 26);
            return true;
        }
        public bool GetOrderDateTimeForordernum(string ordernum, out DateTime datetim)
        {
            datetim = DateTime.MinValue;
            string t = AesCrypto.Decrypt(ordernum, orderkey, iv);
            if (t == null)
                return false;
            return DateTime.TryParse(t.Substring(28,19), out datetim);
        }
        /// <summary>
        /// 服务器 生产的数据 解析出来 添加剩余次数 
        /// </summary>
        public bool AddCredit(string creditsordernum)
        {
            int plaincredits = 0;
            string productinfo = "Tortevan_Programmer";
            string t = AesCrypto.Decrypt(creditsordernum, orderkey, iv);
            if (t == null)
                return false;
            if (Int32.TryParse(t.Substring(0, 10), out plaincredits) == false)
                return false;
            if(t.Substring(10,18).Equals(productinfo)== false)
                return false;
            int num = 0;
            if (GetCredits(out num) == false)
                return false;
             SaveCredits(num + plaincredits);
             Properties.Settings.Default.validityofcredits = t.Substring(28,19); ;
            Properties.Settings.Default.requestcode = "";
            //create the index for orders
            Properties.Settings.Default.oldorders.Add(creditsordernum);
            Properties.Settings.Default.Save();
            return true;
        }
        /// <summary>
        /// 扣除 一次按键使用权限 成功返回 0，读取失败 返回 1 保存失败返回2
        /// </summary>
        public int DecreaseOneCredit()
        {
            int leftvalidate = 0;
            bool continueusing =  GetCredits(out leftvalidate);
            if (continueusing == false)
                return 1;
            leftvalidate--;
            continueusing = SaveCredits(leftvalidate);
            if (continueusing == false)
                return 2;
            return 0;
        }
        /// 获取CPU序列号代码  
        public string GetCPUSerialNumber()
        {
            try
            {
                string strSN = string.Empty;
                System.Management.ManagementClass mc = new System.Management.ManagementClass("win32_processor");
                System.Management.ManagementObjectCollection moc = mc.GetInstances();
                foreach (System.Management.ManagementObject mo in moc)
                {
                    strSN = mo.Properties["ProcessorId"].Value.ToString();   //获取CPU序列号  
                }
                mc = null;
                moc = null;

                return strSN;
            }
            catch
            {
                return "";
            }
        }
    }
}
