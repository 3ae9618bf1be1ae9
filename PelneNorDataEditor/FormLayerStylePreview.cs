/*
 * Shows a preview bitmap in a resizable tool window whose width follows the image. Its place and
 * height are kept in the owner's AppSettings: they are restored on Load and updated on each move
 * or resize.
 */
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
		/// 持ち主の FormLayer と同じ設定を使い、FormLayer の終了時に一緒に保存されます。
		/// </summary>
		private AppSettings appSettings;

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
			// Only the width follows the image: a 600 by 150 bitmap in a 400 by 200 client area
			// gives 600 by 200.
			this.ClientSize = new Size(preview.Width, this.ClientSize.Height);
		}

		private void FormLayerStylePreview_Load(object sender, EventArgs e)
		{
			// The form must be shown with a FormLayer as its Owner.
			appSettings = ((FormLayer)Owner).appSettings;
			// A saved location of (0,0) and a height of 0 mean nothing was stored.
			if (appSettings.FormLayerStlePreviewLocation != new Point(0, 0))
			{
				this.Location = appSettings.FormLayerStlePreviewLocation;
			}
			if (appSettings.FormLayerStlePreviewHeight > 0)
			{
				this.Height = appSettings.FormLayerStlePreviewHeight;
			}
			// The handlers are attached only after the restore, so applying the saved values does
			// not itself run them.
			this.Move += new EventHandler(this.FormLayerStylePreview_MoveOrResize);
			this.Resize += new EventHandler(this.FormLayerStylePreview_MoveOrResize);
		}

		private void FormLayerStylePreview_MoveOrResize(object sender, EventArgs e)
		{
			appSettings.FormLayerStlePreviewLocation = this.Location;
			appSettings.FormLayerStlePreviewHeight = this.Height;
		}
	}
}
