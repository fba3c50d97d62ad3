using System.Globalization;
using System.Resources;

namespace RalreNo.Properties
{
    /// <summary>
    /// 强类型资源类 / strongly typed access to the strings of Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;
        private static CultureInfo resourceCulture;

        internal static ResourceManager ResourceManager
        {
            get
            {
                // Creation is lazy and has no lock. Two threads may each build a manager, but both
                // read the same resources.
                if (resourceMan == null)
                    resourceMan = new ResourceManager("RalreNo.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        /// <summary>
        /// While Culture is null, lookups use the current UI culture.
        /// </summary>
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string notlinkreader
        {
            // GetString returns null when no culture holds the key. Every property here can
            // therefore yield null.
            get { return ResourceManager.GetString("notlinkreader", resourceCulture); }
        }

        internal static string HIGHLY_RECOMMENDED
        {
            get { return ResourceManager.GetString("HIGHLY_RECOMMENDED", resourceCulture); }
        }

        internal static string readwgidsuc
        {
            get { return ResourceManager.GetString("readwgidsuc", resourceCulture); }
        }

        internal static string failreadwgid
        {
            get { return ResourceManager.GetString("failreadwgid", resourceCulture); }
        }

        internal static string Adjustposition
        {
            get { return ResourceManager.GetString("Adjustposition", resourceCulture); }
        }

        internal static string unknownformat
        {
            get { return ResourceManager.GetString("unknownformat", resourceCulture); }
        }

        internal static string theparitytypeofcardbe
        {
            get { return ResourceManager.GetString("theparitytypeofcardbe", resourceCulture); }
        }

        internal static string or
        {
            get { return ResourceManager.GetString("or", resourceCulture); }
        }

        internal static string invalidpassword
        {
            get { return ResourceManager.GetString("invalidpassword", resourceCulture); }
        }

        internal static string yourcardis
        {
            get { return ResourceManager.GetString("yourcardis", resourceCulture); }
        }

        internal static string failgetcardtype
        {
            get { return ResourceManager.GetString("failgetcardtype", resourceCulture); }
        }
    }
}
