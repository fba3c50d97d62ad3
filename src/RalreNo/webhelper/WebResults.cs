namespace RalreNo.webhelper
{
    //versionInfo / hardwareSystem 结果
    public class VersionInfo
    {
    }

    //日志服务器的返回
    public class LogResult
    {
        public string status_code;
    }

    //companyDetail 结果
    public class CompanyInfo
    {
        public string company_name;
    }
}
