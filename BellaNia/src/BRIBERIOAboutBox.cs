using System;
using System.Reflection;
using System.Windows.Forms;

namespace BellaNia
{
    /// <summary>
    /// Help ▸ About: the product name, version, copyright, company and description as the
    /// program's assembly attributes give them, beside the AboutDO picture. OK closes it.
    /// </summary>
    public partial class BRIBERIOAboutBox : Form
    {
        public BRIBERIOAboutBox()
        {
            InitializeComponent();

            Assembly assembly = Assembly.GetExecutingAssembly();
            this.Text = String.Format("About {0}", AssemblyTitle(assembly));
            this.ProductNameLabel.Text = AttributeText<AssemblyProductAttribute>(assembly, a => a.Product);
            this.VersionLabel.Text = String.Format("Version {0}", assembly.GetName().Version);
            this.CopyrightLabel.Text = AttributeText<AssemblyCopyrightAttribute>(assembly, a => a.Copyright);
            this.CompanyNameLabel.Text = AttributeText<AssemblyCompanyAttribute>(assembly, a => a.Company);
            this.DescriptionTextBox.Text = AttributeText<AssemblyDescriptionAttribute>(assembly, a => a.Description);
        }

        private static string AssemblyTitle(Assembly assembly)
        {
            string title = AttributeText<AssemblyTitleAttribute>(assembly, a => a.Title);
            // An empty or absent title falls back to the assembly's file name without its
            // extension, so a location ending in Tool.exe gives "Tool".
            return title.Length > 0 ? title : System.IO.Path.GetFileNameWithoutExtension(assembly.Location);
        }

        /// <summary>
        /// Only the first attribute of type T found on the assembly is read. An absent attribute
        /// and a null property value both give an empty string rather than null.
        /// </summary>
        private static string AttributeText<T>(Assembly assembly, Func<T, string> text) where T : Attribute
        {
            object[] attributes = assembly.GetCustomAttributes(typeof(T), false);
            if (attributes.Length == 0)
            {
                return "";
            }
            return text((T)attributes[0]) ?? "";
        }
    }
}
