using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Xml.Serialization;

namespace PelneNor.DataEditor
{
	/// <summary>
	/// ひとつのデータ項目に対する設定情報を保持するクラスです。
	/// </summary>
	/// <remarks>DataItemSettingクラスのコレクションはこのクラスではなく
	/// DataItemSettingsクラスを使用し処理します。</remarks>
	public class DataItemSetting 
	{
		#region フィールド

		/// <summary>
		/// データ項目を特定する値を保持するフィールド
		/// </summary>
		public string Key = "";

		/// <summary>
		/// データ項目のラベル名の値を保持するフィールド
		/// </summary>
		public string Label = "";

		/// <summary>
		///  データ項目のタイプ名の値を保持するフィールド
		/// </summary>
		public  string Type = "user";

		/// <summary>
		/// データ項目に入る値の参照方式の値を保持するフィールド
		/// </summary>
		public string ValueType = "column";

		/// <summary>
		/// データ項目に入る値が参照するデータファイルのカラムを保持するフィールド
		/// </summary>
		public int Column = -999;

		/// <summary>
		/// データ項目に入るデフォルト文字列を保持するフィールド
		/// </summary>
		public string Value;

		/// <summary>
		/// Column -999 marks an item with no column assigned.
		/// </summary>
		public Color ItemColor = Constants.ColorOther;
		#endregion

		#region コンストラクタ

		/// <summary>
		/// デフォルトの状態で初期化したデータ項目のための設定を作成するための
		/// コンストラクタです。 
		/// </summary>
		public DataItemSetting() { }


		/// <summary>
		/// キー名とラベル名とタイプ名を指定して初期化した通常のデータ項目のための
		/// 設定を作成するためのコンストラクタです。
		/// </summary>
		public DataItemSetting(string key,string label, string type, Color layerColor)
		{
			this.Key = key;
			this.Label = label;
			this.Type = type;
			this.ItemColor = layerColor;
		}

		#endregion

		
		#region メソッド
		public void CopyTo(DataItemSetting target)
		{
			target.Key = Key;
			target.Label = Label;
			target.Type = Type;
			target.ValueType = ValueType;
			target.Value = Value;
			target.Column = Column;
			target.ItemColor = ItemColor;
		}
		#endregion
	}

	/// <summary>
	/// <code>DataItemSetting</code>のコレクション型
	/// </summary>
	/// <remarks>
	/// <para>コレクションは、NameObjectCollectionBaseの一般的な
	/// 操作コードです。</para>
	/// </remarks>
	public class DataItemSettingsBase : System.Collections.Specialized.NameObjectCollectionBase
	{
		#region コンストラクタ

		/// <summary>
		/// <see cref="PelneNor.DataEditor.DataItemSettingsBase" />クラスのインスタンスを
		/// 初期化します。
		/// </summary>
		public DataItemSettingsBase()
			: base()
		{
		}

		#endregion

		#region プロパティ

		/// <summary>
		/// インデックスで指定したデータ項目設定を取得します。
		/// </summary>
		/// <param name="index">取得する要素のインデックス(0 開始)</param>
		/// <value>取得する要素</value>
		public DataItemSetting this[int index]
		{
			get
			{
				return (DataItemSetting)this.BaseGet(index);
			}
		}

		/// <summary>
		/// キー名で指定したデータ項目設定を取得します。
		/// </summary>
		/// <param name="key">取得する要素のキー名</param>
		/// <value>取得する要素</value>
		public DataItemSetting this[string key]
		{
			get
			{
				return (DataItemSetting)this.BaseGet(key);
			}
		}

		#endregion

		#region メソッド

		/// <summary>
		/// 指定した名前でデータ項目設定をコレクションに追加します。
		/// </summary>
		/// <param name="key">コレクションに追加するデータ項目設定の名前</param>
		/// <param name="setting">コレクションに追加するデータ項目設定</param>
		/// <returns>コレクションに追加したデータ項目設定</returns>
		public DataItemSetting Add(string key, DataItemSetting setting)
		{
			// A null key or one already present is rejected with null, and the collection is left
			// unchanged.
			if (key == null || this[key] != null)
			{
				return null;
			}
			else
			{
				// The setting's Key is overwritten so that it always matches its collection key.
				setting.Key = key;
				BaseAdd(key, setting);
				// Every add re-sorts the collection, so indices obtained before the add may no
				// longer match.
				sortItemsByType();
				return this[key];
			}
		}

