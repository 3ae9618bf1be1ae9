using System;
using System.IO;
using System.Text;

namespace PelneNor.DataEditor
{
	/// <summary>	
	/// 行ベースで処理可能なストリームの読み込み機能の実装を提供するクラス。
	/// データ型ファイル（CSVやTSVなど）を扱う時に使うStreamReaderの処理を再現する
	/// </summary>
	public class TextDataStreamReader : DataStreamReader
	{
		/// <summary>
		/// 生成時に指定されたStreamReaderオブジェクト。
		/// </summary>
		private StreamReader readerSource;

		/// <summary>
		/// 読み込み時に使用した文字コードを保持するフィールド
		/// </summary>
		private Encoding encodeValue = Encoding.Default;

		/// <summary>
		/// 区切り文字を保持するフィールド。"," で初期化する。
		/// </summary>
		private string delimiterValue = ",";

		/// <summary>
		/// 既定のコンストラクタ
		/// </summary>
		protected TextDataStreamReader()
		{
		}

		/// <summary>
		/// ファイル名からインスタンスを生成する
		/// </summary>
		/// <param name="filename">ファイル名</param>
		public static TextDataStreamReader Create(string filename)
		{
			// Encoding.Default on .NET Framework is the system ANSI code page, so the same file
			// can decode differently on machines with another locale.
			return (Create(filename, Encoding.Default));
		}

		/// <summary>
		/// ファイル名から文字コードを指定してインスタンスを生成する
		/// </summary>
		/// <param name="filename">ファイル名</param>
		public static TextDataStreamReader Create(string filename, Encoding encode)
		{
			TextDataStreamReader result = new TextDataStreamReader();
			result.encodeValue = encode;
			// StreamReader also honours a byte order mark, so Encode reports the encoding
			// requested here even when a file starting with a mark is decoded with another.
			result.readerSource = new StreamReader(filename, encode);
			return result;
		}

		/// <summary>
		/// ストリームからインスタンスを生成する
		/// </summary>
		/// <param name="stream">ストリームオブジェクト</param>
		public static TextDataStreamReader Create(Stream stream)
		{
			return (Create(stream, Encoding.Default));
		}

		/// <summary>
		/// ストリームから文字コードを指定してインスタンスを生成する
		/// </summary>
		/// <param name="stream">ストリームオブジェクト</param>
		public static TextDataStreamReader Create(Stream stream, Encoding encode)
		{
			TextDataStreamReader result = new TextDataStreamReader();
			result.encodeValue = encode;
			result.readerSource = new StreamReader(stream, encode);
			return result;
		}

		/// <summary>
		/// ファイルを開くときに指定されていた文字コードを取得するプロパティ
		/// </summary>
		public Encoding Encode
		{
			get
			{
				return (encodeValue);
			}
		}

		/// <summary>
		/// データ型ファイルに保存されていたレコードの区切り文字を取得または設定するプロパティ
		/// </summary>
		/// <exception cref="ArgumentException">
		///	* 不正な文字が指定された時
		///	</exception>
		public string Delimiter
		{
			get
			{
				return (delimiterValue);
			}
			set
			{
				// Quote characters are refused because readRecordData treats a double quote at the
				// start of a field as the opening of a quoted field. An empty delimiter is refused
				// because readRecordData steps past each delimiter by its length.
				if ((value == null) || (value.Length == 0) ||
					(value.IndexOf("\"") >= 0) ||
					(value.IndexOf("'") >= 0))
				{
					throw new ArgumentException();
				}

				delimiterValue = value;
			}
		}

		/// <summary>
		/// ファイルのEOF（ファイルの終わり）に達したかどうかを判定するプロパティ
		/// </summary>
		public override bool EOF
		{
			get
			{
				return (readerSource.EndOfStream);
			}
		}

		/// <summary>
		/// ファイルの先頭（項目名等が保存されている行）に移動する
		/// </summary>
		/// <returns>操作実施の成否</returns>
		public override bool MoveToFirst()
		{
			// Seek needs a seekable stream and throws NotSupportedException otherwise. The
			// reader's buffer still holds text from the old position, so it is dropped.
			readerSource.BaseStream.Seek(0, SeekOrigin.Begin);
			readerSource.DiscardBufferedData();
			return (true);
		}

		/// <summary>
		/// ファイルの先頭から指定された行数を読み飛ばす
		/// </summary>
		/// <param name="skip">読み飛ばす行数</param>
		/// <returns>操作実施の成否</returns>
		public override bool MoveToFirst(int skip)
		{
			readerSource.BaseStream.Seek(0, SeekOrigin.Begin);
			readerSource.DiscardBufferedData();

			// This skips physical lines, not records, so a quoted field spanning two lines counts
			// as two. It returns false when the file has fewer lines than skip.
			for (int loop = 0; loop < skip; loop++)
			{
				if (readerSource.ReadLine() == null)
				{
					return (false);
				}
			}

			return (true);
		}

