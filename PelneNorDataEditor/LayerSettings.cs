using System;
using System.Drawing;
using System.Xml.Serialization;


namespace PelneNor.DataEditor
{
	/// <summary>
	/// レイヤ設定の描画スタイルを保持するクラスです。
	/// </summary>
	public class LayerStyleSetting
	{
		#region フィールド

		/// <summary>
		/// 図形の色を取得または設定します。
		/// </summary>
		public Color FillColor = Color.Orange;

		/// <summary>
		/// 図形の輪郭色を取得または設定します。
		/// </summary>
		public Color EdgeColor = Color.Orange;

		/// <summary>
		/// 図形を無色にするかどうかを取得または設定します。
		/// </summary>
		public bool IsFillColorTransparent = false;

		/// <summary>
		/// 図形の輪郭を無色にするかどうかを取得または設定します。
		/// </summary>
		public bool IsEdgeColorTransparent = false;

		/// <summary>
		/// レイヤのフォントを取得または設定します。
		/// </summary>
		public Font Font = new Font(System.Windows.Forms.Control.DefaultFont.FontFamily,
			12, FontStyle.Regular, GraphicsUnit.Pixel);

		/// <summary>
		/// 文字色を取得または設定します。
		/// </summary>
		public Color FontColor = Color.Black;

		/// <summary>
		/// 強調表示の色を取得または設定します。
		/// </summary>
		public Color HighlightColor = Color.Green;

		/// <summary>
		/// 強調表示を無色にするかどうかを取得または設定します。
		/// </summary>
		public bool IsHighlightColorTransparent = false;

		/// <summary>
		/// 背景の色を取得または設定します。
		/// </summary>
		public Color BackgroundColor = Color.White;

		/// <summary>
		/// 背景を無色にするかどうかを取得または設定します。
		/// </summary>
		public bool IsBackgroundColorTransparent = false;
		#endregion

		#region コンストラクタ

		/// <summary>
		/// 初期設定値でインスタンスを初期化します。
		/// </summary>
		public LayerStyleSetting()
		{
		}

		/// <summary>
		/// パラメータを指定してインスタンスを初期化します。
		/// </summary>
		/// <param name="template">コピーの参照となるスタイル</param>
		public LayerStyleSetting(LayerStyleSetting template)
		{
			// Only base style fields are copied. A null template leaves the defaults in place.
			if (template != null)
			{
				template.BaseCopyTo(this);
			}
		}

		#endregion Constructors

		#region メソッド

		/// <summary>
		/// このレイヤー描画スタイル設定をコピーします。
		/// </summary>
		/// <param name="target">コピー先のレイヤー描画スタイル設定</param>
		public virtual void CopyTo(LayerStyleSetting target)
		{
			this.BaseCopyTo(target);
		}

		/// <summary>
		/// このレイヤー描画スタイル設定をコピーします。
		/// </summary>
		/// <param name="target">コピー先のレイヤー描画スタイル設定</param>
		public void BaseCopyTo(LayerStyleSetting target)
		{
			target.FillColor = this.FillColor;
			target.EdgeColor = this.EdgeColor;
			target.IsFillColorTransparent = this.IsFillColorTransparent;
			target.IsEdgeColorTransparent = this.IsEdgeColorTransparent;
			// The same Font object is shared with the target, not duplicated.
			target.Font = this.Font;
			target.FontColor = this.FontColor;
			target.HighlightColor = this.HighlightColor;
			target.IsHighlightColorTransparent = this.IsHighlightColorTransparent;
			target.BackgroundColor = this.BackgroundColor;
			target.IsBackgroundColorTransparent = this.IsBackgroundColorTransparent;
		}

		/// <summary>
		/// このレイヤー描画スタイル設定の複製を作成します。
		/// </summary>
		/// <returns>複製したレイヤー描画スタイル設定</returns>
		public virtual LayerStyleSetting Clone()
		{
			// Built through the virtual CopyTo, so a subclass can add its own fields to the copy.
			LayerStyleSetting clone = new LayerStyleSetting();
			this.CopyTo(clone);
			return clone;
		}