		/// <summary>
		/// データ項目設定をそのキー名でコレクションに追加します。
		/// </summary>
		/// <param name="setting">コレクションに追加するデータ項目設定</param>
		/// <returns>コレクションに追加したデータ項目設定</returns>
		public DataItemSetting Add(DataItemSetting setting)
		{
			if (setting.Key == null || this[setting.Key] != null)
			{
				return null;
			}
			else
			{
				BaseAdd(setting.Key, setting);
				sortItemsByType();
				return this[setting.Key];
			}
		}

		/// <summary>
		/// コレクションから指定したインデックスにあるデータ項目設定を取得します。
		/// </summary>
		/// <param name="index">取得するデータ項目設定の取得場所の0から始まるインデックス</param>
		/// <returns>指定したインデックスにあるデータ項目設定</returns>
		public DataItemSetting Get(int index)
		{
			return (DataItemSetting)BaseGet(index);
		}

		/// <summary>
		/// コレクションから指定した名前のデータ項目設定を取得します。
		/// </summary>
		/// <param name="key">取得するデータ項目設定の名前</param>
		/// <returns>指定した名前を持つデータ項目設定</returns>
		public DataItemSetting Get(string key)
		{
			return (DataItemSetting)BaseGet(key);
		}

		/// <summary>
		/// コレクションから指定した名前のデータ項目設定を除去します。
		/// </summary>
		/// <param name="key">除去するデータ項目設定の名前</param>
		public void Remove(string key)
		{
			BaseRemove(key);
		}

		/// <summary>
		/// コレクションから指定したインデックスにあるデータ項目設定を除去します。
		/// </summary>
		/// <param name="index">削除するデータ項目設定の名前値の0から始まるインデックス</param>
		public void RemoveAt(int index)
		{
			BaseRemoveAt(index);
		}

		/// <summary>
		/// コレクションからすべてのデータ項目設定を除去します。
		/// </summary>
		public void Clear()
		{
			BaseClear();
		}