		/// <summary>
		/// ファイルからレコードを一行読み込む
		/// </summary>
		/// <returns>操作実施の成否</returns>
		public override bool ReadRecord()
		{
			// Values is cleared first, so after a false return it is always empty.
			Values.Clear();

			// EOFに達している場合は、読み込み不可。
			if (readerSource.EndOfStream)
			{
				return (false);
			}

			// Null here means a quoted field was still open at the end of the stream, and the
			// partial record is dropped.
			string[] fields = readRecordData(readerSource);

			if (fields == null)
			{
				// レコードが存在しない場合は、false
				return (false);
			}

			for (int loop = 0; loop < fields.Length; loop++)
			{
				Values.Add(fields[loop]);
			}

			return (true);
		}

		/// <summary>
		/// ファイルを閉じて関連付けられていたリソースを解放する
		/// </summary>
		public override void Close()
		{
			Values.Clear();
			readerSource.Close();
		}

		/// <summary>
		/// ファイルから１レコード分のデータを読み取る
		/// </summary>
		private string[] readRecordData(StreamReader reader)
		{
			// EOF(end of file)に達していたらnullを戻り値に返す
			if (reader.EndOfStream)
			{
				return (null);
			}

			// 一行読み込む
			string Source = reader.ReadLine();

			// 戻り値用配列
			string[] result = new String[0];

			while (Source != null)
			{
				// 切り出し用テキスト
				string Text = "";

				// Only a quote as the first character of a field opens a quoted field. A quote
				// anywhere else stays literal, and an empty line yields one empty field.
				if (Source == "" || (Source.Substring(0, 1) != "\""))
				{
					// quoted string で無い場合
					int indexNext = Source.IndexOf(delimiterValue);
					if (indexNext != -1)
					{
						// Sourceを指定区切り位置で切ってTextに代入し
						// 残りの文字列をSourceに代入する
						Text = Source.Substring(0, indexNext);
						// A delimiter at the very end leaves Source empty rather than null, so one
						// more empty field is added: "a,b," gives "a", "b", "".
						if (indexNext + delimiterValue.Length < Source.Length)
						{
							Source = Source.Substring(indexNext + delimiterValue.Length);
						}
						else
						{
							Source = "";
						}
					}
					else
					{
						// 残りのテキスト全てをTextに格納
						Text = Source;
						Source = null;
					}
				}
				else
				{
					// quoted string で有る場合
					// quote の開始位置を1に
					int offset = 1;

					if (offset >= Source.Length)
					{
						// Sourceが終わっていたら次の行を読み込む
						if (reader.EndOfStream)
						{
							return (null);
						}
						// Line breaks inside a quoted field are rebuilt as "\r\n", whatever the
						// file used.
						Source += "\r\n" + reader.ReadLine();
					}

					// 行内を文字一つ一つ確認する
					while (offset < Source.Length)
					{
						// quoteの開始位置を検索
						while (Source.IndexOf("\"", offset) == -1)
						{
							// この行にquoteが無ければ次の行を読み込んで連結する
							if (reader.EndOfStream)
							{
								return (null);
							}
							Source += "\r\n" + reader.ReadLine();
						}

						// quoteの開始位置を格納し 終了quoteを検索
						offset = Source.IndexOf("\"", offset);

						// A quote is closing when it is the last character or is not followed by
						// another quote. A doubled quote is an escaped quote and is stepped over
						// in pairs.
						if ((offset == Source.Length - 1) ||
							(Source.Substring(offset + 1, 1) != "\""))
						{
							// 終了quote
							break;
						}
						else
						{
							// エスケープquote
							// 2文字進める。
							offset += 2;

							if (offset >= Source.Length)
							{
								// Sourceが終わっていたら次の行を読み込む
								if (reader.EndOfStream)
								{
									return (null);
								}
								Source += "\r\n" + reader.ReadLine();
							}
						}
					}

					// quote文字を除く文字列を切り出す
					// エスケープされていた場合は"でエスケープを解除
					Text = Source.Substring(1, offset - 1).Replace("\"\"", "\"");

					// 次のdelimiterが出てくる場所を検索
					int indexNext = Source.IndexOf(delimiterValue, offset);

					// Text between the closing quote and the next delimiter is dropped, so "a"x,b
					// gives a and b. Escapes are undone, so "a""b",c gives a"b and c.
					if (indexNext != -1)
					{
						// Sourceを指定区切り位置で切って残りを代入する
						if (indexNext + delimiterValue.Length < Source.Length)
						{
							Source = Source.Substring(indexNext + delimiterValue.Length);
						}
						else
						{
							Source = "";
						}
					}
					else
					{
						Source = null;
					}
				}

				// 戻り値の配列に追加する。
				result.CopyTo(result = new String[result.Length + 1], 0);
				result[result.Length - 1] = Text;
			}

			// 取得したレコードを返す
			return (result);
		}
	}
}
