using System;
using System.Drawing;
using System.Windows.Forms;

namespace PelneNor.DataEditor
{
	/// <summary>
	/// レイヤスタイルのプレビューを別ウィンドウで表示するフォームです。
	/// </summary>
	public partial class FormLayerStylePreview : Form
	{
		/// <summary>
		/// 位置と高さを記録するアプリケーション設定です。
		/// </summary>
		private AppSettings appSettings = new AppSettings();

		public FormLayerStylePreview()
		{
			InitializeComponent();
		}

		/// <summary>
		/// プレビュー画像を更新します。幅は画像に合わせ、高さは利用者が決めます。
		/// </summary>
		/// <param name="preview">プレビュー画像</param>
		public void UpdateStylePreview(Bitmap preview)
		{
			pictureBoxPreview.Image = preview;
			this.ClientSize = new Size(preview.Width, this.ClientSize.Height);
		}

		private void FormLayerStylePreview_Load(object sender, EventArgs e)
		{
			// A saved location of (0,0) and a height of 0 mean nothing was stored.
			if (appSettings.FormLayerStlePreviewLocation != new Point(0, 0))
			{
				this.Location = appSettings.FormLayerStlePreviewLocation;
			}
			if (appSettings.FormLayerStlePreviewHeight > 0)
			{
				this.Height = appSettings.FormLayerStlePreviewHeight;
			}
		}

		private void FormLayerStylePreview_FormClosed(object sender, FormClosedEventArgs e)
		{
			appSettings.FormLayerStlePreviewLocation = this.Location;
			appSettings.FormLayerStlePreviewHeight = this.Height;
			appSettings.Save();
		}
	}
}
