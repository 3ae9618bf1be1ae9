/*
 * AppSettings keeps per-user values through the ApplicationSettingsBase string indexer, and each
 * property reads and writes the entry of the same name. Where no DefaultSettingValue attribute is
 * given, the getter returns a fallback in place of a missing value. LayerSetting holds one layer's
 * display values and an array of dataset settings, which starts with a single dataset named
 * "default". InitDatasetsStyle swaps each dataset's style for an instance of a given style type,
 * built from the style it replaces.
 */
using System;
using System.Configuration;
using System.Windows.Forms ;
using System.Drawing;


namespace PelneNor.DataEditor
{
	public class AppSettings : ApplicationSettingsBase
	{
		[UserScopedSetting()]
		public string LoadFolder
		{
			get
			{
				// A null or empty stored folder falls back to the current user's desktop
				// directory, so a caller always gets a folder to start in. The fallback is only
				// returned and is not written back into the setting.
				if (string.IsNullOrEmpty((string)this["LoadFolder"]))
				{
					return Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory);
				}
				return (string)this["LoadFolder"];
			}
			set
			{
				this["LoadFolder"] = value;
			}
		}

		[UserScopedSetting()]
		[DefaultSettingValueAttribute("")]
		public string LoadFileName
		{
			get
			{
				return (string)this["LoadFileName"];
			}
			set
			{
				this["LoadFileName"] = value;
			}
		}

		/// <summary>
		/// When nothing is stored yet, the attribute supplies "UTF-8" as the value.
		/// </summary>
		[UserScopedSetting()]
		[DefaultSettingValueAttribute("UTF-8")]
		public string Encode
		{
			get
			{
				return (string)this["Encode"];
			}
			set
			{
				this["Encode"] = value;
			}
		}

		[UserScopedSetting()]
		[DefaultSettingValueAttribute("")]
		public string SaveFolder
		{
			get
			{
				return (string)this["SaveFolder"];
			}
			set
			{
				this["SaveFolder"] = value;
			}
		}

		[UserScopedSetting()]
		public bool ErrorLog
		{
			get
			{
				// ErrorLog has no default attribute, so the entry can be null. Casting null to
				// bool would throw NullReferenceException, so false is returned instead.
				if (this["ErrorLog"] == null)
				{
					return false;
				}
				return (bool)this["ErrorLog"];
			}
			set
			{
				this["ErrorLog"] = value;
			}
		}

		[UserScopedSetting()]
		public Point FormLayerLocation
		{
			get
			{
				// With no saved location, the form position falls back to the origin (0, 0).
				if (this["FormLayerLocation"] == null)
				{
					return new Point(0, 0);
				}
				return (Point)this["FormLayerLocation"];
			}
			set
			{
				this["FormLayerLocation"] = value;
			}
		}

		[UserScopedSetting()]
		public int FormLayerWidth
		{
			get
			{
				// An unset width reads as 0, and the height and preview height below behave the
				// same way.
				if (this["FormLayerWidth"] == null)
				{
					return 0;
				}
				return (int)this["FormLayerWidth"];
			}
			set
			{
				this["FormLayerWidth"] = value;
			}
		}

		[UserScopedSetting()]
		public int FormLayerHeight
		{
			get
			{
				if (this["FormLayerHeight"] == null)
				{
					return 0;
				}
				return (int)this["FormLayerHeight"];
			}
			set
			{
				this["FormLayerHeight"] = value;
			}
		}

		[UserScopedSetting()]
		public FormWindowState FormLayerWindowState
		{
			get
			{
				if (this["FormLayerWindowState"] == null)
				{
					return FormWindowState.Normal;
				}
				return (FormWindowState)this["FormLayerWindowState"];
			}
			set
			{
				this["FormLayerWindowState"] = value;
			}
		}

		[UserScopedSetting()]
		public Point FormLayerStlePreviewLocation
		{
			get
			{
				if (this["FormLayerStlePreviewLocation"] == null)
				{
					return new Point(0, 0);
				}
				return (Point)this["FormLayerStlePreviewLocation"];
			}
			set
			{
				this["FormLayerStlePreviewLocation"] = value;
			}
		}