		#endregion
	}

	public class ChartLayerStyleSetting : LayerStyleSetting
	{
		#region フィールド

		/// <summary>
		///記号の種類を取得または設定します。
		/// </summary>
		public int SymbolType;

		/// <summary>
		/// 記号の大きさを取得または設定します。
		/// </summary>
		public int SymbolSize = 6;

		/// <summary>
		/// 折れ線の色を取得または設定します。
		/// </summary>
		public Color LineColor = Color.Black;

		/// <summary>
		/// 折れ線の太さを取得または設定します。
		/// </summary>
		public int LineWidth = 2;
		#endregion


		#region コンストラクタ

		/// <summary>
		/// 初期設定値でインスタンスを初期化します。
		/// </summary>
		public ChartLayerStyleSetting() : base() { }

		/// <summary>
		/// パラメータを指定してインスタンスを初期化します。
		/// </summary>
		/// <param name="template">コピーの参照となるスタイル</param>
		public ChartLayerStyleSetting(LayerStyleSetting template)
			: base()
		{
			// Only LayerStyleSetting fields come from the template. Chart-specific fields keep
			// their defaults even when the template is itself a chart style.
			if (template != null)
			{
				template.BaseCopyTo(this);
			}
		}

		#endregion Constructors

		#region メソッド

		/// <summary>
		/// このレイヤー描画スタイル設定をコピーします。
		/// </summary>
		/// <param name="target">コピー先のレイヤー描画スタイル設定</param>
		public override void CopyTo(LayerStyleSetting target)
		{
			((ChartLayerStyleSetting)target).SymbolType = this.SymbolType;
			((ChartLayerStyleSetting)target).SymbolSize = this.SymbolSize;
			((ChartLayerStyleSetting)target).LineColor = this.LineColor;
			((ChartLayerStyleSetting)target).LineWidth = this.LineWidth;
			// The target must be a ChartLayerStyleSetting, or the casts above throw
			// InvalidCastException.
			base.CopyTo(target);
		}

		/// <summary>
		/// このレイヤー描画スタイル設定の複製を作成します。
		/// </summary>
		/// <returns>複製したレイヤー描画スタイル設定</returns>
		public override LayerStyleSetting Clone()
		{
			ChartLayerStyleSetting clone = new ChartLayerStyleSetting();
			this.CopyTo(clone);
			return clone;
		}

		#endregion
	}

	public class RulerLayerStyleSetting : LayerStyleSetting
	{
		#region フィールド

		/// <summary>
		/// 大目盛の色を取得または設定します。
		/// </summary>
		public Color MainTickColor = Color.Red;

		/// <summary>
		/// 大目盛の無色かどうかを取得または設定します。
		/// </summary>
		public bool IsMainTickColorTransparent = false;

		/// <summary>
		/// 小目盛の色を取得または設定します。
		/// </summary>
		public Color SubTickColor = Color.Black;

		/// <summary>
		/// 小目盛の無色かどうかを取得または設定します。
		/// </summary>
		public bool IsSubTickColorTransparent = false;
		#endregion


		#region コンストラクタ

		/// <summary>
		/// 初期設定値でインスタンスを初期化します。
		/// </summary>
		public RulerLayerStyleSetting() : base() { }

		/// <summary>
		/// パラメータを指定してインスタンスを初期化します。
		/// </summary>
		/// <param name="template">コピーの参照となるスタイル</param>
		public RulerLayerStyleSetting(LayerStyleSetting template)
			: base()
		{
			// Only base fields are copied, so tick colours keep their defaults.
			if (template != null)
			{
				template.BaseCopyTo(this);
			}
		}

		#endregion Constructors

		#region メソッド