		/// <summary>
		/// 指定したキー名に該当するインデックスを取得します。
		/// </summary>
		/// <param name="key">該当するインデックスを取得したいキー名</param>
		/// <returns>該当するインデックス,該当しない場合は-1を返します。</returns>
		public int GetIndex(string key)
		{
			for (int i = 0; i < this.Keys.Count; i++)
			{
				if (this.Keys[i] == key)
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// コレクション中の指定したキーを変更します。
		/// </summary>
		/// <param name="oldKey">変更したいキー名</param>
		/// <param name="newKey">変更後のキー名</param>
		public void ChangeKey(string oldKey, string newKey)
		{
			int index = GetIndex(oldKey);
			// Every item from index onward is removed and then re-added in the same order, so the
			// renamed item keeps its position.
			DataItemSetting[] tail = new DataItemSetting[this.Count - index];
			for (int i = 0; i < tail.Length; i++)
			{
				tail[i] = this[index];
				RemoveAt(index);
			}
			BaseAdd(newKey, tail[0]);
			tail[0].Key = newKey;
			for (int i = 1; i < tail.Length; i++)
			{
				BaseAdd(tail[i].Key, tail[i]);
			}
		}

		/// <summary>
		/// コレクション中の指定したキーの場所を交換します。
		/// </summary>
		/// <param name="keyA">交換したいキー名A</param>
		/// <param name="keyB">交換したいキー名B</param>
		public void ExchangeIndex(string keyA, string keyB)
		{
			ExchangeIndex(GetIndex(keyA),GetIndex(keyB));
		}

		/// <summary>
		/// コレクション中の指定したindexを交換します。
		/// </summary>
		/// <param name="indexA">交換したいindex A</param>
		/// <param name="indexB">交換したいindex B</param>
		public void ExchangeIndex(int indexA, int indexB)
		{
			int temp;
			if (indexA > indexB)
			{
				temp = indexA;
				indexA = indexB;
				indexB = temp;
			}

			// Swaps positions by removing the tail from the lower index and re-adding it. For
			// example, with 5 items and indices 1 and 3, the tail holds 4 items and tail[0] swaps
			// with tail[2].
			DataItemSetting[] tail = new DataItemSetting[this.Count - indexA];
			int i;
			for (i = 0; i < tail.Length; i++)
			{
				tail[i] = this[indexA];
				RemoveAt(indexA);
			}
			DataItemSetting firstItem = tail[0];
			tail[0] = tail[indexB - indexA];
			tail[indexB - indexA] = firstItem;
			
			// Re-added with BaseAdd rather than Add, so the sort order does not undo the swap.
			for (int j = 0; j < tail.Length; j++)
			{
				BaseAdd(tail[j].Key, tail[j]);
			}
		}

		/// <summary>
		/// コレクション中のアイテムを TimeFrom → TimeTo → Time → Value → Ruler → Dataset → Latitude
		/// → Longitude → ResolutionMin → ResolutionMax → Detail → その他の項目 の順に並び替える。
		/// </summary>
		private void sortItemsByType()
		{
			// Known keys are moved to the end in a fixed order. The other items that remain in front
			// are then rotated behind them, keeping their relative order. For example, [A, Time,
			// B, TimeFrom] becomes [A, B, TimeFrom, Time] and then [TimeFrom, Time, A, B].
			int otherCount =this.Count ;
			if (MoveToLast("TimeFrom"))
			{
				otherCount--;
			}
			if (MoveToLast("TimeTo"))
			{
				otherCount--;
			}
			if (MoveToLast("Time"))
			{
				otherCount--;
			}
			if (MoveToLast("Value"))
			{
				otherCount--;
			}
			if (MoveToLast("Ruler"))
			{
				otherCount--;
			}
			if (MoveToLast("Dataset"))
			{
				otherCount--;
			}
			if (MoveToLast("Latitude"))
			{
				otherCount--;
			}
			if (MoveToLast("Longitude"))
			{
				otherCount--;
			}
			if (MoveToLast("ResolutionMin"))
			{
				otherCount--;
			}
			if (MoveToLast("ResolutionMax"))
			{
				otherCount--;
			}
			if (MoveToLast("Detail"))
			{
				otherCount--;
			}

			// Index 0 is always the next leftover item, because each move shifts the rest down by
			// one.
			for (int i = 0; i < otherCount; i++)
			{
				MoveToLast(0);
			}
		}

		/// <summary>
		/// 指定した名前を持つデータ項目設定をコレクションの最後に移動する。
		/// </summary>
		/// <param name="key">移動するデータ項目設定の名前</param>
		/// <returns>指定したデータ項目設定が存在するかどうか</returns>
		private bool MoveToLast(string key)
		{
			DataItemSetting item = this[key];
			if (item == null)
			{
				return false;
			}
			// Removing and re-adding the item places it last.
			BaseRemove(key);
			BaseAdd(key, item);
			return true;
		}

		/// <summary>
		/// 指定したインデックスにあるデータ項目設定をコレクションの最後に移動する。
		/// </summary>
		/// <param name="index">移動するデータ項目設定の0から始まるインデックス</param>
		/// <returns>指定したインデックスのデータ項目設定が存在するかどうか</returns>
		private bool MoveToLast(int index)
		{
			DataItemSetting item = this[index];
			if (item == null)
			{
				return false;
			}
			BaseRemoveAt(index);
			BaseAdd(item.Key, item);
			return true;
		}
		/// <summary>
		///このコレクションに含まれるプロパティの複製を作成します。
		/// </summary>
		/// <param name="target">複製したプロパティのコレクション</param>
		public void CopyTo(DataItemSettingsBase target)
		{
			// The target is cleared first, and each item is copied into a new instance. BaseAdd
			// keeps the source order without re-sorting.
			target.Clear();
			for (int i = 0; i < this.Count; i++)
			{
				target.BaseAdd(this[i].Key, new DataItemSetting());
				this[i].CopyTo(target[i]);
			}
		}

		#endregion
	}

	/// <summary>
	/// DataEditorで扱うデータ項目の設定を
	/// 操作するコレクション型
	/// </summary>
	/// <remarks>
	/// <para>コレクションは、<see cref="PelneNor.DataEditor.DataItemSettingsBase"/>
	/// に加えて、既定のDataItemSettingの生成を行います。</para>
	/// </remarks>
	/// <seealso cref="PelneNor.DataEditor.DataItemSettingsBase" />
	public class DataItemSettings : DataItemSettingsBase
	{
		#region フィールド
		private DataItemSettingsBase defaultItemSettings = new DataItemSettingsBase();
		private System.Resources.ResourceManager resources = new System.Resources.ResourceManager("PelneNor.DataEditor.Properties.Resources", System.Reflection.Assembly.GetExecutingAssembly());
		#endregion

		#region コンストラクタ
		/// <summary>
		/// <see cref="PelneNor.DataEditor.DataItemSettings" />クラスのインスタンスを
		/// 初期化します。
		/// </summary>
		public DataItemSettings()
			: base()
		{
			initDefaultItemSettings();
		}

		private void initDefaultItemSettings()
		{
			// These are the templates for Add(string). Type "essential" or "optional" tells the
			// fixed items apart from user items.
			defaultItemSettings.Add(new DataItemSetting("TimeFrom", resources.GetString("Label_TimeFrom"), "essential", Constants.ColorTime));
			defaultItemSettings.Add(new DataItemSetting("TimeTo", resources.GetString("Label_TimeTo"), "essential", Constants.ColorTime));
			defaultItemSettings.Add(new DataItemSetting("Time", resources.GetString("Label_Time"), "essential", Constants.ColorTime));
			defaultItemSettings.Add(new DataItemSetting("Value", resources.GetString("Label_Value"), "essential", Constants.ColorValue));
			defaultItemSettings.Add(new DataItemSetting("Ruler", resources.GetString("Label_Ruler"), "essential", Constants.ColorValue));
			defaultItemSettings.Add(new DataItemSetting("Dataset", resources.GetString("Label_Detaset"), "essential", Constants.ColorDataset));

			defaultItemSettings.Add(new DataItemSetting("Latitude", resources.GetString("Label_Latitude"), "optional", Constants.ColorLocation));
			defaultItemSettings.Add(new DataItemSetting("Longitude", resources.GetString("Label_Longitude"), "optional", Constants.ColorLocation));

			defaultItemSettings.Add(new DataItemSetting("ResolutionMin", resources.GetString("Label_ResolutionMin"), "optional", Constants.ColorResolution));
			defaultItemSettings.Add(new DataItemSetting("ResolutionMax", resources.GetString("Label_ResolutionMax"), "optional", Constants.ColorResolution));
			defaultItemSettings.Add(new DataItemSetting("Detail", resources.GetString("Label_Detail"), "optional", Constants.ColorDetail));
		}
		#endregion

		#region メソッド

		/// <summary>
		/// コレクションにキー名でデータ項目を追加します。
		/// </summary>
		/// <param name="key">コレクションに追加するデータ項目のキー名</param>
		/// <returns>コレクションに追加したデータ項目</returns>
		public DataItemSetting Add(string key)
		{
			if (defaultItemSettings[key] != null)
			{
				// The stored item is a copy of the template in defaultItemSettings, so edits to it
				// leave the template as it was.
				DataItemSetting setting = new DataItemSetting();
				defaultItemSettings[key].CopyTo(setting);
				return Add(key, setting);
			}
			else
			{
				return Add(key, new DataItemSetting());
			}
		}

		public void  CopyTo(DataItemSettings target)
		{
			base.CopyTo(target);
			// The templates are copied as well, so the target's Add(string) produces the same
			// defaults.
			defaultItemSettings.CopyTo(target.defaultItemSettings);
		}
		#endregion
	}
}