		[UserScopedSetting()]
		public int FormLayerStlePreviewHeight
		{
			get
			{
				if (this["FormLayerStlePreviewHeight"] == null)
				{
					return 0;
				}
				return (int)this["FormLayerStlePreviewHeight"];
			}
			set
			{
				this["FormLayerStlePreviewHeight"] = value;
			}
		}

		[UserScopedSetting()]
		public int LoadFileType
		{
			get
			{
				// Unlike the other integer settings, an unset LoadFileType falls back to 1 rather
				// than 0.
				if (this["LoadFileType"] == null)
				{
					return 1;
				}
				return (int)this["LoadFileType"];
			}
			set
			{
				this["LoadFileType"] = value;
			}
		}

		[UserScopedSetting()]
		public int Calendar
		{
			get
			{
				if (this["Calendar"] == null)
				{
					return 0;
				}
				return (int)this["Calendar"];
			}
			set
			{
				this["Calendar"] = value;
			}
		}
	}

	internal class LayerSetting
	{
		#region フィールド

		/// <summary>
		/// LayerType の値を保持するフィールド
		/// </summary>
		public int LayerType;

		/// <summary>
		/// Title の値を保持するフィールド
		/// </summary>
		public string Title = "";

		/// <summary>
		/// BackgroundColor の値を保持するフィールド
		/// </summary>
		public Color BackgroundColor = Color.White;

		/// <summary>
		/// IsBackgroundColorTransparent の値を保持するフィールド
		/// </summary>
		public bool IsBackgroundColorTransparent = false;

		/// <summary>
		/// HighlightColor の値を保持するフィールド
		/// </summary>
		public Color HighlightColor = Color.Green;

		/// <summary>
		/// IsHighlightColorTransparent の値を保持するフィールド
		/// </summary>
		public bool IsHighlightColorTransparent = false;

		/// <summary>
		/// Height の値を保持するフィールド
		/// </summary>
		public int Height = 100;

		/// <summary>
		/// DetailWindowFont の値を保持するフィールド
		/// </summary>
		public Font DetailWindowFont = new Font(System.Windows.Forms.Control.DefaultFont.FontFamily,
			12, FontStyle.Regular, GraphicsUnit.Pixel);

		/// <summary>
		/// OutlineModeThreshold の値を保持するフィールド
		/// </summary>
		public int OutlineModeThreshold = 100000;

		/// <summary>
		/// Datasets の値を保持するフィールド
		/// </summary>
		public DatasetSetting[] Datasets = new DatasetSetting[] { new DatasetSetting("default") };

		/// <summary>
		/// IsOutlineMode の値を保持するフィールド
		/// </summary>
		public bool IsOutlineMode;

		/// <summary>
		/// IsDatasetsColumn の値を保持するフィールド
		/// </summary>
		public bool IsDatasetsColumn = true;

		/// <summary>
		/// DatasetNameVisible の値を保持するフィールド
		/// </summary>
		public bool DatasetNameVisible;

		 #endregion

		#region コンストラクタ

		public LayerSetting()
		{
		}

		#endregion

		#region メソッド

		/// <summary>
		/// Activator picks a constructor on t that takes one LayerStyleSetting, such as
		/// ChartLayerStyleSetting(LayerStyleSetting template). That constructor copies only the
		/// base style fields through BaseCopyTo, so the subclass fields start at their own
		/// defaults, for example SymbolSize 6 and LineWidth 2. A type with no such constructor
		/// makes CreateInstance throw MissingMethodException.
		/// </summary>
		public void InitDatasetsStyle(Type t)
		{
			for (int i = 0; i < this.Datasets.Length; i++)
			{
				object[] arg = { this.Datasets[i].Style };
				// The old style is read into arg before this assignment replaces it, so its base
				// fields carry over into the new instance. The cast throws InvalidCastException if
				// t does not derive from LayerStyleSetting.
				this.Datasets[i].Style = (LayerStyleSetting)Activator.CreateInstance(t, arg);
			}
		}
		#endregion
	}
}
