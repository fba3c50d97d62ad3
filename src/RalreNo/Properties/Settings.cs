using System.Collections.Specialized;
using System.Configuration;
using System.Drawing;

namespace RalreNo.Properties
{
    /// <summary>
    /// 用户设置 / user settings, saved per user by Save().
    /// api_url 与 portname 指向云端与读卡器：默认是厂家的地址和串口，启动脚本与测试把它们指向本机的替身。
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the single shared instance so that threads can read and write it
        /// through Default.
        /// </summary>
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        //Mono 保存时把仍为默认值的设置写成空值，下次读回来就丢了默认值：保存前把每项重新赋值一次
        public override void Save()
        {
            foreach (SettingsProperty p in Properties)
                this[p.Name] = this[p.Name];
            base.Save();
        }

        //格式文件目录
        [UserScopedSetting, DefaultSettingValue("")]
        public string layoutdir { get { return (string)this["layoutdir"]; } set { this["layoutdir"] = value; } }

        /// <summary>
        /// Defaults to 1 until the user saves another value.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("1")]
        public int company_id { get { return (int)this["company_id"]; } set { this["company_id"] = value; } }

        //加密的剩余次数
        [UserScopedSetting, DefaultSettingValue("")]
        public string credits { get { return (string)this["credits"]; } set { this["credits"] = value; } }

        //已用订单号（从不为 null）
        [UserScopedSetting]
        public StringCollection oldorders
        {
            get
            {
                // The first read stores an empty collection, so callers can Add without a null
                // check. The new collection is persisted only at the next Save.
                if (this["oldorders"] == null)
                    this["oldorders"] = new StringCollection();
                return (StringCollection)this["oldorders"];
            }
            set { this["oldorders"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string requestcode { get { return (string)this["requestcode"]; } set { this["requestcode"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string validityofcredits { get { return (string)this["validityofcredits"]; } set { this["validityofcredits"] = value; } }

        //只写卡不打印
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool onlyprogram { get { return (bool)this["onlyprogram"]; } set { this["onlyprogram"] = value; } }

        //打印位置 X（毫米）
        [UserScopedSetting, DefaultSettingValue("10")]
        public decimal A { get { return (decimal)this["A"]; } set { this["A"] = value; } }

        //打印位置 Y（毫米）
        [UserScopedSetting, DefaultSettingValue("10")]
        public decimal B { get { return (decimal)this["B"]; } set { this["B"] = value; } }

        /// <summary>
        /// The default string is turned into a Font by the Font type converter.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("Arial, 12pt")]
        public Font printfont { get { return (Font)this["printfont"]; } set { this["printfont"] = value; } }

        //打印内容格式，如 FC:[@FC] CN:[@CN:R]
        [UserScopedSetting, DefaultSettingValue("[@FC]-[@CN:R]")]
        public string print_format { get { return (string)this["print_format"]; } set { this["print_format"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string printer { get { return (string)this["printer"]; } set { this["printer"] = value; } }

        [UserScopedSetting, DefaultSettingValue("")]
        public string backgroundimage { get { return (string)this["backgroundimage"]; } set { this["backgroundimage"] = value; } }

        //云端地址 / cloud address
        [UserScopedSetting, DefaultSettingValue("https://api.vendor.example/api/")]
        public string api_url { get { return (string)this["api_url"]; } set { this["api_url"] = value; } }

        //读卡器串口 / the reader's serial port
        [UserScopedSetting, DefaultSettingValue("COM3")]
        public string portname { get { return (string)this["portname"]; } set { this["portname"] = value; } }
    }
}
