/*
 * Reads the executing assembly's title, product and company attributes and its version number, for
 * use in display text. Each attribute getter goes through Attribute<T>, which returns the first
 * attribute of the requested type.
 */
using System.Reflection;

namespace Volume_Controler
{
    /// <summary>
    /// 程序集信息（名称、版本、公司），读自 Properties\AssemblyInfo.cs 的特性
    /// </summary>
    public static class About
    {
        public static string AssemblyTitle
        {
            get { return Attribute<AssemblyTitleAttribute>().Title; }
        }

        public static string AssemblyVersion
        {
            get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }

        public static string AssemblyProduct
        {
            get { return Attribute<AssemblyProductAttribute>().Product; }
        }

        public static string AssemblyCompany
        {
            get { return Attribute<AssemblyCompanyAttribute>().Company; }
        }

        private static T Attribute<T>()
        {
            // Indexing [0] throws IndexOutOfRangeException when the assembly carries no attribute
            // of type T. The false argument leaves out inherited attributes.
            return (T)Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(T), false)[0];
        }
    }
}
