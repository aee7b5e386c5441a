/*
 * Reads the XML file named by the first argument into a CTC_Manager and passes it, with a shared
 * file logger, to Transformer.Transform. The logger is created first, under the user's local
 * application data folder, so the log folder exists even when the run then stops. A missing
 * argument, missing file or failed deserialization each end Main before any transform.
 */
using System;
using System.IO;
using System.Security;

using System.Xml.Serialization;

using LogInfo;
using XmlUtil;
using CsvTransformComponent;

namespace CsvTransformerConsole
{
	internal class Program
	{
	    private const string APP_FOLDER_NAME = "CsvTransformerConsole";
	    private const string DEFAULT_LOG_NAME = "log.log";

	    private static Logger logger { get; set; }

		private static void Main(string[] args)
		{
		    // Must run before any Err call, since the log helpers use the static logger.
		    logger = new Logger(createDefaultLogFilePath());

			if (args.Length < 1)
			{
				Console.Write("処理する情報ファイルを指定してください。");
				return;
			}

			var filePath = args[0];
			if (!File.Exists(filePath))
			{
				Err(string.Format("ファイルが見つかりません。{0}", filePath));
				return;
			}

			CTC_Manager ctcManager = null;
			try
			{
				// Any exception while reading or deserializing is reduced to its message on the
				// console and ends the run.
				ctcManager = XmlReader<CTC_Manager>.Read(filePath);
			}
			catch (Exception e)
			{
				Err(e.Message);
				return;
			}

			Transformer.Transform(ctcManager, logger);

			Console.WriteLine("終了☆");
		}

		#region Log
		
		/// <summary>標準出力にデバッグログを出力する</summary>
		private static void Debug(string val)
		{
			Console.Write(logger.Debug(val));
		}

		/// <summary>標準出力にログを出力する</summary>
		private static void Log(string val)
		{
			Console.Write(logger.Log(val));
		}

		/// <summary>標準出力に警告ログを出力する</summary>
		private static void Warn(string val)
		{
			Console.Write(logger.Warn(val));
		}

		/// <summary>標準出力にエラーログを出力する</summary>
		private static void Err(string val)
		{
			// Writes to the console whatever text the logger returns for the message.
			Console.Write(logger.Err(val));
		}
		#endregion

		#region File
		/// <summary>アプリ情報の保存先パスを生成し、存在していなければディレクトリを作成する。</summary>
		/// <returns>アプリ情報の保存先パス</returns>
		private static string createAppDirectoryPath() {
			var path = Environment.GetFolderPath(
							Environment.SpecialFolder.LocalApplicationData);

			var dirSeparator = System.IO.Path.DirectorySeparatorChar;
			var val = string.Empty; 
			val += dirSeparator;
			// Adds the separator only when missing, so the folder name is neither glued on nor
			// doubly separated.
			if (!path.EndsWith(val)) path += dirSeparator;
			path = path + APP_FOLDER_NAME + System.IO.Path.DirectorySeparatorChar;

			if (!Directory.Exists(path)) {
				Directory.CreateDirectory(path);
			}

			return path;
		}

		/// <summary>デフォルトのログファイルパスを生成する</summary>
		/// <returns>デフォルトのログファイルパス</returns>
		private static string createDefaultLogFilePath() {
			return createAppDirectoryPath() + DEFAULT_LOG_NAME;
		}
		#endregion
	}
}
