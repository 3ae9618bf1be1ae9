using System.Reflection;
using System.Windows.Forms;

namespace PelneNor.DataEditor
{
	/// <summary>
	/// 製品名、バージョン、著作権をアセンブリから読んで表示するフォームです。
	/// </summary>
	public partial class FormAbout : Form
	{
		public FormAbout()
		{
			InitializeComponent();
			// Each attribute lookup takes the first attribute found on this assembly, so the
			// assembly must carry both attributes.
			Assembly assembly = Assembly.GetExecutingAssembly();
			labelProduct.Text = ((AssemblyProductAttribute)assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false)[0]).Product;
			labelVersion.Text = "Version " + assembly.GetName().Version.ToString();
			labelCopyright.Text = ((AssemblyCopyrightAttribute)assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false)[0]).Copyright;
			this.Text = "About " + labelProduct.Text;
		}
	}
}