		/// <summary>
		/// このレイヤー描画スタイル設定をコピーします。
		/// </summary>
		/// <param name="target">コピー先のレイヤー描画スタイル設定</param>
		public override void CopyTo(LayerStyleSetting target)
		{
			((RulerLayerStyleSetting)target).MainTickColor = this.MainTickColor;
			((RulerLayerStyleSetting)target).SubTickColor = this.SubTickColor;
			((RulerLayerStyleSetting)target).IsMainTickColorTransparent = this.IsMainTickColorTransparent;
			((RulerLayerStyleSetting)target).IsSubTickColorTransparent = this.IsSubTickColorTransparent;
			// The target must be a RulerLayerStyleSetting, or the casts above throw
			// InvalidCastException.
			base.CopyTo(target);
		}

		/// <summary>
		/// このレイヤー描画スタイル設定の複製を作成します。
		/// </summary>
		/// <returns>複製したレイヤー描画スタイル設定</returns>
		public override LayerStyleSetting Clone()
		{
			RulerLayerStyleSetting clone = new RulerLayerStyleSetting();
			this.CopyTo(clone);
			return clone;
		}

		#endregion
	}



	/// <summary>
	/// このアプリケーション専用のデータセットの定義です。
	/// </summary>
	/// <remarks>
	/// <para>データセットは、ひと組のデータのまとまりです。具体的には、テーブル、データファイル、
	/// DBMSの部分表セットに対応し、テーブルの場合は行がレコードに対応します。</para>
	/// </remarks>
	internal class DatasetSetting
	{
		#region フィールド

		/// <summary>
		/// Name の値を保持するフィールド
		/// </summary>
		public string Name = "";

		public DataItemSettings DataItems = new DataItemSettings();

		/// <summary>
		/// Style の値を保持するフィールド
		/// </summary>
		public LayerStyleSetting Style = new LayerStyleSetting();

		/// <summary>
		/// IsTimeSpan の値を保持するフィールド
		/// </summary>
		public bool IsTimeSpan = true;

		/// <summary>
		/// ExistTimeEdge の値を保持するフィールド
		/// </summary>
		public bool ExistTimeEdge = false;

		/// <summary>
		/// IsTimeEdgeFromOpen の値を保持するフィールド
		/// </summary>
		public bool IsTimeEdgeFromOpen = false;

		/// <summary>
		/// IsTimeEdgeToOpen の値を保持するフィールド
		/// </summary>
		public bool IsTimeEdgeToOpen = true;
		#endregion

		#region コンストラクタ

		public DatasetSetting() { }
		/// <summary>
		/// データセット名を指定してインスタンスを初期化します。
		/// </summary>
		/// <param name="datasetName">インスタンスを表すデータセット名</param>
		public DatasetSetting(string datasetName)
		{
			this.Name = datasetName;
		}

		#endregion

		#region メソッド

		/// <summary>
		/// このデータセット設定をコピーします。
		/// </summary>
		/// <param name="target">コピー先のデータセット設定</param>
		public void CopyTo(DatasetSetting target)
		{
			target.Name = this.Name;
			this.DataItems.CopyTo(target.DataItems);
			// The target gets a clone of the style, so it keeps the runtime style subclass whatever
			// style it held before, as in Clone.
			target.Style = this.Style.Clone();
			target.IsTimeSpan = this.IsTimeSpan;
			target.ExistTimeEdge = this.ExistTimeEdge;
			target.IsTimeEdgeFromOpen = this.IsTimeEdgeFromOpen;
			target.IsTimeEdgeToOpen = this.IsTimeEdgeToOpen;
		}

		/// <summary>
		/// このデータセット設定の複製を作成します。
		/// </summary>
		/// <returns>複製したデータセット設定</returns>
		public DatasetSetting Clone()
		{
			DatasetSetting clone = new DatasetSetting();
			clone.Name = this.Name;
			this.DataItems.CopyTo(clone.DataItems);
			// Clone keeps the runtime style subclass, as CopyTo does.
			clone.Style = Style.Clone();
			clone.IsTimeSpan = this.IsTimeSpan;
			clone.ExistTimeEdge = this.ExistTimeEdge;
			clone.IsTimeEdgeFromOpen = this.IsTimeEdgeFromOpen;
			clone.IsTimeEdgeToOpen = this.IsTimeEdgeToOpen;
			return clone;
		}

		#endregion
	}
}
