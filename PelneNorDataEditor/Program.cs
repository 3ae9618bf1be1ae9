/*
 * Starts the Windows Forms application with visual styles enabled and runs FormLayer as its
 * window.
 */
using System;
using System.Windows.Forms;

namespace PelneNor.DataEditor
{
	static class Program
	{
		/// <summary>
		/// アプリケーションのメイン エントリ ポイントです。
		/// </summary>

		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new FormLayer());
		}
	}
}
